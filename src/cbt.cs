/*
 * Shows a stage-specific menu in Unity's immediate-mode GUI, driven by the static
 * playerConfig.stage. For stages 1 through 6 it draws a caption and one button. Pressing that
 * button sets battle.music and starts the playerConfig.getBattle coroutine with that stage's fixed
 * numbers, an opponent name and this script's class name. At stage 10 the panel instead offers a
 * button that starts topUI.changeScene toward "story13". Update refreshes the scale factors every
 * frame, and OnGUI multiplies every rectangle and font size by them so the 960x540 layout
 * stretches to the real screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class cbt : MonoBehaviour {
	public GameObject talkBar;
	float m_fScaleWidth;	//縮放尺度：宽
	float m_fScaleHeight;	//縮放尺度：高
	public GUISkin topUIBank;
	float m_fScreenWidth=960;//誌願尺寸
	float m_fScreenHeight=540;
	/// <summary>
	/// The stage checks are separate ifs on one value, so at most one stage block draws per pass.
	/// Stages 7 to 9, and any other value, get only the empty box and the closing hint label.
	/// </summary>
	void OnGUI(){
		GUI.skin=topUIBank;
		// Fonts follow the width factor only. On a 1920-wide screen the factor is 2, so 30 becomes
		// 60.
		GUI.skin.label.fontSize=(int) (Mathf.Round(30*m_fScaleWidth));
		GUI.skin.button.fontSize=(int) (Mathf.Round(30*m_fScaleWidth));
		GUI.Box (new Rect(500*m_fScaleWidth,50*m_fScaleHeight,400*m_fScaleWidth,420*m_fScaleHeight),"");
		if(playerConfig.stage==1)
		{
		GUI.Label (new Rect(50*m_fScaleWidth,80*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"这里是音乐阿铭副本：我已经将门反锁了");
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"VS 阿铭"))	
		{
			battle.music=3;
			// The coroutine is started on this component, so it runs only while this object stays
			// active.
			StartCoroutine(playerConfig.getBattle(50,30,70,10,"阿铭",60,"cbt"));
		}
		}
		if(playerConfig.stage==2)
		{
		GUI.Label (new Rect(50*m_fScaleWidth,80*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"这里是人设nana副本：可爱的男孩子最棒了");
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"VS nana"))	
		{
			battle.music=3;
			StartCoroutine(playerConfig.getBattle(55,50,150,30,"nana",300,"cbt"));
		}
		}
		
		if(playerConfig.stage==3)
		{
		GUI.Label (new Rect(50*m_fScaleWidth,80*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"这里是弱渣阿杰副本：我是怎么活到现在的");
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"VS 阿杰"))	
		{
			battle.music=1;
			StartCoroutine(playerConfig.getBattle(5,5,5,1,"阿杰",80000,"cbt"));
		}
		}
		
		if(playerConfig.stage==4)
		{
		GUI.Label (new Rect(50*m_fScaleWidth,80*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"这里是美术KT副本：呵呵呵呵");
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"VS KT"))	
		{
			battle.music=1;
			StartCoroutine(playerConfig.getBattle(500,285,50,88,"KT",12000,"cbt"));
		}
		}
		
		if(playerConfig.stage==5)
		{
		GUI.Label (new Rect(50*m_fScaleWidth,80*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"这里是弱渣R副本：这周不出！");
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"VS R"))	
		{
			battle.music=4;
			StartCoroutine(playerConfig.getBattle(5000,2,50,88,"R",999,"cbt"));
		}
		}
		
		if(playerConfig.stage==6)
		{
		GUI.Label (new Rect(50*m_fScaleWidth,80*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"这里是苦逼的码农：来和我写代码吧！");
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"VS 神秘人"))	
		{
			battle.music=5;
			StartCoroutine(playerConfig.getBattle(5000,2000,99,888,"码农",99999,"cbt"));
		}
		}
		if(playerConfig.stage==10)
		{
		if(GUI.Button (new Rect(550*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"Stage BOSS"))	
		{
			StartCoroutine(topUI.changeScene("story13",true,null));
		}
		}
		GUI.Label (new Rect(550*m_fScaleWidth,320*m_fScaleHeight,300*m_fScaleWidth,80*m_fScaleHeight),"青之森的无尽限时模式可获得一定金币哦");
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
