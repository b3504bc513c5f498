/*
 * Plays the opening captions. A coroutine swaps the caption text on a timed schedule, and Update
 * fades each new caption in over one second, holds it four seconds, then fades it out. After the
 * last caption it fades the camera, plays a knock sound and changes to the story1 scene. A skip
 * button changes scene at once.
 */
using UnityEngine;
using System.Collections;

public class OP1 : MonoBehaviour {
	float m_fScaleWidth;
	float m_fScaleHeight;
	public GUISkin topUISkin;
	public GUISkin topUIBank;
	
	float nextTime;
	
	float appTime;
	
	bool txtValue;
	
	float alpha;
	
	bool setAPPT;
	
	string txt;
	string txtTmp;
	
	public GameObject title;
	public AudioClip knock;
	
	private float m_fScreenWidth = 960f;
	private float m_fScreenHeight = 540f;

	// Use this for initialization
	void Start () {
		nextTime = Time.time;
		StartCoroutine(loadAnimation());
		// The coroutine sets the first caption before its first yield, so that caption is not seen
		// as a change; it fades in anyway because txtValue starts false.
		txtTmp = txt;
	}
	
	void OnGUI () {
		GUI.skin = topUIBank;
		
		GUI.skin.box.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		
		GUI.color =  new Color (1, 1, 1, alpha);
		
		GUI.Box(new Rect(0 * m_fScaleWidth, 500 * m_fScaleHeight, 960 * m_fScaleWidth, 50 * m_fScaleHeight),txt);
		if(GUI.Button(new Rect(0 * m_fScaleWidth, 0 * m_fScaleHeight, 100 * m_fScaleWidth, 50 * m_fScaleHeight), "跳过")){
			StartCoroutine(topUI.changeScene("story1",false,null));
		}
	}
	
	void Update(){
		if(txtValue){
			// Lerp clamps its factor, so each fade takes one second and alpha lands exactly on 0
			// or 1.
			alpha = Mathf.Lerp(1,0,(Time.time - nextTime)* 1f);
		}
		else {
			alpha = Mathf.Lerp(0,1,(Time.time - nextTime)* 1f);
		}
		
		if(txtTmp != txt){
			txtTmp = txt;
			txtValue = false;
			nextTime = Time.time;
		}
		
		
		
		if(!txtValue && alpha == 1){
			if(!setAPPT){
				appTime = Time.time;
				setAPPT = true;
			}
			// For a 6.5-second caption: 1 s fading in, 4 s held, 1 s fading out, 0.5 s blank.
			if((Time.time - appTime)>4){
			nextTime = Time.time;
			txtValue = true;
			setAPPT = false;
			}
		}
		
		m_fScaleWidth = Mathf.Round( Screen.width ) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round( Screen.height ) / m_fScreenHeight;
	}
	
	IEnumerator  loadAnimation() {
		txt = "这是一个和平的国度";
		yield return new WaitForSeconds(6.5f);
		txt = "人们生活富足又幸福";
		yield return new WaitForSeconds(8f);
		txt = "突然有一天，世界被阴暗所笼罩";
		yield return new WaitForSeconds(7.5f);
		
		txt = "魔王！魔王出现了！人们陷入无尽的恐慌与混乱之中";
		yield return new WaitForSeconds(6.5f);
		
		txt = "有一位红发勇者横空出世，与魔王展开了斗争";
		yield return new WaitForSeconds(6.5f);
		
		txt = "勇者无所畏惧，持剑挡在了魔王面前，一番激烈的战斗后,勇者最终战胜了魔王";
		yield return new WaitForSeconds(6.5f);
		
		txt = "世界又恢复了和平，勇者成为了人们尊敬的英雄";
		yield return new WaitForSeconds(6.5f);
		
		txt = "亚布力,这是人们传唱着的勇者的名字";
		yield return new WaitForSeconds(6.5f);
		
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		Camera.main.GetComponent<AudioSource>().clip = knock;
		Camera.main.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3);
		StartCoroutine(topUI.changeScene("story1",false,null));
	}
}
