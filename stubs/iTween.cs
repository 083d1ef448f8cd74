// Stand-in for the iTween plug-in: a tween is a component on its target, moved by the player loop.
// Only what src/ calls: Hash, RotateTo on z with easeInSine, and Stop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
  public enum EaseType { easeInSine }

  float from, to, time, elapsed;

  public static Hashtable Hash(params object[] args) {
    var hash = new Hashtable();
    for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
    return hash;
  }

  /// <summary>Turns the target from where it stands to the given z over "time" seconds; other axes are kept.</summary>
  public static void RotateTo(GameObject target, Hashtable args) {
    var tween = target.AddComponent<iTween>();
    tween.from = target.transform.rotation.eulerAngles.z;
    tween.to = Convert.ToSingle(args["z"]);
    tween.time = Convert.ToSingle(args["time"]);
  }

  /// <summary>Removes every tween on the target, leaving it where it is.</summary>
  public static void Stop(GameObject target) {
    for (var tween = target.GetComponent<iTween>(); tween != null; tween = target.GetComponent<iTween>()) Destroy(tween);
  }

  void Update() {
    elapsed += Time.deltaTime;
    float part = Math.Min(elapsed / time, 1);
    var angles = transform.rotation.eulerAngles;
    transform.rotation = Quaternion.Euler(angles.x, angles.y, from + (to - from) * (1 - (float)Math.Cos(part * Math.PI / 2)));
    if (part >= 1) Destroy(this);
  }
}
