/*
 * Plays short sound effects through one persistent AudioSource placed at the main camera, with the
 * same find-or-create singleton and duplicate removal as the background music controller. Awake
 * loads the button click clip from Resources for the first instance only, Setup attaches the
 * source and applies the saved effect state, and CheckSoundEffectState switches the volume between
 * 0.5 and 0 when that setting changes.
 */
using UnityEngine;

public class EffectMusicController : MonoBehaviour {
  private static EffectMusicController instance;
  GameObject cameraTemp;
  private AudioSource audioSrc;
  AudioClip buttonAudioClip;

  public static EffectMusicController Instance {
    get {
      if (instance == null) {                                                     
        instance = FindObjectOfType(typeof (EffectMusicController)) as EffectMusicController;
        if (instance == null) {
          instance =  new GameObject("AudioController").AddComponent<EffectMusicController>(); 
        }
      }
      return instance;
    }
  }

  void Awake() {
    // This runs before the duplicate check, so every copy looks up the camera even if it is then
    // destroyed.
    cameraTemp = GameObject.FindGameObjectWithTag ("MainCamera");
    if (instance == null) {
      instance = this;
      DontDestroyOnLoad(gameObject);

      buttonAudioClip = (AudioClip)Resources.Load("button_click");
    } else if (instance != this) {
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
      CheckSoundEffectState();
    }
  }

  public void Play(AudioClip clip) {
    if(camera == null){
      cameraTemp = GameObject.FindGameObjectWithTag ("MainCamera");
    }
    gameObject.transform.position = cameraTemp.transform.position;
    // PlayOneShot lets effects overlap on the one source instead of replacing its clip.
    audioSrc.PlayOneShot (clip); 

  }

  public void Stop() {
    audioSrc.Stop();
  }

  public void PlayButtonAudio() {
    if(camera == null){
      cameraTemp = GameObject.FindGameObjectWithTag ("MainCamera");
    }
    gameObject.transform.position = cameraTemp.transform.position;
    audioSrc.PlayOneShot (buttonAudioClip);
  }

  public void CheckSoundEffectState()  {
    if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn) {
      audioSrc.volume = 0.5f;
    } else {
      audioSrc.volume = 0;
    }
  }
}
