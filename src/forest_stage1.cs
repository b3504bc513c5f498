/*
 * Runs the ten-stage first forest area. Below stage 10, one button starts a battle whose numbers
 * grow with playerConfig.stage. At stage 10 the button switches to the "story13" scene instead. A
 * label reports progress as (stage - 1) * 10 percent, so stage 10 shows 90%.
 */
using UnityEngine;
using UnityEngine.UI;

public class forest_stage1 : MonoBehaviour {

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
		if(playerConfig.stage<10)
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"Stage "+playerConfig.stage))	
		{
			// Stage 5 passes 15, 8, 15, 2 and 30. The fourth value uses integer division, so it
			// rises by one only every five stages.
			StartCoroutine(playerConfig.getBattle(5+playerConfig.stage*2,3+playerConfig.stage,10+playerConfig.stage,1+playerConfig.stage/5,"蝙蝠",playerConfig.stage*6,"forest_stage1"));
		}
		//转场到下一个场景的资源判定
		if(playerConfig.stage==10)
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"Stage BOSS"))	
		{
			StartCoroutine(topUI.changeScene("story13",true,null));
		}
		
		GUI.Label (new Rect(550*m_fScaleWidth,320*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"达成目标"+((playerConfig.stage-1)*10)+"%");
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
