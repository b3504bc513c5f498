using UnityEngine;
using System.Collections;

public class story9 : MonoBehaviour {

	public AudioClip sound;
	
	private string[] Text = new string[] {
		"亚布力，接下来准备去完成第一个工作吧",
		"恩",
		"亚布力准备出门",
		"喂，等等，你知道做什么吗",
		"Σ(゜゜) 咦，不是有写吗，击杀野猪啊",
		"→_→什么时候变得那么聪明了",
		"本来我就很聪明嘛",
		"是是，对你刮目相看了，不过你要了解情况哦，刚才有人来反应【城外】有野猪在对路人进行无差别攻击，所以需要你去帮助大家清理下",
		"恩，了解了，我立即就去",
		"记得地点在【城外】哦，路上要小心，注意别受伤了",
		"哦对了，完成这个任务后我们是会给你相应报酬的，不过这不是重点哦，我们的重点...",
		"是为了让大家生活的更美好嘛，其实我也想生活的更好呢",
		"看来你真是个合格的人选呢，回家准备下就前往战场吧"
	};
	/// <summary>
	/// Must have one entry per line of Text, since OnGUI reads both at index i. The empty entry
	/// matches no portrait check, so that line shows only the name box and the text.
	/// </summary>
	string[] characterName = new string[] {
		"妮可",
		"亚布力",
		"",
		"妮可",
		"亚布力",
		"妮可",
		"亚布力",
		"妮可",
		"亚布力",
		"妮可",
		"妮可",
		"亚布力",
		"妮可"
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
				letterPause = 0;
			}
			else
			{
				// On a finished line, advance while lines remain. On the last one (i = 12 of 13),
				// end the scene instead.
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
		// The marker and the increment of j tell Update that this line is complete, so the next
		// click moves on rather than speeding up the typing.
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
		PlayerPrefs.SetInt("story", 5);
		Application.LoadLevel("home");
	}
}
