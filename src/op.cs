/*
 * Shows the opening for 103 seconds or until the skip button is pressed, then fades the camera and
 * loads scene index 23 after 0.4 seconds.
 */
using UnityEngine;
using System.Collections;

public class op : MonoBehaviour {

	

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(103);
		StartCoroutine(sencesCheck());
	}
	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width-110, Screen.height/Screen.height+10, 100, 30), "跳过剧情")){
			StartCoroutine(sencesCheck());
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator sencesCheck(){
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel(23);
	}
}
