/*
 * Plays a scripted conversation one line at a time. Start types the first entry of Text, OnGUI
 * draws the portrait, the speaker name and the typed text every frame, and Update reacts to left
 * clicks. TypeText reveals a line letter by letter and raises j when it finishes, which lets
 * Update tell a finished line (i < j) from one still typing (i == j). After the last line, or when
 * the skip button is pressed, sencesCheck fades out, stores story progress and loads the next
 * scene.
 */
using UnityEngine;
using System.Collections;

public class story2 : MonoBehaviour {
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
	public Texture character4;
	public Texture character5;

	string[] Text=new string[]{
		"哇，这里就是库尔啊，虽然听说是个边境城但是异常的繁荣呢"
		,"当然，这里可是一个贸易城市"
		,"大叔，哦不，锅巴..总觉得好奇怪的叫法，还是叫锅巴大叔吧（怎么还是有点奇怪），你知道酒馆在哪么"
		,"酒馆啊…你找酒馆干什么"
		,"我去酒馆打工哦"
		,"什么，你就是去酒馆应聘的？"
		,"是啊，咦？说来你怎么知道？难道你也是来应聘的？"
		,"啊…世间难料，没想到这么瘦弱的小孩也会来应聘，难道你就是那个什么亚布力？"
		,"对啊，我就是亚布力"
		,"看到这个名字我还以为是个魁梧高大的勇者，没想到会是你这样"
		,"Σ(゜゜)你怎么知道我的名字"
		,"而且还是个笨蛋"
		,"咦….越来越理解不了了"
		,"直说吧，我就是酒馆的老板，你就是来找我应聘的勇士"
		,"啊……"
		,"Σ(ﾟДﾟ|||)老..老板好，没想到能在半路遇到老板，看来我们很有缘分的（嘻嘻）"
		,"一路来辛苦了，不过你回去吧，我觉得你不是我想要的人选"
		,"为什么？"
		,"我想要的可是勇猛强壮的人，而不是你这样弱不禁风的笨蛋"
		,"我才没有弱不禁风呢，我可是从小就在学习剑术了"
		,"是么？完全看不出来！说来好像并没有狡辩是个笨蛋的问题"
		,"总之，你回去吧，说实在的小子的毅力让我感动"
		,"我给你找个车载你回去，钱不用还我了，算作是你坚持所换来的报酬"
		,"不，我真的有能力做好这份工作的，你可以先试用我！"
		,"亚布力露出坚毅的眼神，这样的眼神好像有些打动锅巴老板"
		,"那好吧，我就试用下你，不过如果表现不好那我会很快开除你的哦！"
		,"没问题！我会努力的！"
		,"先说哦，要在酒馆工作战斗可是家常便饭，这可是个用生命挣钱的工作，怎么啦小子害怕了？"
		,"当然没有，我只是在想个问题"
		,"什么？ "
		,"我该住哪呢Σ(゜ロ゜;) "
		,"诶？没有找住处吗？唉，好吧，跟我来，我这有间空房，不过不是免费给包你住的哦"

	};
	
	/// <summary>
	/// OnGUI indexes this with i, so it needs at least as many entries as Text; here both have 32.
	/// </summary>
	string[] characterName=new string[]{"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"锅巴",
		"锅巴",
		"亚布力",
		"",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴"
	};
	
	/// <summary>
	/// Picks the portrait for each line. The suffixed keys select character3 to character5, and a
	/// key that matches no case draws no portrait.
	/// </summary>
	string[] characterImage=new string[]{"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力sad",
		"锅巴",
		"亚布力",
		"亚布力",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力angry",
		"锅巴",
		"锅巴",
		"锅巴",
		"亚布力angry",
		"",
		"锅巴",
		"亚布力happy",
		"锅巴",
		"亚布力",
		"锅巴",
		"亚布力sad",
		"锅巴"
	};

	void Start()
	{
		textChange ();
	}
	void OnGUI(){
		
		GUI.skin=talkSkin;
		if (characterImage[i]=="亚布力") {
			GUI.Label(new Rect(-30,270,317,317),new GUIContent(character1));
		}
		if (characterImage[i]=="锅巴") {
			GUI.Label(new Rect(0,270,317,317),new GUIContent(character2));
		}
		
		if (characterImage[i]=="亚布力sad") {
			GUI.Label(new Rect(-30,270,317,317),new GUIContent(character3));
		}
		if (characterImage[i]=="亚布力angry") {
			GUI.Label(new Rect(-30,270,317,317),new GUIContent(character4));
		}
		if (characterImage[i]=="亚布力happy") {
			GUI.Label(new Rect(-30,270,317,317),new GUIContent(character5));
		}
		
		// The name box sits 300 px left of the screen centre, just above the 600 px dialog box
		// that is centred 110 px from the bottom.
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
			// A click while the line is still typing sets the per-letter wait to zero for the rest
			// of that line and does not advance.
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
		// The marker shows the line is done. Raising j after it is what lets the next click
		// advance.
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
		// Stores progress value 1 before loading build index 23.
		PlayerPrefs.SetInt("story",1);
		Application.LoadLevel (23);
	}
}
