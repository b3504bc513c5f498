/*
 * Plays an alternating two-speaker dialogue after the battle, typing each line letter by letter.
 * It then hands off to story15 through topUI.changeScene. OnGUI draws the portrait picked from
 * characterName[i], the speaker name and printText. Update uses i and j to either finish the
 * current line quickly or advance to the next one. Clicking past the final line or pressing the
 * skip button calls goStory15.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class story14 : MonoBehaviour
{
	public AudioClip sound;
	private float letterPause = 0.1F;
	private string word;
	private string printText;
	private int i;
	private int j;

	private string[] Text = new string[] { "呼呼呼...记得我来的时候都没有看到皮这么厚的魔物", "哈！怎么突然出现了个奇怪的小子吓了我一跳！", "Σ(゜゜) 咦？？？", "我有让你帮我打怪吗？", "请问Σ(゜゜) 您是艾德铁匠的儿子吗", "啧..那不是当然..你谁啊", "呼...谢天谢地赶上了", "赶上个什么啊，一副你是个救命恩人的感觉", "我是托你父亲的委托前来寻找你的", "哈？我需要你这样的小子来找吗，你还是照顾好自己吧，跑到这么危险的地方来小心被怪物吃掉", "总觉得..好像是你刚才遇到危险了（ ´∀｀）", "明明我两下就可以解决它，突然你跑过来打岔把我吓了一跳", "嘛..总之先去铁匠铺吧，你父亲委托我带你回去", "啧..需要你带吗" };
	
	/// <summary>
	/// Alternates strictly between two names, one entry per Text line; both arrays hold 14 entries.
	/// </summary>
	private string[] characterName = new string[] { "亚布力", "少年", "亚布力", "少年", "亚布力", "少年", "亚布力", "少年", "亚布力", "少年", "亚布力", "少年", "亚布力", "少年" };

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
		
		// The second name in this test never appears in characterName here, so only the first name
		// selects character3.
		if (characterName [i] == "少年" || characterName [i] == "艾文") {
			GUI.Label (new Rect (0, 270, 400, 400), new GUIContent (character3));
		}
		
		GUI.Box (new Rect (Screen.width / 2 - 300, Screen.height - 145, 100, 30), characterName [i]);
		
		GUI.Box (new Rect (Screen.width / 2 - 300, Screen.height - 110, 600, 100), string.Empty);
		GUI.Label (new Rect (Screen.width / 2 - 290, Screen.height - 110, 590, 100), printText);
		
		if (GUI.Button (new Rect (Screen.width - 110, 10, 100, 30), "跳过剧情")) {
			goStory15 ();
		}
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			if (i == j) {
				// The zeroed pause applies only to the letters still left. The next advance
				// restores 0.1 before typing resumes.
				letterPause = 0;
			} else {
				if (i < Text.Length - 1) {
					letterPause = 0.1F;
					i++;
					textChange ();
				} else {
					goStory15 ();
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
			yield return new WaitForSeconds (letterPause);
		}
		// Adds the continue marker once the whole line is shown, then counts the line as finished
		// so the next click advances.
		printText += " ▼";
		
		j++;	
	}
	
	/// <summary>
	/// Moves to the story15 scene through topUI.changeScene.
	/// </summary>
	void goStory15 ()
	{
		StartCoroutine (topUI.changeScene ("story15", true, null));
	}
}
