/*
 * Shows a fourteen-line dialogue in the typewriter style of the other story scenes. Update drives
 * the flow from left clicks, TypeText fills printText for OnGUI to draw, and sencesCheck ends the
 * scene. Reaching the end or pressing the skip button stores progress value 1 and returns to the
 * home scene.
 */
using UnityEngine;
using System.Collections;

public class story5 : MonoBehaviour {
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
		"亚布力做好了准备前往酒馆"
		,"比我想象的快得多嘛，我还以为会等很久呢"
		,"..."
		,"唔？怎么了？不高兴？"
		,"倒是没有..只是我应该做什么工作呢"
		,"恩，关于工作嘛...其实需要给你介绍很多情况，不过你真的打算睡地板吗？"
		,"Σ(゜゜) 诶诶诶，为什么突然问起了这个"
		,"那你去睡地板好了→_→"
		,"哎..还没有钱买床，而且还要还锅巴路费..."
		,"锅巴会找你要路费吗？我觉得是开玩笑的吧 w"
		,"其实吧，锅巴已经为你定好床了，不过呢你要亲自去取回来，也算是熟悉这个小镇的准备吧，毕竟从明天开始你就要到处跑了"
		,"啊..（感动TvT）"
		,"你不用感动哦，毕竟我们考虑了下，如果你不睡好工作效率降低了我们就不划算了，这叫做长期投资"
		,"你回去准备下吧，然后去【木匠店】跟老板说说就可以了"
	};
	
	/// <summary>
	/// Fourteen speaker entries, aligned with Text. OnGUI reads index i each frame, so a shorter
	/// list would fail on the later lines.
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
		"亚布力",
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
			// A first click only speeds up typing; a second click is needed to move on.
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
		// Update only calls this after the previous line has finished, so just one typing
		// coroutine runs at a time.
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
		// fadeOut is sent by name to the main camera's components, and the 0.4 s wait lets it play
		// before the scene is replaced.
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(.4f);
		// Stores progress value 1 and returns to the home scene.
		PlayerPrefs.SetInt("story",1);
		Application.LoadLevel ("home");
	}
}
