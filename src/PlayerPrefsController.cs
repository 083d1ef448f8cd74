/*
 * Holds the music, effect and review settings in memory as a lazily created plain C# singleton
 * backed by PlayerPrefs. The first Instance access loads each setting and writes a default when
 * its key is absent. Each Change method flips its setting and saves it. For the two audio
 * settings, it also makes the matching controller reapply its volume.
 */
using UnityEngine;

public class PlayerPrefsController {
  private const string Game_BGMusicState      = "Game_BGMusicState";
  private const string Game_SoundEffectState  = "Game_SoundEffectState";
  private const string Game_ReviewState  = "Game_ReviewState";

  public AudioState bgMusicState;
  public AudioState soundEffectState;
  public ReviewState reviewState;

  private static PlayerPrefsController instance;

  public static PlayerPrefsController Instance{
    get{
      if (instance == null) {
        instance = new PlayerPrefsController();
        instance.GetAllPrefs();
      }
      return instance;
    }
  }

  private void GetAllPrefs(){
    // On a first run each key is missing, so audio defaults to on and review to Off, and those
    // defaults are stored at once.
    if(PlayerPrefs.HasKey(Game_BGMusicState)){
      bgMusicState = (AudioState)PlayerPrefs.GetInt(Game_BGMusicState);
    }else
    {
      bgMusicState = AudioState.turnOn;
      PlayerPrefs.SetInt(Game_BGMusicState,(int)bgMusicState);

    }
    if(PlayerPrefs.HasKey(Game_SoundEffectState)){
      soundEffectState = (AudioState)PlayerPrefs.GetInt(Game_SoundEffectState);
    }else
    {
      soundEffectState = AudioState.turnOn;
      PlayerPrefs.SetInt(Game_SoundEffectState,(int)soundEffectState);
    }

    if(PlayerPrefs.HasKey(Game_ReviewState)){
      reviewState = (ReviewState)PlayerPrefs.GetInt(Game_ReviewState);

    }else
    {
      reviewState =ReviewState.Off;
      PlayerPrefs.SetInt(Game_ReviewState,(int)reviewState);
    }


  }

  public void ChangeBgMusicState(){
    if(bgMusicState == AudioState.turnOn){
      bgMusicState = AudioState.turnOff;
    }else
    {
      bgMusicState = AudioState.turnOn;
    }
    PlayerPrefs.SetInt(Game_BGMusicState,(int)bgMusicState);
    // This may create the music controller through its Instance getter if none exists yet.
    BackgroundMusicController.Instance.CheckBGMusicState();

  }
  public void ChangeSoundEffectState(){
    if(soundEffectState == AudioState.turnOn){
      soundEffectState = AudioState.turnOff;
    }else
    {
      soundEffectState = AudioState.turnOn;
    }

        UnityEngine.Debug.Log(soundEffectState);
    PlayerPrefs.SetInt(Game_SoundEffectState,(int)soundEffectState);
    EffectMusicController.Instance.CheckSoundEffectState();
  }
  public void ChangeReviewState(){
    // One-way: only Off changes to On, and later calls do nothing.
    if(reviewState == ReviewState.Off)
    {
      reviewState =ReviewState.On;
      PlayerPrefs.SetInt(Game_ReviewState,(int)reviewState);
    }
  }
}
