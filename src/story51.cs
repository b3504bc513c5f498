/*
 * Plays a four-line exchange between two speakers with typed text and per-letter sound. A click
 * after the last line, or the skip button, fades out and loads the bar scene without changing any
 * stored progress value.
 */
using UnityEngine;
using System.Collections;

public class story51 : MonoBehaviour {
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
		"这么快？你的床拿回来了吗？"
		,"没有.."
		,"那还不快去，真准备睡地板吗？"
		,"好的，马上就去"
	};
	
	/// <summary>
	/// There is no leading narration entry, so the first line already shows a speaker and portrait.
	/// </summary>
	string[] characterName=new string[]{
		"妮可",
		"亚布力",
		"妮可",
		"亚布力"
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
		if (characterName[i]=="锅巴") {
			GUI.Label(new Rect(0,270,317,317),new GUIContent(character2));
		}
		if (characterName[i]=="女仆" || characterName[i]=="妮可") {
			// Here this texture uses the same 317 px box as the other portraits, not the
			// full-height placement.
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
			// With four lines the last index is 3. After it finishes, j is 4, and the next click
			// ends the scene.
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
		printText+=" ▼";
		j++;
	}
	
	// Guards the scene change so a second click or the skip button during the fade can't start
	// another one.
	bool changeSenceChk = true;
	/// <summary>
	/// The flag makes repeated clicks or skip presses start only one fade and load.
	/// </summary>
	IEnumerator sencesCheck()
	{
		if (!changeSenceChk) yield break;
		changeSenceChk = false;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(.4f);
		Application.LoadLevel ("bar");
	}
}
