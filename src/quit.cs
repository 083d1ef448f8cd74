/*
 * Quits the application only when Escape is pressed twice within 0.2 seconds; the first press
 * clears the flag, and a coroutine sets it back.
 */
using UnityEngine;
using System.Collections;

public class quit : MonoBehaviour {
	
	bool isCanQuit;
	
	void Start () {
		isCanQuit = true;
	}
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// This check runs before the arming branch, so one press cannot both clear the flag
			// and quit in the same frame.
			if(!isCanQuit)
			{
				Application.Quit();
				print("quit!");
			}
			if(isCanQuit)
			{
				isCanQuit = false;
				StartCoroutine ("Quit");
			}
		}
	}
	IEnumerator Quit()
	{
		yield return new WaitForSeconds(0.2f);
		isCanQuit = true;
	}
}
