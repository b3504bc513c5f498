/*
 * Draws 24 numbered slots and a return button that loads scene 10. The slots sit in three columns
 * at x 20, 320 and 620, with rows at y = 30 + 45n, so row 1 is at y 75 and row 10 at y 480. Slots
 * 1 and 2 are drawn only while their PlayerPrefs key is absent, and the other slots are drawn on
 * every pass. No slot button does anything when clicked.
 */
using UnityEngine;

public class drawPaperUI : MonoBehaviour {
	public Texture icon;
	public Texture icon2;
	void OnGUI()
	{
		// Once "drawID_1" exists in PlayerPrefs this slot is no longer drawn, which leaves a gap
		// in the column.
		if(!PlayerPrefs.HasKey("drawID_1"))
		{
			if (GUI.Button (new Rect(20,30+45*1,280,40),"NO.1 未获得")) {
				
			}
		}
		if(!PlayerPrefs.HasKey("drawID_2"))
		{
			if (GUI.Button (new Rect(20,30+45*2,280,40),"NO.2 未获得")) {
				
			}
		}
		if (GUI.Button (new Rect(20,30+45*3,280,40),"NO.3 未获得")) {
			
		}
		if (GUI.Button (new Rect(20,30+45*4,280,40),"NO.4 未获得")) {
			
		}
		if (GUI.Button (new Rect(20,30+45*5,280,40),"NO.5 未获得")) {
			
		}
		if (GUI.Button (new Rect(20,30+45*6,280,40),"NO.6 未获得")) {
			
		}
		if (GUI.Button (new Rect(20,30+45*7,280,40),"NO.7 未获得")) {
			
		}
		if (GUI.Button (new Rect(20,30+45*8,280,40),"NO.8 未获得")) {
			
		}
		if (GUI.Button (new Rect(20,30+45*9,280,40),"NO.9 未获得")) {
			
		}
		if (GUI.Button (new Rect(20,30+45*10,280,40),"NO.10 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*1,280,40),"NO.11 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*2,280,40),"NO.12 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*3,280,40),"NO.13 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*4,280,40),"NO.14 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*5,280,40),"NO.15 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*6,280,40),"NO.16 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*7,280,40),"NO.17 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*8,280,40),"NO.18 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*9,280,40),"NO.19 未获得")) {
			
		}
		if (GUI.Button (new Rect(320,30+45*10,280,40),"NO.20 未获得")) {
			
		}
		if (GUI.Button (new Rect(620,30+45*1,280,40),"NO.21 未获得")) {
			
		}
		if (GUI.Button (new Rect(620,30+45*2,280,40),"NO.22 未获得")) {
			
		}
		if (GUI.Button (new Rect(620,30+45*3,280,40),"NO.23 未获得")) {
			
		}
		if (GUI.Button (new Rect(620,30+45*4,280,40),"NO.24 未获得")) {
			
		}
		// Sits in row 5 of the third column, below slots 21 to 24.
		if (GUI.Button (new Rect(620,30+45*5,280,40),"返回")) {
			Application.LoadLevel(10);

		}
		if (PlayerPrefs.HasKey("drawID_1")) {
			
		}
		if (PlayerPrefs.HasKey("drawID_2")) {
			
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
