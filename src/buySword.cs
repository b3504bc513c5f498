/*
 * Makes a sprite act as a purchase button. Pressing it on desktop or web builds fades it to 70%
 * alpha until release. A full click with sufficient gameConfig.money deducts the price, stores 0
 * under "weaponID_"+ID, persists "money" and plays startSound.
 */
using UnityEngine;

public class buySword : MonoBehaviour {
	SpriteRenderer r;
	public AudioClip startSound;

	bool touchCheck;
	public int money;
	public int ID;

	void Start () {
		r = gameObject .GetComponent<SpriteRenderer>();
	}
	
	void OnMouseDown () {
		if(gameConfig.windows || gameConfig.web){
			if(!touchCheck){
				r .color = new Color(1.0F,1.0F,1.0F,0.7F);
			}
		}
	}
	void OnMouseUp () {
		if(gameConfig.windows || gameConfig.web){
			r .color = new Color(1.0F,1.0F,1.0F,1.0F);
		}
	}
	void OnMouseUpAsButton () {		
		// The balance may reach exactly zero, since the test is >= 0.
		if(!touchCheck && gameConfig.money - money >= 0){
			PlayerPrefs.SetInt("weaponID_" + ID,0);
			gameConfig.money -= money;
			PlayerPrefs.SetInt("money",gameConfig.money);
			GetComponent<AudioSource>().PlayOneShot(startSound);
		}		
	}
}
