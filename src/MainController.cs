/*
 * Runs one round of a knife game. Player2Attack swings the knife toward a kill angle with an
 * iTween rotation, and Player1Attack scores a point if it stops the knife inside a narrow angle
 * window just short of that angle. Update shows the hit-point sprite and removes a hit point when
 * the knife reaches the kill angle. At zero it merges the score into three saved top scores and
 * loads the End screen. Static score and top values stay readable by other scripts after the scene
 * changes.
 */
using UnityEngine;
using System.Collections;

public class MainController : MonoBehaviour {
  public GameObject knife;
  public GameObject arm1;
  public GameObject arm2;
  public GameObject blood;
  public GameObject bloodPicture;

  public static int score;
  public static int hp;
  bool isDeath;
  bool isCount;
  bool isPlayer1CanAttack;
  bool isPlayer2CanAttack;

  public static int top1;
  public static int top2;
  public static int top3;

  public AudioClip EM_attack;
  public AudioClip EM_guard;
  public AudioClip EM_die;
  public AudioClip EM_click;

	void Start () {
    isDeath = false;
    score   = 0;
    hp      = 3;
    isCount = false;
    isPlayer1CanAttack = false;
    isPlayer2CanAttack = true;
	}

	void Update () {
    //UI
    if(hp == 3){
      bloodPicture.GetComponent<tk2dSprite>().SetSprite("hp3");
    }else if(hp == 2){
      bloodPicture.GetComponent<tk2dSprite>().SetSprite("hp2");
    }else if(hp == 1){
      bloodPicture.GetComponent<tk2dSprite>().SetSprite("hp1");
    }else if(hp == 0){
      bloodPicture.GetComponent<tk2dSprite>().SetSprite("hp0");
    }

    // isCount makes this save-and-leave step run once per round, even though Update keeps firing.
    if(hp <= 0 && isCount == false){
      isCount = true;
      top1 = PlayerPrefs.GetInt("g12a");
      top2 = PlayerPrefs.GetInt("g12b");
      top3 = PlayerPrefs.GetInt("g12c");

      // Example: saved 10, 7, 4 with score 7 gives 10, 7, 7; score 12 gives 12, 10, 7; score 3
      // leaves them unchanged.
      if(score > top1){
        top3 = top2;
        top2 = top1;
        top1 = score;
      }
      else if(score >= top2){
        top3 = top2;
        top2 = score;
      }
      else if(score >= top3){
        top3 = score;
      }

      PlayerPrefs.SetInt("g12a", top1);
      PlayerPrefs.SetInt("g12b", top2);
      PlayerPrefs.SetInt("g12c", top3);

      SMGameEnvironment.Instance.SceneManager.LoadScreen("End");
    }

    // isDeath limits this to one lost point per swing; Player2AttackReturn clears it after the
    // knife swings back.
    if(knife.transform.rotation.eulerAngles.z >= 356.3f && isDeath == false){
      //die
      EffectMusicController.Instance.Play(EM_die);
      hp--;
      isDeath = true;
      blood.SetActive(true);
    }
	}

  void ReturnMainMenuEvent(){
    // Return to Main Menu
    EffectMusicController.Instance.Play(EM_click);
    SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");

    return;
  }

  void Player1Attack(){
    if(isPlayer1CanAttack){
      isPlayer1CanAttack = false;
      // Stopping the tween inside this window leaves the knife short of 356.3, so Update does not
      // count the swing as a hit.
      if(knife.transform.rotation.eulerAngles.z > 351.85f){
        if(knife.transform.rotation.eulerAngles.z < 356.3f){
          EffectMusicController.Instance.Play(EM_guard);
          score++;
          iTween.Stop(knife);
        }
      }
      arm1.SetActive(true);
      arm2.SetActive(false);
    }
  }

  void Player2Attack(){
    if(isPlayer2CanAttack){
      EffectMusicController.Instance.Play(EM_attack);
      isPlayer2CanAttack = false;
      isPlayer1CanAttack = true;
      iTween.Stop(knife);
      iTween.RotateTo(knife, iTween.Hash("time", 0.6f, "z", 359f, "easetype", iTween.EaseType.easeInSine));
      StartCoroutine("Player2AttackReturn");
    }
  }

  /// <summary>
  /// Timing: both flags go false when the 0.6 s swing ends. The knife rotates back to 288 after
  /// another 0.9 s. isDeath clears and a new swing is allowed 0.3 s later, 1.8 s after the swing
  /// began.
  /// </summary>
  IEnumerator Player2AttackReturn(){
    yield return new WaitForSeconds(0.6f);
    isPlayer2CanAttack = false;
    isPlayer1CanAttack = false;
    yield return new WaitForSeconds(0.9f);
    blood.SetActive(false);
    arm1.SetActive(false);
    arm2.SetActive(true);
    iTween.RotateTo(knife, iTween.Hash("time", 0.6f, "z", 288f, "easetype", iTween.EaseType.easeInSine));
    yield return new WaitForSeconds(0.3f);
    isDeath = false;
    isPlayer2CanAttack = true;
  }
}
