/*
 * Keeps one persistent AudioSource for looping background music across scene loads, found or
 * created on demand through Instance. Awake keeps the first instance and destroys later copies,
 * then Setup attaches the source and applies the saved on/off state from PlayerPrefsController.
 * Play and ChangePositionAndLoud move the object to the main camera and set the volume, and
 * CheckBGMusicState reapplies the saved state after a toggle.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour {
  private static BackgroundMusicController instance;

  private AudioSource audioSrc;

  /// <summary>
  /// Last volume set while music was on; it stays 0 until ChangePositionAndLoud runs with music on.
  /// </summary>
  private float volume;

  public static BackgroundMusicController Instance {
    get {
      if (instance == null) {                                                     
        instance = FindObjectOfType(typeof (BackgroundMusicController)) as BackgroundMusicController;

        if (instance == null) {
          // AddComponent runs Awake on the new object, which stores it as instance and marks it
          // persistent.
          instance = new GameObject("BackgroundMusicController").AddComponent<BackgroundMusicController>();
        }
      }

      return instance;
    }
  }

  void Awake() {
       UnityEngine.Debug.Log("awake+++++++BackgroundMusicController");
    if (instance == null) {
      instance = this;
      DontDestroyOnLoad(gameObject);
    } else if (instance != this) {
      // A second copy is removed and skips Setup, so the first one keeps its source.
      Destroy(gameObject);
      return;
    }

    Setup();
  }

  private void Setup () {
    if (audioSrc == null) {
      audioSrc = gameObject.GetComponent<AudioSource>();
    }

    if (audioSrc == null) {
      audioSrc = gameObject.AddComponent<AudioSource>();
      audioSrc.playOnAwake = false;
      audioSrc.loop = true;
      CheckBGMusicState();


    }
  }

  public void Play(AudioClip clip) {
    if(!audio.isPlaying){
      ChangePositionAndLoud();
      audioSrc.clip = clip;
      audioSrc.Play();
    }else{
      ChangePositionAndLoud();
      // A different clip restarts playback; the same clip keeps playing from where it is.
      if(audio.clip != clip){
        audioSrc.Stop();
        audioSrc.clip = clip;
        audioSrc.Play();
      }
    }
  }

  public void ChangePositionAndLoud(){
    gameObject.transform.position = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
    if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn){
      if(Application.loadedLevelName == "GameScene"){
        audioSrc.volume = 0.4f;
      }else{
        audioSrc.volume = 0.4f;
      }
      volume = audioSrc.volume;
    }

  }
  public void ChangePosition(){
    gameObject.transform.position = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
  }

  public void CheckBGMusicState()  {
    if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn) {
      // Example: music on with volume still 0 gives 0.3; after ChangePositionAndLoud has stored
      // 0.4, turning music back on restores 0.4.
      if (volume == 0) {
        audioSrc.volume = 0.3f;
      } else {
        audioSrc.volume = volume;
      }
    } else {
      audioSrc.volume = 0;
    }
  }

}
