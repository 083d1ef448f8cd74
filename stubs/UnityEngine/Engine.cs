// Stand-in for Unity's own player loop, which the engine runs and no script calls: the scene table,
// frames at a fixed 1/60 s, coroutines, key presses, and the printed lines of what a player would
// see or hear, each prefixed by the game time in seconds.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
  public static class Engine {
    public static readonly Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();
    public static readonly List<GameObject> Objects = new List<GameObject>();
    public static readonly List<string> Log = new List<string>();
    public static bool QuitCalled;
    internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
    static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
    static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
    static int frames;

    public static void Print(string line) {
      line = Time.time.ToString("0.00") + " " + line;
      Log.Add(line);
      System.Console.WriteLine(line);
    }

    /// <summary>Seen by Input.GetKeyDown on the next frame only.</summary>
    public static void Press(KeyCode key) {
      keysPressed.Add(key);
    }

    public static void Run(float seconds) {
      for (int i = 0; i < System.Math.Round(seconds / Time.deltaTime); i++) Frame();
    }

    /// <summary>Start then Update on each behaviour of an active object, then the coroutines whose wait has run out.</summary>
    public static void Frame() {
      Time.time = ++frames * Time.deltaTime;
      keysDown = keysPressed;
      keysPressed = new HashSet<KeyCode>();
      foreach (var behaviour in Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray()) {
        if (behaviour.gameObject.activeSelf && behaviour.gameObject.components.Contains(behaviour)) behaviour.Tick();
      }
      foreach (var coroutine in coroutines.ToArray()) {
        if (coroutine.wake <= Time.time) {
          coroutines.Remove(coroutine);
          if (coroutine.owner.gameObject.components.Contains(coroutine.owner)) Resume(coroutine.owner, coroutine.routine);
        }
      }
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
      if (routine.MoveNext()) coroutines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
    }
  }
}
