/*
 * Shows a short dialogue with letter-by-letter text and a per-letter sound, then sets story
 * progress to 8 and loads the bar scene with a tip. Text and characterName are parallel arrays
 * indexed by i. TypeText builds printText for OnGUI to draw, and it bumps j when a line is done.
 * Update compares i with j on each left click, either zeroing the letter pause or advancing i.
 * Reaching the end, or pressing the skip button, starts sencesCheck, whose flag lets the
 * transition run once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class story11 : MonoBehaviour
{
	public AudioClip sound;
	private float letterPause = 0.1F;
	private string word;
	private string printText;
	private int i;
	private int j;

	private string[] Text = new string[] { "亚布力，这次是铁匠铺发来的任务，需要你去帮帮忙", "这次的报酬有5000元，算挺高的，我想应该不是很简单的事情", "总之，为了我们酒馆的口碑，希望你能成功完成", "其实相信如果获得这笔报酬的话，你的生活也好过多了不是么_(:зゝ∠)_", "恩，知道，我会努力的" };

	private string[] characterName = new string[] { "妮可", "妮可", "妮可", "妮可", "亚布力" };

	public GUISkin talkSkin;
	public Texture character1;
	public Texture character2;
	public Texture character3;
	
	void Start ()
	{
		textChange ();
	}
	
	void OnGUI ()
	{
		GUI.skin = talkSkin;
		
		if (characterName [i] == "亚布力") {
			GUI.Label (new Rect (-30, 270, 317, 317), new GUIContent (character1));
		}
		
		if (characterName [i] == "木匠") {
			GUI.Label (new Rect (0, 270, 317, 317), new GUIContent (character2));
		}
		
		if (characterName [i] == "女仆" || characterName [i] == "妮可") {
			GUI.Label (new Rect (0, 270, 317, 317), new GUIContent (character3));
		}
		
		// Boxes are offset from screen center so the 600-wide text box is centered. At width 1024
		// it spans x 212 to 812, and the name box sits just above its left edge.
		GUI.Box (new Rect (Screen.width / 2 - 300, Screen.height - 145, 100, 30), characterName [i]);
		
		GUI.Box (new Rect (Screen.width / 2 - 300, Screen.height - 110, 600, 100), string.Empty);
		GUI.Label (new Rect (Screen.width / 2 - 290, Screen.height - 110, 590, 100), printText);
		
		if (GUI.Button (new Rect (Screen.width - 110, 10, 100, 30), "跳过剧情")) {
			StartCoroutine (sencesCheck ());
		}
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			// A click during typing only zeroes the pause; the already running TypeText reads
			// letterPause at each letter, so the rest of the line appears without the 0.1 s waits.
			if (i == j) {
				letterPause = 0;
			} else {
				if (i < Text.Length - 1) {
					letterPause = 0.1F;
					i++;
					textChange ();
				} else {
					StartCoroutine (sencesCheck ());
				}
			}
		}
	}
	
	void textChange ()
	{
		word = string.Empty;
		word = Text [i];
		printText = string.Empty;
		StartCoroutine (TypeText ());
	}
	
	IEnumerator TypeText ()
	{
		foreach (char letter in word.ToCharArray()) {
			printText += letter;
			GetComponent<AudioSource> ().clip = sound;
			GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (letterPause);
		}
		// The marker and the j++ come only after the last letter, so clicks cannot skip a line
		// before it is fully shown.
		printText += " ▼";
		
		j++;	
	}
	
	// Guards the scene change so a second click or the skip button during the fade can't start
	// another one.
	bool changeSenceChk = true;
	IEnumerator sencesCheck ()
	{
		if (!changeSenceChk) yield break;
		changeSenceChk = false;
		Camera.main.SendMessage ("fadeOut");
		yield return new WaitForSeconds (0.4F);
		PlayerPrefs.SetInt ("story", 8);
		Application.LoadLevel("bar");
		topUI.tipsName = "提示";
		topUI.tipsTips = "已经可以去铁匠铺了，出去逛逛就能看到";
		SendMessage ("tipsBox");
	}
}
