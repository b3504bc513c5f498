using UnityEngine;

/// <summary>
/// Food screen: each button spends one item from its "foodID_" count and adds its value to "Vit".
/// </summary>
public class foodUI : MonoBehaviour {
	void OnGUI()
	{
		if (GUI.Button (new Rect(20,30+45*1,280,40),"蛋糕："+PlayerPrefs.GetInt("foodID_1") + "个，回复体力10")) {
			// A meal is allowed only while "foodEat" is at most 2, so at most three items can be
			// eaten a day (topUI.dayAtferDay resets it); missing keys read as 0.
			if(PlayerPrefs.GetInt("foodEat")<=2 && PlayerPrefs.GetInt("foodID_1")>0)
			{
				PlayerPrefs.SetInt("foodID_1",PlayerPrefs.GetInt("foodID_1")-1);
				// "Vit" has no upper limit here.
				PlayerPrefs.SetInt("Vit",PlayerPrefs.GetInt("Vit")+10);
				PlayerPrefs.SetInt("foodEat",PlayerPrefs.GetInt("foodEat")+1);
			}
		}
		if (GUI.Button (new Rect(20,30+45*2,280,40),"冰淇淋："+PlayerPrefs.GetInt("foodID_2") + "个，回复体力20")) {
			if(PlayerPrefs.GetInt("foodEat")<=2 && PlayerPrefs.GetInt("foodID_2")>0)
			{
				PlayerPrefs.SetInt("foodID_2",PlayerPrefs.GetInt("foodID_2")-1);
				PlayerPrefs.SetInt("Vit",PlayerPrefs.GetInt("Vit")+20);
				PlayerPrefs.SetInt("foodEat",PlayerPrefs.GetInt("foodEat")+1);
			}
		}
		if (GUI.Button (new Rect(20,30+45*3,280,40),"卡布奇诺："+PlayerPrefs.GetInt("foodID_3") + "个，回复体力30")) {
			if(PlayerPrefs.GetInt("foodEat")<=2 && PlayerPrefs.GetInt("foodID_3")>0)
			{
				PlayerPrefs.SetInt("foodID_3",PlayerPrefs.GetInt("foodID_3")-1);
				PlayerPrefs.SetInt("Vit",PlayerPrefs.GetInt("Vit")+30);
				PlayerPrefs.SetInt("foodEat",PlayerPrefs.GetInt("foodEat")+1);
			}
		}
		if (GUI.Button (new Rect(620,30+45*5,280,40),"返回")) {
			Application.LoadLevel(10);
		}

	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
