/*
 * Shows a closing monologue with letter-by-letter typing. It then sets story progress 11, shows a
 * tip and loads the home scene. All lines share a single speaker name that matches none of the
 * portrait checks, so OnGUI draws only the name box, the text box and the skip button. Update uses
 * i and j to finish or advance lines. The last click or the skip button runs sencesCheck once,
 * through the changeSenceChk guard.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class story16 : MonoBehaviour
{
	public AudioClip sound;
	private float letterPause = 0.1F;
	private string word;
	private string printText;
	private int i;
	private int j;

	private string[] Text = new string[] { "是不是突然觉得画面不对劲了？", "这里是terobi制作组准备的封测特别内容", "你想问游戏怎么了？", "是的，感谢你能够玩到最后", "或许你连半个小时都没有玩到吧", "但是你知道吗，就这点内容我可写了快10个月的代码", "美术、音乐也制作了几个月的内容", "所以，我怎么会这么容易就放你走...", "在新的内容还没有开放之前，就让我来陪你玩", "你知道我是谁吗", "我就是那个苦逼的码农，呵呵呵呵呵", "那么接下来就请继续游戏吧" };

	/// <summary>
	/// Twelve identical names, one per Text line. Changing the Text count needs a matching change
	/// here.
	/// </summary>
	private string[] characterName = new string[] {
		"神秘人物",
		"神秘人物",
		"神秘人物",
		"神秘人物",
		"神秘人物",
		"神秘人物",
		"神秘人物",
		"神秘人物",
		"神秘人物",
		"神秘人物",
		"神秘人物",
		"神秘人物",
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
		// The progress value 11 is saved before the tip and before the load of the home scene.
		PlayerPrefs.SetInt ("story", 11);
		
		topUI.tipsName = "提示";
		topUI.tipsTips = "【城外】开放了Terobi副本";
		SendMessage ("tipsBox");
		
		Application.LoadLevel("home");
	}
}
