/*
 * Plays the return-to-smithy dialogue with letter-by-letter typing. It then records story progress
 * 10, shows a tip and reloads the smithy scene. OnGUI chooses among three portraits by the speaker
 * name at index i, and it also draws the name box, the typed text and a skip button. Update and
 * TypeText share i, j and letterPause to pace lines. sencesCheck, guarded by changeSenceChk,
 * performs the fade, save, tip and load.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class story15 : MonoBehaviour
{
	public AudioClip sound;
	private float letterPause = 0.1F;
	private string word;
	private string printText;
	private int i;
	private int j;

	private string[] Text = new string[] { "亚布力带着铁匠的儿子回到了铁匠铺", "嘿！艾文你跑哪去了，简直担心死我了", "我只是去挖矿时看到了不少稀有金属", "亚布力将帮助击退厚皮蝙蝠的事情告诉了铁匠", "(敲)叫你不要往深处走你偏不听，回不来了怎么办", "只是偶尔想探索下...", "人平安就好，还不快向亚布力道谢！", "亚布力？他么？我为何要谢他呢", "(敲！)", "谢..谢谢", "亚布力做了个得意的表情（ ´∀｀）", "亚布力，我说过只要带回艾文就可以给你奖励的，所以以后需要任何武器我都可以为你打造，只要你提供材料就行，打造费我分文不收！", "啊，居然得到了这么好的待遇，突然觉得好幸福TvT", "这是我应该做的，另外，所需要的材料在【青之森】的【矿场】可以挖掘到，有空就去找找吧，应该能找到的" };

	/// <summary>
	/// Empty entries mark narration lines; no portrait check matches them, so only the empty name
	/// box and the text are drawn.
	/// </summary>
	private string[] characterName = new string[] {
		"",
		"艾德",
		"艾文",
		"",
		"艾德",
		"艾文",
		"艾德",
		"艾文",
		"艾德",
		"艾文",
		"",
		"艾德",
		"亚布力",
		"艾德",
	};
	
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
		
		// Here character2 belongs to a different speaker than in the earlier scripts, so the
		// inspector texture must match this mapping.
		if (characterName [i] == "艾德") {
			GUI.Label (new Rect (0, 270, 317, 317), new GUIContent (character2));
		}
		
		if (characterName [i] == "少年" || characterName [i] == "艾文") {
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
		PlayerPrefs.SetInt ("story", 10);
		
		// In this script the tip fields and the tipsBox message come before LoadLevel, unlike the
		// scripts that load first.
		topUI.tipsName = "提示";
		topUI.tipsTips = "【青之森】可以采矿了（当前版本暂时未开放）";
		SendMessage ("tipsBox");
		
		Application.LoadLevel("smithy");
	}
}
