/*
 * Shows an eight-line dialogue, then fades out, stores progress value 2 and loads the wood scene.
 * Afterwards it fills the static tip fields on topUI and sends tipsBox to this object's
 * components. Typing, click handling and drawing use the same i/j counter scheme as the other
 * story scenes.
 */
using UnityEngine;
using System.Collections;

public class story6 : MonoBehaviour {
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
		"亚布力准备向木匠店的老板对话"
		,"您好，我是新来酒馆打工的亚布力"
		,"哦..你就是传说中的亚布力吗，快来快来"
		,"Σ(゜゜) 传说中的...我有这么出名吗"
		,"恩，身高不算太高，适合你的床已经准备好了，一会就送你家里去"
		,"诶？不用我来搬床吗，那叫我来干嘛的"
		,"我们店里还有其它的家具，你可以去看看，多在家里放家具可以提高您的生活质量哦"
		,"（ ´∀｀）一直在自说模式..根本完全没听我说话...我还是回去吧"
	};
	
	/// <summary>
	/// The first entry is empty, so the opening narration line draws no name and no portrait.
	/// </summary>
	string[] characterName=new string[]{"",
		"亚布力",
		"木匠",
		"亚布力",
		"木匠",
		"亚布力",
		"木匠",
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
		// In this scene the character2 slot is used for this speaker.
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
			// A click while typing shortens the remaining waits; a click after the line finishes
			// moves on to the next line.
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
	IEnumerator sencesCheck()
	{
		if (!changeSenceChk) yield break;
		changeSenceChk = false;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(.4f);
		// Stores progress value 2 before requesting the wood scene.
		PlayerPrefs.SetInt("story",2);
		Application.LoadLevel ("wood");
		// These values are set on the topUI type itself, not on an instance, so they do not depend
		// on an object in this scene. The scene switch does not happen in the middle of this call,
		// so these lines still run.
		topUI.tipsName="提示";
		topUI.tipsTips="床已经放入家里了,回家睡一觉吧";
		SendMessage ("tipsBox");
	}
}
