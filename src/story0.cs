/*
 * Types each line of Text out one letter at a time with a sound. A click speeds up the line being
 * typed and advances once it is done. After the last line, it fades out and loads story1 while the
 * story flag is 0.
 */
using UnityEngine;
using System.Collections;

public class story0 : MonoBehaviour {
	public AudioClip sound;
	
	string word;
	string[] Text = {
		"我们花费了很多心血来制作剧情和音乐"
		,"如果可能的话请戴上耳机",
		"也要认真的阅览剧情",
		"将建议留在评论里，我们每天都会来看",
		"感谢您在百忙之中安装这款游戏",
		"那么，开始了哟~"};

	string printText;
	
	/// <summary>
	/// i is the line shown and j counts lines fully typed, so i equal to j means the line is still
	/// typing.
	/// </summary>
	int i,j;
	
	public GUISkin talkSkin;
	
	float letterPause = 0.1f;
	
	IEnumerator TypeText() {
		foreach(char letter in word.ToCharArray()) {
			printText += letter;
			GetComponent<AudioSource>().clip = sound;
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds( letterPause );
		}
		printText +=" ▼";
		j++;
	}
	
	void Start () {
		textChange();
	}
	void OnGUI(){
		GUI.skin = talkSkin;
		GUI.Label(new Rect(Screen.width/2 -250,Screen.height/2-15,500,70),printText);
	}
	
	void Update(){
		if(Input.GetMouseButtonDown(0)){
			if(i == j){
				// A zero pause still yields one frame, so the rest of the line types one letter
				// per frame.
				letterPause = 0;
			}
			else if(i < (Text.Length -1)){
				letterPause = 0.1f;
				i++;
				textChange();
			}
			else {
				StartCoroutine(sencesCheck());
			}
		}
	}
	
	void textChange(){
		word = string.Empty;
		word = Text[i];
		printText = string.Empty;
		StartCoroutine(TypeText());
	}
	
	IEnumerator sencesCheck(){
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(0.4f);
		if(PlayerPrefs.GetInt("story") == 0){
			PlayerPrefs.SetInt("story",-1);
			Application.LoadLevel("story1");
		}
	}
}
