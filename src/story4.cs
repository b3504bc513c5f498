/*
 * Types out a twelve-line dialogue with a sound per letter and advances on left clicks. At the end
 * it fades out, sets the saved story value to 0 and loads the home scene. Update, TypeText and
 * sencesCheck share i (the current line), j (the number of finished lines) and letterPause, so the
 * click handler and the typing coroutine stay in step through these fields.
 */
using UnityEngine;
using System.Collections;

public class story4 : MonoBehaviour {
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
		"亚布力被带到了【永生之酒】上面的阁楼"
		,"好了，这里就是你住的地方了"
		,"虽然有点小，不过...好干净，问题是没有床该怎么睡啊？"
		,"这里只会提供房间不会提供家具哦，没床你就睡地板，等你有钱自己买"
		,"呃..好吧，至少提供住宿也不错了"
		,"我可没有说免费提供给你哦，这是要交房租的"
		,"Σ(゜゜) 居然要交房租"
		,"当然，天下没有免费的午餐，既然你是来打工的，就用挣到的工钱交房租哦"
		,"好吧，我会好好交房租的..."
		,"一副不情愿的样子→_→不过就算这样依然也要交房租的"
		,"总之房间就给你安排好了哦，你准备准备就出来找我进行入职报到吧"
		,"恩..."
		
	};
	
	/// <summary>
	/// Twelve entries, one per line of Text. The empty first entry draws no portrait and leaves the
	/// name box blank.
	/// </summary>
	string[] characterName=new string[]{"",
		"妮可",
		"亚布力",
		"妮可",
		"亚布力",
		"妮可",
		"亚布力",
		"妮可",
		"亚布力",
		"妮可",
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
			// Equal counters mean line i has not finished typing yet.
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
			// letterPause is read again for every letter, so a click mid-line takes effect from
			// the next character.
			yield return new WaitForSeconds(letterPause);
		}
		printText+=" ▼";
		// This increment must come after the marker, because Update advances as soon as j exceeds
		// i.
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
		// Resets the stored story value to 0 before the home scene loads.
		PlayerPrefs.SetInt("story",0);
		Application.LoadLevel ("home");
	}
}
