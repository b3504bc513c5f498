/*
 * Offers the forest entry buttons according to the saved "story" progress value, and sets
 * playerConfig.stage before loading the chosen scene. A value of exactly 9 shows the area-1
 * button, which starts at stage 1. A value of 10 or more shows the endless-forest button, and
 * anything lower shows only the empty box.
 */
using UnityEngine;
using UnityEngine.UI;

public class forestStage : MonoBehaviour {

	float m_fScaleWidth;	//縮放尺度：宽
	float m_fScaleHeight;	//縮放尺度：高
	public GUISkin topUIBank;
	float m_fScreenWidth=960;//誌願尺寸
	float m_fScreenHeight=540;
	void OnGUI(){
		GUI.skin=topUIBank;
		GUI.skin.label.fontSize=(int) (Mathf.Round(30*m_fScaleWidth));
		GUI.skin.button.fontSize=(int) (Mathf.Round(30*m_fScaleWidth));
		GUI.Box (new Rect(500*m_fScaleWidth,50*m_fScaleHeight,400*m_fScaleWidth,420*m_fScaleHeight),"");

		if(PlayerPrefs.GetInt("story")==9)
		{
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"青之森区域1"))	
		{
			playerConfig.stage=1;
			StartCoroutine(topUI.changeScene("forest_stage1",false,null));
		}
		}
		if(PlayerPrefs.GetInt("story")>=10)
		{
			print("GET");
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"无尽森林（封测开放）"))	
		{
			// Resumes three stages below the saved best "CBT2", but never below 1. A best of 10
			// starts at 7, while a best of 2 or no saved value gives 1.
			playerConfig.stage=Mathf.Max(1,PlayerPrefs.GetInt("CBT2")-3);
			StartCoroutine(topUI.changeScene("forest_stage2",false,null));
		}
		}
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		m_fScaleWidth=Mathf.Round(Screen.width)/m_fScreenWidth;//計算出當前屏幕在設計分辨率中縮放的比例
		m_fScaleHeight=Mathf.Round(Screen.height)/m_fScreenHeight;
	}
}
