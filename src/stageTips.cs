/*
 * Works as a readable sign. While the player touches it a read button shows; pressing it passes
 * the tips text to topUI's tip box and hides the button until the next touch.
 */
using UnityEngine;

public class stageTips : MonoBehaviour {
		
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	
	public string tips;
	
	public GUISkin topUISkin;

	private float m_fScreenWidth = 960f;
	private float m_fScreenHeight = 540f;

	bool _getTips;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		m_fScaleWidth = Mathf.Round( Screen.width ) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round( Screen.height ) / m_fScreenHeight;
	}
	
	void OnGUI(){
		GUI.skin = topUISkin;
		if(_getTips ){
			if(GUI.Button(new Rect(600 * m_fScaleWidth, 300 * m_fScaleHeight, 100 * m_fScaleWidth, 50 * m_fScaleHeight), "读取")){
				_getTips = false;
				// An empty tips string is swapped for a fixed notice, so an unset sign still shows
				// text.
				if(tips == string.Empty){
					tips = "这个牌子忘记写提示了，属于BUG，你可以截个图反馈给开发人员";	
				}
				topUI.tipsName = "提示";
      			topUI.tipsTips = tips;
      			topUI.tipBoxThen = true;
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag == "Player"){
			_getTips = true;
		}
	}
	void OnCollisionExit2D(Collision2D coll){
		if(coll.gameObject.tag == "Player"){
			_getTips = false;
		}
	}
}
