/*
 * Plays a short four-line dialogue in the same typewriter format. At the end, or on skip, it fades
 * out, stores story progress 2 and loads the bar scene.
 */
using UnityEngine;
using System.Collections;

public class story7 : MonoBehaviour {
	private float letterPause = 0.1f;
	public AudioClip sound;
	string word;
	string printText;
	int i=0;
	int j=0;
	public GUISkin talkSkin;
	
	public Texture character1;
	public Texture character2;
	public Texture character3;
	string[] Text=new string[]{
		"哟，这么快，床拿回来了吗"
		,"亚布力向妮可说明了其中的经过"
		,"那个老木匠是个工作狂呢，所以经常都自说自话，倒是他那的家具都非常不错，如果有闲钱可以考虑去买一些放在家里"
		,"那么，想必你今天也累了，今天就先休息吧，明天就要开始正式的工作了，关于具体的工作明天我会交代的，要做好准备哦"
	};
	
	/// <summary>
	/// Aligned with Text by index. The empty second entry marks a narration line with no name and
	/// no portrait.
	/// </summary>
	string[] characterName=new string[]{
		"妮可",
		"",
		"妮可",
		"妮可"
	};
	
	void Start()
	{
		textChange ();
	}
	void OnGUI(){
		
		GUI.skin=talkSkin;
		if (characterName[i]=="亚布力") {
			GUI.Label(new Rect(-30,270,317,317),new GUIContent(character1));
		}
		if (characterName[i]=="木匠") {
			GUI.Label(new Rect(0,270,317,317),new GUIContent(character2));
		}
		if (characterName[i]=="女仆" || characterName[i]=="妮可") {
			GUI.Label(new Rect(0,270,317,317),new GUIContent(character3));
		}
		GUI.Box(new Rect(Screen.width/2-300,Screen.height-145,100,30),characterName[i]);
		GUI.Box(new Rect(Screen.width/2-300,Screen.height-110,600,100),"");
		GUI.Label(new Rect(Screen.width/2-290,Screen.height-110,590,100),printText);
		if(GUI.Button(new Rect(Screen.width-110,10,100,30),"跳过剧情")){
			StartCoroutine(sencesCheck());
		}
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// j only grows when TypeText finishes, so i == j means the current line is still being
			// typed.
			if(i==j){
				letterPause=0f;
			}else if(i<Text.Length-1){
								letterPause=0.1f;
								i++;
								textChange();
							}else{
								StartCoroutine(sencesCheck());
							}
		}
	}
	void textChange(){
		word = "";
		word = Text[i];
		printText = "";
		StartCoroutine(TypeText());
	}
	IEnumerator TypeText()
	{
		
		foreach(char letter in word.ToCharArray())
		{
			printText += letter;
			GetComponent<AudioSource>().clip = sound;
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(letterPause);
		}
		// Adding the marker and raising j together let the next click advance past this line.
		printText+=" ▼";
		j++;
	}
	
	// Guards the scene change so a second click or the skip button during the fade can't start
	// another one.
	bool changeSenceChk = true;
	IEnumerator sencesCheck()
	{
		if (!changeSenceChk) yield break;
		changeSenceChk = false;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(.4f);
		// Writes the same progress value, 2, as story6 before loading the bar scene.
		PlayerPrefs.SetInt("story",2);
		Application.LoadLevel ("bar");
	}
}
