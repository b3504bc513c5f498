/*
 * Draws a centered column of five 280-wide buttons, 50 pixels apart from y 150; four of them load
 * scenes 11, 12, 19 and 5, and the 防具 button loads nothing.
 */
using UnityEngine;

public class categoryUI : MonoBehaviour {
	void OnGUI()
	{
		if (GUI.Button (new Rect(Screen.width/2 -140,50*3,280,40),"武器")) {
			Application.LoadLevel(11);
		}
		if (GUI.Button (new Rect(Screen.width/2 -140,50*4,280,40),"防具")) {
		}
		if (GUI.Button (new Rect(Screen.width/2 -140,50*5,280,40),"材料")) {
			Application.LoadLevel(12);
		}
		if (GUI.Button (new Rect(Screen.width/2 -140,50*6,280,40),"食物")) {
			Application.LoadLevel(19);
		}
		if (GUI.Button (new Rect(Screen.width/2 -140,50*7,280,40),"返回")) {
			Application.LoadLevel(5);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
