/*
 * Plays a scripted dialogue one line at a time with a typewriter effect. It then saves story
 * progress, stores a 500 money reward and loads the bar scene. Start types the first line, and
 * TypeText grows printText one letter at a time. OnGUI redraws printText on every GUI pass,
 * together with the speaker's portrait and name. Update turns mouse clicks into either finishing
 * the current line quickly or moving to the next one, and the last click or the skip button ends
 * in sencesCheck.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class story10 : MonoBehaviour
{
	public AudioClip sound;
	private float letterPause = 0.1F;
	private string word;
	private string printText;
	private int i;
	private int j;

	private string[] Text = new string[] { "欢迎回来", "第一次的任务做的很棒呢", "刚才听到镇里好多人在欢呼野猪被酒馆招来的勇士消灭了，看来你能有一番大作为", "呃...其实也不知道嘛，总之完成好每个任务就行了", "那么接下来还有些事情需要你做，稍后让我们来确认下吧", "哦，对了，说好的报酬当然也是会有的，恭喜你赚到第一笔钱哦，这下离交得起房租又更近了一步", "请不要说这么现实残酷的话题" };

	private string[] characterName = new string[] { "妮可", "妮可", "妮可", "亚布力", "妮可", "妮可", "亚布力" };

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
		PlayerPrefs.SetInt ("story", 7);
		Application.LoadLevel("bar");
		// These lines run after LoadLevel returns, inside the same coroutine call.
		topUI.tipsName = "任务报酬";
		topUI.tipsTips = "金币：500";
		SendMessage ("tipsBox");
		
		// Stores the reward relative to gameConfig.money. For example, 120 becomes 620.
		PlayerPrefs.SetInt ("money", gameConfig.money + 500);
	}
}
