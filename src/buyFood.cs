/*
 * Draws a food shop menu on every GUI pass. Each of the three priced buttons checks
 * gameConfig.money against its price, then writes a lower "money" value and a higher per-item
 * count to PlayerPrefs. Another button loads scene index 6, and the owned counts beside the
 * buttons are read back from PlayerPrefs on each pass.
 */
using UnityEngine;

public class buyFood : MonoBehaviour {
	void OnGUI () {
		GUI .Label(new Rect(20,80,300,30),"点击购买食物");
		if(GUI .Button(new Rect(20,130,300,30),"蛋糕：体力+10  80金")){
			// The test reads gameConfig.money, and the stored balance is that value minus the
			// price: with 100 money, buying cake stores 20.
			if(gameConfig.money - 80 >= 0){
				PlayerPrefs .SetInt("money",gameConfig.money - 80);
				// GetInt returns 0 for a missing key, so the first purchase stores 1.
				PlayerPrefs .SetInt("foodID_1",PlayerPrefs .GetInt("foodID_1") + 1);
			}
		}
		if(GUI .Button(new Rect(20,180,300,30),"冰淇淋：体力+20  120金")){
			if(gameConfig.money - 120 >= 0){
				PlayerPrefs .SetInt("money",gameConfig.money - 120);
				PlayerPrefs .SetInt("foodID_2",PlayerPrefs .GetInt("foodID_2") + 1);
			}
		}
		if(GUI .Button(new Rect(20,230,300,30),"卡布奇诺：体力+30  230金")){
			if(gameConfig.money - 230 >= 0){
				PlayerPrefs .SetInt("money",gameConfig.money - 230);
				PlayerPrefs .SetInt("foodID_3",PlayerPrefs .GetInt("foodID_3") + 1);
			}
		}
		if(GUI .Button(new Rect(20,280,300,30),"功能饮料：体力+50  5金属")){
		}
		if(GUI .Button(new Rect(20,330,300,30),"返回")){
			Application.LoadLevel(6);
		}
		GUI .Label(new Rect(350,130,300,30),"拥有：" + PlayerPrefs .GetInt("foodID_1"));
		GUI .Label(new Rect(350,180,300,30),"拥有：" + PlayerPrefs .GetInt("foodID_2"));
		GUI .Label(new Rect(350,230,300,30),"拥有：" + PlayerPrefs .GetInt("foodID_3"));
		GUI .Label(new Rect(350,280,300,30),"拥有：" + PlayerPrefs .GetInt("foodID_4"));
	}
	void Start () {

	}

	void Update () {
	}

}
