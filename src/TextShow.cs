using UnityEngine;

public class TextShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
    // Tags pick the role. NowScore and TopScore are read once when the End scene starts.
    if(tag == "NowScore"){
      GetComponent<tk2dTextMesh>().text = MainController.score + "";
    }
    if(tag == "TopScore"){
      GetComponent<tk2dTextMesh>().text = MainController.top1 + "\n" + MainController.top2 + "\n" + MainController.top3;
    }
  }
	
	// Update is called once per frame
	void Update () {
    // This tag is matched exactly as spelled and refreshes every frame during play.
    if(tag == "UpdateSocre"){
      GetComponent<tk2dTextMesh>().text = MainController.score + "";
    }
	}
}
