/*
 * Drives the sound buttons. Start shows each assigned button's sprite for the current saved state.
 * Each event handler toggles its setting through PlayerPrefsController, which also updates the
 * matching audio controller, and then swaps the sprite to match. The all-sound button reads and
 * shows only the background music state.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {
  public GameObject BGM_Button;
  public GameObject SE_Button;
  public GameObject AllSound_Button;
  public string BGM_name_On, BGM_name_Off, SE_name_On, SE_name_Off, AllSound_name_On, AllSound_name_Off;
	// Use this for initialization
	private void Start () {
    
    // A button left unassigned is skipped here and keeps whatever sprite it already has.
    if(AllSound_Button != null){
      if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
      {
        AllSound_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(AllSound_name_On);
      }else if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOff)
      {
        AllSound_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(AllSound_name_Off);
      }
    }
    if(BGM_Button != null){
      if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
      {
        BGM_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(BGM_name_On);
      }else if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOff)
      {
        BGM_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(BGM_name_Off);
      }
    }
    if(SE_Button != null){
      if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn)
      {
        SE_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(SE_name_On);
      }else if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOff)
      {
        SE_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(SE_name_Off);
      }
    }
	}
  /// <summary>
  /// The branch is chosen from the state before the toggle, so a setting that was on ends with the
  /// Off sprite, matching its new value.
  /// </summary>
  public void BGM_ChangeEvent()
  {
    if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
    {
      PlayerPrefsController.Instance.ChangeBgMusicState();
      BGM_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(BGM_name_Off);
    }else if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOff)
    {
      PlayerPrefsController.Instance.ChangeBgMusicState();
      BGM_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(BGM_name_On);
    }
  }
  public void SE_ChangeEvent()
  {
    if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn)
    {
      PlayerPrefsController.Instance.ChangeSoundEffectState();
      SE_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(SE_name_Off);
    }else if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOff)
    {
      PlayerPrefsController.Instance.ChangeSoundEffectState();
      SE_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(SE_name_On);
    }
  }
  public void AllSound_ChangeEvent()
  {
    // Each press flips both background music and effects, but the branch and sprite follow the
    // background music state alone. Example: music on with effects off becomes music off with
    // effects on, and the button shows the Off sprite.
    if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
    {
      PlayerPrefsController.Instance.ChangeBgMusicState();
      PlayerPrefsController.Instance.ChangeSoundEffectState();
      AllSound_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(AllSound_name_Off);
    }else if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOff)
    {
      PlayerPrefsController.Instance.ChangeBgMusicState();
      PlayerPrefsController.Instance.ChangeSoundEffectState();
      AllSound_Button.GetComponentInChildren<tk2dSlicedSprite>().SetSprite(AllSound_name_On);
    }
  }
}
