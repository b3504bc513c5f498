/*
 * Acts as a scene exit. When the player touches it, movement stops and a return position is saved:
 * the player's current position, or the fixed pointX and pointY. With dayPlus set it asks for
 * confirmation through a topUI yes/no box; otherwise it resets star.eventIdSave and changes to the
 * scene named in sences.
 */
using UnityEngine;

public class sencesCollCheck : MonoBehaviour {
	public string sences;
	public bool BGMCheck = true;
	public bool pointSet;
	
	public float pointX;
	public float pointY;
	
	public bool dayPlus;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag == "Player"){
			CharacterMove.canMove = false;
			if(!pointSet){
				PlayerPrefs.SetFloat("playerPosX",CharacterMove.characterPosition.x);
				PlayerPrefs.SetFloat("playerPosY",CharacterMove.characterPosition.y);
			}
			else{
				PlayerPrefs.SetFloat("playerPosX",pointX);
				PlayerPrefs.SetFloat("playerPosY",pointY);
			}
			if(dayPlus){
				topUI.tipsName = "要离开吗";
				topUI.tipsTips = "离开后天数会+1，并且重制迷宫，确定？";
				topUI.tipTrue = "goHome";
				topUI.tipBoxTorF =true;
			}
			else {
				star.eventIdSave = 0;
				StartCoroutine(topUI.changeScene(sences,BGMCheck,null));
			}
		}
	}
}
