/*
 * Test screen for one material counter "itemID_1": sells one for 50 or all at 50 each, and returns
 * to scene 8. Rects are fixed pixels, not scaled.
 */
using UnityEngine;

public class sellItemUI : MonoBehaviour {
	
	void Start(){
		
	}//function Start
	
	void OnGUI () {
		// A button with no action, used to show the current count.
		if(GUI.Button(new Rect (20,75,280,40),"测试材料："+PlayerPrefs.GetInt("itemID_1")+"个")){}
			
		if(GUI.Button(new Rect (320,75,180,40),"卖出价格 50")){
			if(PlayerPrefs.GetInt("itemID_1")>=1){
				PlayerPrefs.SetInt("itemID_1", PlayerPrefs.GetInt("itemID_1")-1);
				PlayerPrefs.SetInt("money", (gameConfig.money+50));
			}//endif
		}//endif
		
		if(GUI.Button(new Rect (520,75,180,40),"全部卖出")){
			if(PlayerPrefs.GetInt("itemID_1")>=1){
				// Pays 50 per unit held, e.g. 4 units add 200, then zeroes the count.
				PlayerPrefs.SetInt("money", (gameConfig.money+(50*PlayerPrefs.GetInt("itemID_1"))));
				PlayerPrefs.SetInt("itemID_1", 0);
			}//endif
		}//endif
		
		if(GUI.Button(new Rect (620,255,280,40),"返回")){
			Application.LoadLevel(8);
		}//endif
	}//function OnGUI
	
	void Update () {
	}//function Update
	
}//class sellItemUI    
