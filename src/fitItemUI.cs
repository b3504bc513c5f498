/*
 * Draws the crafting screen, comparing the material counts stored in PlayerPrefs against the
 * recipe counts that fitUI set. Choosing or testing a material sets itemUI.itemSelect and opens
 * scene 12. Crafting spends both materials, saves fitID under a key built from fitUI.ID, and
 * returns to scene 14.
 */
using UnityEngine;

public class fitItemUI : MonoBehaviour {
	public static string itemName;
	public static int fitID;

	void OnGUI(){
		
		GUI.Label(new Rect(20,75,280,40),"材料1 "+PlayerPrefs.GetInt("itemID_1")+"/"+fitUI.item1Num+"个");
		GUI.Label(new Rect(20,120,280,40),"材料2 "+PlayerPrefs.GetInt("itemID_2")+"/"+fitUI.item2Num+"个");

		if(PlayerPrefs.GetInt("itemID_1")>=fitUI.item1Num && PlayerPrefs.GetInt("itemID_2")>=fitUI.item2Num){
			// Each button comes after &&, so it is drawn only when itemName matches. The three
			// share one rect, so at most one of them appears. Any other non-null itemName shows
			// none of them.
			if(itemName==null && GUI.Button(new Rect(20,165,280,40),"选择材料")){
				itemUI.itemSelect = true;
				Application.LoadLevel(12);
			}
			if(itemName=="itemID_1" && GUI.Button(new Rect(20,165,280,40),"测试材料")){
				itemUI.itemSelect = true;
				fitID = 0;
				Application.LoadLevel(12);

				
			}
			if(itemName=="itemID_2" && GUI.Button(new Rect(20,165,280,40),"测试材料2")){
				itemUI.itemSelect = true;
				fitID = 1;
				Application.LoadLevel(12);

				
			}
		}else{
			GUI.Label(new Rect(20,165,280,40),"材料不足");
		}

		// Crafting needs a material chosen and the same counts as the check above.
		if(itemName!=null&&PlayerPrefs.GetInt("itemID_1")>=fitUI.item1Num && PlayerPrefs.GetInt("itemID_2")>=fitUI.item2Num&&GUI.Button (new Rect(20,210,280,40),"合成")){
			// With 25 and 12 held against a recipe of 20 and 10, the stored counts become 5 and 2.
			PlayerPrefs.SetInt("itemID_1",(PlayerPrefs.GetInt("itemID_1")-fitUI.item1Num));
			PlayerPrefs.SetInt("itemID_2",(PlayerPrefs.GetInt("itemID_2")-fitUI.item2Num));

			PlayerPrefs.SetInt("weaponID_"+fitUI.ID,fitID);
			Application.LoadLevel(14);
		}
		

		
		
		if(GUI.Button (new Rect(620,255,280,40),"返回")){
			Application.LoadLevel(14);
		}
		
	}
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
