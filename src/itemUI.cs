/*
 * Lists material counts read from PlayerPrefs. While itemSelect is set, clicking a material passes
 * its key to fitItemUI.itemName and loads scene 15. Otherwise the material buttons do nothing, and
 * the return button loads scene 10.
 */
using UnityEngine;

public class itemUI : MonoBehaviour {

	public static bool itemSelect = false;
	void OnGUI()
	{
		if (GUI.Button (new Rect(20,30+45*1,280,40),"测试材料："+PlayerPrefs.GetInt("itemID_1") + "个")) {
			if(itemSelect)
			{
				fitItemUI.itemName="itemID_1";
				// A static field outlives the scene load, so the flag is cleared before the load.
				itemSelect=false;
				Application.LoadLevel(15);
			}
		}
		if (GUI.Button (new Rect(20,30+45*2,280,40),"测试材料2："+PlayerPrefs.GetInt("itemID_2") + "个")) {
			if(itemSelect)
			{
				fitItemUI.itemName="itemID_2";
				itemSelect=false;
				Application.LoadLevel(15);
			}
		}

		if (GUI.Button (new Rect(620,30+45*5,280,40),"返回")) {
			if(itemSelect)
			{
				Application.LoadLevel(15);
			}
			else
			{
				Application.LoadLevel(10);
			}
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
