/*
 * Builds a stage picker from two panels that slide sideways. The first lists areas, unlocked by
 * saved stage progress; the second lists the unlocked stages of the chosen area, newest first. An
 * area button starts the slide and sets stageState, which the next Update turns into row strings.
 * Enter maps the chosen row back to a stage number and loads the scene named stage plus that
 * number.
 */
using UnityEngine;
using System.Collections.Generic;

public class stageList : MonoBehaviour {
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	
	/// <summary>
	/// Fifteen names, five per area; index i holds stage i+1.
	/// </summary>
	List<string> StageName = new List<string>();
	
	public GUISkin topUIBank;
	
	/// <summary>
	/// 1 slides the area panel into view and 2 the stage panel; x runs between 0 and 900 in about
	/// 0.22 seconds.
	/// </summary>
	int windowsState = 1;
	int selectionGridInt;
	string[] selectionStrings;
	
	float nextTime;

	float x;
	
	int stageState;
	/// <summary>
	/// Saved progress; each area branch clamps it to that area's last stage.
	/// </summary>
	int S;
	
	int senceState;
	
	private float m_fScreenWidth = 960f;
	private float m_fScreenHeight = 540f;
	
	// Use this for initialization
	void Start () {
		StageName.Add("stage 1");
		StageName.Add("stage 2");
		StageName.Add("stage 3");
		StageName.Add("stage 4");
		StageName.Add("stage 5 [boss]");
		StageName.Add("stage 6");
		StageName.Add("stage 7");
		StageName.Add("stage 8");
		StageName.Add("stage 9");
		StageName.Add("stage 10 [boss]");
		StageName.Add("stage 11");
		StageName.Add("stage 12");
		StageName.Add("stage 13");
		StageName.Add("stage 14");
		StageName.Add("stage 15 [boss]");
		S = PlayerPrefs.GetInt("stage");
		selectionStrings = new string[0];
	}
	
	// Update is called once per frame
	void Update () {
		m_fScaleWidth = Mathf.Round( Screen.width ) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round( Screen.height ) / m_fScreenHeight;
		
		if(windowsState == 1){
			x = Mathf.Lerp(0,900,(Time.time - nextTime)*4.5f);
		}
		if(windowsState == 2){
			x = Mathf.Lerp(900,0,(Time.time - nextTime)*4.5f);
		}
		
		if(stageState == 1){
			if(S >5){
				S=5;
			}
			// Rows run newest first: with S at 3 they read stage 3, stage 2, stage 1.
			selectionStrings = new string[S];
			for(int i=0;i<S;i++){
				selectionStrings[S-1-i] = StageName[i];
			}
			senceState = 1;
			stageState = 0;
		}
		if(stageState == 2){
			if(S >10){
				S=10;
			}
			// With S at 7 this gives two rows, stage 7 then stage 6.
			selectionStrings = new string[S-5];
			for(int i=5;i<S;i++){
				selectionStrings[S-1-i] = StageName[i];
			}
			senceState = 2;
			stageState = 0;
		}
		
		if(stageState == 3){
			if(S >15){
				S=15;
			}
			selectionStrings = new string[S-10];
			for(int i=10;i<S;i++){
				selectionStrings[S-1-i] = StageName[i];
			}
			senceState = 3;
			stageState = 0;
		}
	}
	
	void OnGUI(){
		GUI.skin = topUIBank;
		GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.box.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		
	
		GUI.BeginGroup(new Rect((-900 + x) * m_fScaleWidth, 105 * m_fScaleHeight, 900 * m_fScaleWidth, 500 * m_fScaleHeight));
			if(GUI.Button(new Rect(270 * m_fScaleWidth, 85 * m_fScaleHeight, 500 * m_fScaleWidth, 50 * m_fScaleHeight), "森林入口")){
				nextTime = Time.time;
				windowsState = 2;
				stageState = 1;
			}
			// Deeper areas appear only once saved progress passes stage 5 and stage 10.
			if(PlayerPrefs.GetInt("stage") > 5){
			if(GUI.Button(new Rect(270 * m_fScaleWidth, 145 * m_fScaleHeight, 500 * m_fScaleWidth, 50 * m_fScaleHeight), "森林深处")){
				nextTime = Time.time;
				windowsState = 2;
				stageState = 2;
			}
			}
			if(PlayerPrefs.GetInt("stage") > 10){
			if(GUI.Button(new Rect(270 * m_fScaleWidth, 205 * m_fScaleHeight, 500 * m_fScaleWidth, 50 * m_fScaleHeight), "阴森地带")){
				nextTime = Time.time;
				windowsState = 2;
				stageState = 3;
			}
			}
		GUI.EndGroup();
		
		GUI.BeginGroup(new Rect(x * m_fScaleWidth, 105 * m_fScaleHeight, 900 * m_fScaleWidth, 500 * m_fScaleHeight));
			selectionGridInt = GUI.SelectionGrid(new Rect(270 * m_fScaleWidth, 0 * m_fScaleHeight, 500 * m_fScaleWidth, selectionStrings.Length*50 * m_fScaleHeight), selectionGridInt, selectionStrings, 1);
			if(GUI.Button(new Rect(270 * m_fScaleWidth, 285 * m_fScaleHeight, 500 * m_fScaleWidth, 50 * m_fScaleHeight), "进入")){
				// Turns the row back into a stage number. With progress 7 in area 2, Z is -3, so
				// row 0 gives stage 7 and row 1 stage 6. With progress 12 in area 2, row 0 gives
				// stage 10.
				if(PlayerPrefs.GetInt("stage") < (5*senceState)){
					int Z = PlayerPrefs.GetInt("stage") - 5*senceState;
					S = 5*senceState + Z -selectionGridInt;
				}
				else {
					S = 5*senceState -selectionGridInt;
				}
				StartCoroutine(topUI.changeScene("stage"+S,false,null));
			}
			if(GUI.Button(new Rect(80 * m_fScaleWidth, 0 * m_fScaleHeight, 100 * m_fScaleWidth, 50 * m_fScaleHeight), "返回")){
     			nextTime = Time.time;
				windowsState = 1;
				// The area branches clamp S, so going back reloads it, and the row, before another
				// area is picked.
				S = PlayerPrefs.GetInt("stage");
				selectionGridInt = 0;
			}
		GUI.EndGroup();
	}
}
