/*
 * Runs the endless forest, where one button starts a battle whose numbers scale with
 * playerConfig.stage. Start saves the stage as the new best "CBT2" when it beats the stored value,
 * and the label shows that saved best.
 */
using UnityEngine;
using UnityEngine.UI;

public class forest_stage2 : MonoBehaviour {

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
			if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"Stage "+playerConfig.stage))	
			{
				// Stage 4 passes 12, 9, 40, then 3 (1 + 4/2 in integer division), then the name
				// with 4 appended, then 20.
				StartCoroutine(playerConfig.getBattle(playerConfig.stage*3,playerConfig.stage+5,playerConfig.stage*10,1+playerConfig.stage/2,"蝙蝠"+playerConfig.stage,playerConfig.stage*5,"forest_stage2"));
			}
		GUI.Label (new Rect(500*m_fScaleWidth,350*m_fScaleHeight,400*m_fScaleWidth,420*m_fScaleHeight),"你的最高纪录是第"+PlayerPrefs.GetInt("CBT2")+"关");
	}
	// Use this for initialization
	void Start () {
		// Runs once per scene load, so the record reflects the stage this scene was entered at.
		if(playerConfig.stage>PlayerPrefs.GetInt("CBT2"))
		{
			PlayerPrefs.SetInt("CBT2",playerConfig.stage);
		}
	}
	
	// Update is called once per frame
	void Update () {
		m_fScaleWidth=Mathf.Round(Screen.width)/m_fScreenWidth;//計算出當前屏幕在設計分辨率中縮放的比例
		m_fScaleHeight=Mathf.Round(Screen.height)/m_fScreenHeight;
	}
}
