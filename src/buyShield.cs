/*
 * Turns a sprite into a buy button. On desktop or web builds, pressing dims it to 70% alpha and
 * releasing restores it. A click with enough gameConfig.money spends the price, sets
 * "weaponID_"+ID to 0, saves the balance and plays startSound.
 */
using UnityEngine;

public class buyShield : MonoBehaviour {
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
		// A price equal to the balance is allowed: 50 money buys a 50-price item, leaving 0.
		if(!touchCheck && gameConfig.money - money >= 0){
			PlayerPrefs.SetInt("weaponID_" + ID,0);
			gameConfig.money -= money;
			PlayerPrefs.SetInt("money",gameConfig.money);
			GetComponent<AudioSource>().PlayOneShot(startSound);
		}		
	}
}
