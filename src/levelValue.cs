/*
 * Each GUI pass draws level and experience from gameConfig in a label sized from the screen, e.g.
 * "Lv:3 EXP:40/100".
 */
using UnityEngine;

public class levelValue : MonoBehaviour {
	public GUISkin UISkin;

	void OnGUI () {
		GUI.skin = UISkin;
		GUI.Label (new Rect(0,60,Screen.width - 600,Screen .height/2 - 240),"Lv:" + gameConfig.level + " EXP:" + gameConfig.exp + "/" + gameConfig.maxExp);
	}
	void Start () {
	}

	void Update () {
	}

}
