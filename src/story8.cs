/*
 * Runs a typed dialogue scene. Each line of Text appears letter by letter with a sound per letter,
 * while OnGUI draws the speaker's portrait, the name box and the text so far. Clicks speed up or
 * advance the lines. After the last line, or on the skip button, sencesCheck fades out, saves
 * story progress 4 and loads the bar scene.
 */
using UnityEngine;
using System.Collections;

public class story8 : MonoBehaviour {
	
	public AudioClip sound;

	private string[] Text = new string[] {
		"清晨，亚布力便来到酒馆了解工作事宜",
		"早安，亚布力",
		"早~",
		"今天就开始正式的工作吧，不过首先要给你说明下工作是什么",
		"你的工作就是维护和平，其实简单点说就是帮助前来酒馆寻求帮助的人们，为了让我们生活的更好，你一定要完成他们的任务哦",
		"好像完全没有明白，为什么要维护世界和平呢，我要怎么去完成呢，要去帮助他们做什么呢？",
		"→_→总之你不用管那么多你只需要看任务根据要求去找人做事就好了，完成了自然会给你钱，打个工还这么多话",
		"那我去哪看任务呢？",
		"→_→真麻烦，问这么多问题干嘛，一会我会给你看的",
		"Σ(゜゜) 真是超级不耐烦的妮可小姐"
	};
	/// <summary>
	/// Read at the same index i as Text, so both arrays need the same length. An empty name matches
	/// no portrait check.
	/// </summary>
	string[] characterName = new string[] {
		"",
		"妮可",
		"亚布力",
		"妮可",
		"妮可",
		"亚布力",
		"妮可",
		"亚布力",
		"妮可",
		"亚布力"
	};

	string word = "";
	string printText = "";
	private float letterPause = 0.1f;
	int i;
	int j;

	public GUISkin talkSkin;
	public Texture character1;
	public Texture character2;
	public Texture character3;
	
	void Start () {
	
		textChange();

	}

	void OnGUI()
	{	
		GUI.skin = talkSkin;
		if(characterName[i] == "亚布力")
		{
			GUI.Label(new Rect( -30, 270, 317, 317), new GUIContent(character1));
		}
		if(characterName[i] == "木匠")
		{
			GUI.Label(new Rect( 0, 270, 317, 317), new GUIContent(character2));
		}
		if(characterName[i] == "女仆" || characterName[i] == "妮可")
		{
			GUI.Label(new Rect( 0, 270, 317, 317), new GUIContent(character3));
		}
		GUI.Box(new Rect(Screen.width / 2 - 300 , Screen.height - 145 , 100, 30),  characterName[i]);
		GUI.Box(new Rect(Screen.width / 2 - 300 , Screen.height - 110 , 600, 100), "");
		GUI.Label(new Rect(Screen.width / 2 - 290, Screen.height - 110 , 590, 100), printText);


		if(GUI.Button(new Rect(Screen.width - 110 , 10 , 100, 30),  "跳过剧情"))
		{
				StartCoroutine(sencesCheck());
		}
	}
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			if(i == j)
			{
				// A zero pause lets the rest of the current line come out with no 0.1 second wait
				// between letters.
				letterPause = 0;
			}
			else
			{
				if(i < Text.Length - 1)
				{
					letterPause = 0.1f;
					i ++;
					textChange();
				}
				else
				{
					StartCoroutine(sencesCheck());
				}
			}
		}

	}

	void textChange()
	{
		word = "";
		word = Text[i];
		printText = "";
		StartCoroutine(TypeText());
	}
	
	IEnumerator TypeText ()
	{
		foreach (char letter in word.ToCharArray())
		{
			printText += letter;
			GetComponent<AudioSource>().clip = sound;
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds (letterPause);
		}
		printText += " ▼";
		j ++ ;
	}

	// Guards the scene change so a second click or the skip button during the fade can't start
	// another one.
	bool changeSenceChk = true;
	IEnumerator sencesCheck()
	{
		if (!changeSenceChk) yield break;
		changeSenceChk = false;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(0.4f);
		PlayerPrefs.SetInt("story", 4);
		Application.LoadLevel("bar");
	}
}
