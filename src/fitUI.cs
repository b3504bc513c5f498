/*
 * Recipe list: the first button stores the material counts and target ID that fitItemUI reads,
 * then opens scene 15.
 */
using UnityEngine;

public class fitUI : MonoBehaviour {
	public static int item1Num;
	public static int item2Num;
	public static int ID;
	
	void OnGUI(){

		if(GUI.Button (new Rect(20,75,280,40),"图纸1")){
			item1Num = 20;
			item2Num = 10;
			ID = 3;
			Application.LoadLevel(15);
		}

		if(GUI.Button (new Rect(20,120,280,40),"未获得")){

		}
		
		if(GUI.Button (new Rect(620,255,280,40),"返回")){
			Application.LoadLevel(8);
		}
		
	}
	
	
	// Use this for initialization
	void Start () {
		// Clearing the choice makes fitItemUI start with no material picked.
		fitItemUI.itemName = null;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
