/*
 * Runs the meeting dialogue with letter-by-letter typing and a click sound per letter. It then
 * records story progress 9 and loads the smithy scene with a tip. OnGUI picks the portrait from
 * the speaker name of the current index i, and it draws the name, the typed text and a skip
 * button. Update and TypeText share i, j and letterPause to pace typing and advance lines.
 * sencesCheck runs the fade, the save and the load once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class story12 : MonoBehaviour
{
	public AudioClip sound;
	private float letterPause = 0.1F;
	private string word;
	private string printText;
	private int i;
	private int j;

	private string[] Text = new string[] { "嘿。小伙！这么瘦弱..", "你真的是酒馆派来的救兵吗！！", "Σ(゜゜) 这是什么！！", "你不是叫亚布力的小子吗？", "是啊！", "总算把你等来了！事态紧急啊！我是铁匠铺的老板，我叫艾德", "您说，我能帮什么忙", "我儿子不见了！", "是要我帮忙找你儿子吗", "早上我叫儿子去青之森采铁矿，按理说应该中午就回来了，结果现在都没有回来，怀疑是在森林里遇到魔物了", "所以要我帮忙对吧？", "那不是当然的！他可是我唯一的儿子，所以你一定要把他找回来", "不要着急，我会尽力的", "别说尽力啊，一定得平安的找回来！只要找回我的儿子，要什么报酬一切都好说！" };

	/// <summary>
	/// Must have at least as many entries as Text; OnGUI and Update index it with i, which goes up
	/// to Text.Length - 1.
	/// </summary>
	private string[] characterName = new string[] { "铁匠", "铁匠", "亚布力", "铁匠", "亚布力", "艾德", "亚布力", "艾德", "亚布力", "艾德", "亚布力", "艾德", "亚布力", "艾德" };
	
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
		
		// Two speaker names map to the same character3 portrait, drawn larger here at 400 by 400.
		if (characterName [i] == "铁匠" || characterName [i] == "艾德") {
			GUI.Label (new Rect (0, 270, 400, 400), new GUIContent (character3));
		}
		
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
			// The clip is reassigned before every Play, and each letter restarts the sound.
			GetComponent<AudioSource> ().clip = sound;
			GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (letterPause);
		}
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
		// The progress value is written before the scene load, so it is saved even though the tip
		// fields are set afterwards.
		PlayerPrefs.SetInt ("story", 9);
		Application.LoadLevel("smithy");
		
		topUI.tipsName = "提示";
		topUI.tipsTips = "在城外开放了【青之森】场景";
		SendMessage ("tipsBox");
	}
}
