/*
 * Shows a short forest dialogue with silent letter-by-letter typing and then starts a battle
 * instead of loading a story scene. i and j pace the lines as in the other dialogue scripts.
 * Clicking past the last line or pressing the skip button calls goBattle. goBattle sets the battle
 * music and starts the playerConfig.getBattle coroutine with fixed arguments.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class story13 : MonoBehaviour
{
	public AudioClip sound;
	private float letterPause = 0.1F;
	private string word;
	private string printText;
	private int i;
	private int j;

	private string[] Text = new string[] { "亚布力走到了森林的深处，见到了被怪物袭击的少年", "...！", "这是什么怪，简直打不动！", "再不回去爸爸会着急了", "亚布力二话不说，见势便加入了战斗" };

	/// <summary>
	/// Empty names match no portrait check, so narration lines draw only an empty name box and the
	/// text.
	/// </summary>
	private string[] characterName = new string[] { "", "少年", "少年", "少年", "" };
	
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
		
		if (characterName [i] == "少年" || characterName [i] == "艾文") {
			GUI.Label (new Rect (0, 270, 400, 400), new GUIContent (character3));
		}
		
		GUI.Box (new Rect (Screen.width / 2 - 300, Screen.height - 145, 100, 30), characterName [i]);
		
		GUI.Box (new Rect (Screen.width / 2 - 300, Screen.height - 110, 600, 100), string.Empty);
		GUI.Label (new Rect (Screen.width / 2 - 290, Screen.height - 110, 590, 100), printText);
		
		if (GUI.Button (new Rect (Screen.width - 110, 10, 100, 30), "跳过剧情")) {
			goBattle ();
		}
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			if (i == j) {
				letterPause = 0;
			} else {
				if (i < Text.Length - 1) {
					letterPause = 0.1F;
					i++;
					textChange ();
				} else {
					goBattle ();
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
			// Unlike the scripts with sound, no AudioSource is touched here, so sound is not used
			// while typing.
			yield return new WaitForSeconds (letterPause);
		}
		printText += " ▼";
		
		j++;	
	}
	
	void goBattle ()
	{
		// battle.music is set before the battle coroutine starts, so it is already assigned when
		// getBattle runs.
		battle.music = 2;
		StartCoroutine (playerConfig.getBattle (0.02F, 10, 10, 2, "厚皮蝙蝠", 200, "forest_stage1"));
	}
}
