// Stand-in for the Unity 4 engine (namespace UnityEngine): a plain replacement holding only the
// members that src/ and the other stand-ins call. What a player would see or hear is printed
// through Engine.Print; the player loop itself is in Engine.cs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
  public class Object {
    public string name;

    public static Object FindObjectOfType(System.Type type) {
      // This also returns components of inactive objects, which Unity's FindObjectOfType skips.
      return Engine.Objects.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    /// <summary>
    /// This takes only a GameObject; a component throws InvalidCastException here, while Unity
    /// keeps the component's object.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) {
      ((GameObject)target).kept = true;
    }

    /// <summary>Immediate, unlike Unity's end-of-frame destroy; a destroyed object loses its components.</summary>
    public static void Destroy(Object target) {
      var component = target as Component;
      if (component != null) {
        component.gameObject.components.Remove(component);
        return;
      }
      var gameObject = (GameObject)target;
      Engine.Objects.Remove(gameObject);
      gameObject.components.Clear();
      foreach (var child in gameObject.transform.children) Destroy(child.gameObject);
    }
  }

  public class GameObject : Object {
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;
    public string tag = "Untagged";
    public readonly Transform transform;

    public GameObject(string name) {
      this.name = name;
      transform = new Transform { gameObject = this };
      Engine.Objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value) {
      if (activeSelf != value) Engine.Print(name + (value ? " shown" : " hidden"));
      activeSelf = value;
    }

    /// <summary>Calls the component's Awake at once, public or private, as Unity does.</summary>
    public T AddComponent<T>() where T : Component, new() {
      var component = new T { gameObject = this };
      components.Add(component);
      component.Call("Awake");
      return component;
    }

    public T GetComponent<T>() where T : Component {
      return components.OfType<T>().FirstOrDefault();
    }

    public T GetComponentInChildren<T>() where T : Component {
      return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public static GameObject FindGameObjectWithTag(string tag) {
      // This also matches inactive objects, and an undefined tag gives null; Unity searches only
      // active objects and throws for a tag that is not defined.
      return Engine.Objects.Find(o => o.tag == tag);
    }

    /// <summary>Calls a parameterless method of that name on each behaviour; false when none has it.</summary>
    public bool SendMessage(string methodName) {
      bool received = false;
      foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray()) received |= behaviour.Call(methodName);
      return received;
    }
  }

  public class Component : Object {
    public GameObject gameObject;

    public Transform transform { get { return gameObject.transform; } }
    public string tag { get { return gameObject.tag; } }
    public Camera camera { get { return GetComponent<Camera>(); } }
    public AudioSource audio { get { return GetComponent<AudioSource>(); } }

    public T GetComponent<T>() where T : Component {
      return gameObject.GetComponent<T>();
    }

    public T GetComponentInChildren<T>() where T : Component {
      return gameObject.GetComponentInChildren<T>();
    }

    internal MethodInfo Method(string methodName) {
      return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
    }

    internal bool Call(string methodName) {
      var method = Method(methodName);
      if (method != null) method.Invoke(this, null);
      return method != null;
    }
  }

  public class MonoBehaviour : Component {
    bool started;

    public void StartCoroutine(string methodName) {
      Engine.Resume(this, (System.Collections.IEnumerator)Method(methodName).Invoke(this, null));
    }

    public static void print(object message) {
      Debug.Log(message);
    }

    internal void Tick() {
      if (!started) {
        started = true;
        Call("Start");
      }
      Call("Update");
    }
  }

  public class Transform : Component {
    internal readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;
    public Vector3 position;
    public Quaternion rotation;

    public Transform parent {
      get { return parentTransform; }
      // A null parent throws here, and the old parent keeps this child in its list; Unity accepts
      // null to unparent and moves the child.
      set { parentTransform = value; value.children.Add(this); }
    }
  }

  public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) {
      this.x = x; this.y = y; this.z = z;
    }
  }

  public struct Quaternion {
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) {
      return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
    }

    static float Wrap(float angle) {
      angle %= 360;
      return angle < 0 ? angle + 360 : angle;
    }
  }

  public class Camera : Component {}

  public class AudioClip : Object {}

  public class AudioSource : Component {
    public bool playOnAwake, loop;
    public AudioClip clip;
    float level = 1;

    public bool isPlaying { get; private set; }

    public float volume {
      get { return level; }
      set { if (level != value) Engine.Print(gameObject.name + " volume " + value); level = value; }
    }

    public void Play() {
      isPlaying = true;
      Engine.Print(gameObject.name + " plays " + clip.name + " at " + level);
    }

    public void Stop() {
      isPlaying = false;
    }

    public void PlayOneShot(AudioClip oneShot) {
      Engine.Print(gameObject.name + " plays " + oneShot.name + " once at " + level);
    }
  }

  public static class Resources {
    /// <summary>An AudioClip where the program ships Resources/&lt;path&gt;.*, else null.</summary>
    public static Object Load(string path) {
      var folder = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources");
      return System.IO.Directory.Exists(folder) && System.IO.Directory.GetFiles(folder, path + ".*").Length > 0 ? new AudioClip { name = path } : null;
    }
  }

  /// <summary>Kept as key=value lines in PlayerPrefs.txt in the working directory, written on each change.</summary>
  public static class PlayerPrefs {
    const string FileName = "PlayerPrefs.txt";
    static Dictionary<string, int> values;

    static Dictionary<string, int> Values {
      get {
        if (values == null) {
          values = new Dictionary<string, int>();
          if (System.IO.File.Exists(FileName)) {
            foreach (var line in System.IO.File.ReadAllLines(FileName)) {
              var pair = line.Split('=');
              values[pair[0]] = int.Parse(pair[1]);
            }
          }
        }
        return values;
      }
    }

    public static int GetInt(string key) {
      int value;
      Values.TryGetValue(key, out value);
      return value;
    }

    public static void SetInt(string key, int value) {
      Values[key] = value;
      Save();
    }

    public static bool HasKey(string key) {
      return Values.ContainsKey(key);
    }

    public static void DeleteAll() {
      Values.Clear();
      Save();
    }

    static void Save() {
      System.IO.File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
    }
  }

  public enum KeyCode { Escape }

  public static class Input {
    public static bool GetKeyDown(KeyCode key) {
      return Engine.keysDown.Contains(key);
    }
  }

  public static class Application {
    public static string loadedLevelName;

    public static void Quit() {
      Engine.QuitCalled = true;
      Engine.Print("quit");
    }

    /// <summary>Destroys every object that DontDestroyOnLoad did not keep, then builds the named scene.</summary>
    public static void LoadLevel(string name) {
      foreach (var gameObject in Engine.Objects.ToArray()) {
        if (!gameObject.kept) Object.Destroy(gameObject);
      }
      loadedLevelName = name;
      Engine.Print("scene " + name);
      Engine.Scenes[name]();
    }
  }

  public static class Debug {
    public static void Log(object message) {
      Engine.Print("log " + message);
    }
  }

  public class WaitForSeconds {
    internal readonly float seconds;

    public WaitForSeconds(float seconds) {
      this.seconds = seconds;
    }
  }

  public static class Time {
    public static float time;
    /// <summary>
    /// The frame time is fixed, so every frame advances exactly 1/60 s; in Unity deltaTime varies
    /// from frame to frame.
    /// </summary>
    public static readonly float deltaTime = 1f / 60;
  }
}
