/*
 * Runs the same click-driven typewriter dialogue as the other story scenes, but uses characterName
 * as the portrait key instead of a separate image list. A click during typing shortens the
 * remaining letter waits, and a click after a line finishes moves to the next one. The last line
 * or the skip button fades out to the story4 scene.
 */
using UnityEngine;
using System.Collections;

public class story3 : MonoBehaviour {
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
		"这里是坐落于库尔镇西街的【永生之酒】酒馆"
		,"欢迎回来，辛苦了"
		,"一进酒馆，就看见穿女仆装的女孩在迎接锅巴"
		,"恩，你也辛苦了，今天事务多吗？"
		,"今天还不算太忙，不过您找来的亚布力现在都还没有到"
		,"哦，亚布力吗，他已经来了，咦...人呢？"
		,"此时亚布力从酒馆门外探进了头"
		,"这...这里"
		,"你怎么在外面？进来啊！"
		,"Σ(゜゜) 真..这酒馆真是太金碧辉煌了，一时感觉和自己格格不入"
		,"→_→ （我说这小子真靠谱吗？）"
		,"（不知道，总之先试试吧，毕竟一直都找不到人）"
		,"亚布力你好，我叫妮可，负责酒馆的各项事务，之后你的工作也是我来负责管理"
		,"ni..co..nico？您好！这样说来...Σ(ﾟДﾟ|||)您就是我的上司咯?"
		,"是妮可才不是nico呢，真是的，我也并不算是你上司啦，只是酒馆的一切都归我管，包括你哦"
		,"我...归你？Σ(゜゜)啊... "
		,"真是的→_→你在想什么呢"
		,"啧啧，年轻真好，妮可，你带亚布力去上面的阁楼吧，然后让他下来报个到跟他交代下工作的事情"
		,"好的，亚布力，你跟我来吧"
		
	};
	
	/// <summary>
	/// Holds the speaker for each line of Text and also picks the portrait. Entries must stay
	/// aligned with Text by index; here both have 19.
	/// </summary>
	string[] characterName=new string[]{"",
		"女仆",
		"",
		"锅巴",
		"女仆",
		"锅巴",
		"",
		"亚布力",
		"锅巴",
		"亚布力",
		"",
		"",
		"女仆",
		"亚布力",
		"妮可",
		"亚布力",
		"妮可",
		"锅巴",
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
		if (characterName[i]=="锅巴") {
			GUI.Label(new Rect(0,270,317,317),new GUIContent(character2));
		}
		// Both names map to one texture, drawn 519 by 768 near the top left instead of in the 317
		// px portrait box.
		if (characterName[i]=="女仆" || characterName[i]=="妮可") {
			GUI.Label(new Rect(-50,20,519,768),new GUIContent(character3));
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
			// When TypeText finishes line i, j becomes i + 1. On the first line, for example, j
			// goes from 0 to 1, and only then does a click advance.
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
		// Clearing printText first makes the new line start empty instead of appending to the
		// previous one and its marker.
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
		// Loads the next scene by name without writing any progress value.
		Application.LoadLevel ("story4");
	}
}
