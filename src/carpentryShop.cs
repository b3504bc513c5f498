/*
 * Runs a scrolling weapon shop. Start builds one label per entry in itemID from the items lookup.
 * OnGUI draws the list, the NPC line and a buy button, and Update rescales to a 960×540 reference
 * and turns vertical drags into scroll. Update also refreshes the owned count and the NPC line
 * when the selection changes. A purchase appends the ID and '#' to the "weapon" PlayerPrefs
 * string, and ownership is how many split entries equal the selected ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class carpentryShop : MonoBehaviour {
	List<string> itemID = new List<string>();
	
	float m_fScreenWidth = 960f;
	float m_fScreenHeight = 540f;
	float m_fScaleWidth;
	float m_fScaleHeight;
	public GUISkin topUIBank;
	
	string npcTalk;
	Vector3 mousePoint = Vector3.zero;
	Vector3 dragMousePoint = Vector3.zero;
	float vSliderValue;
	int selectionGridInt;
	string[] selectionStrings;
	float sliderMin;
	float sliderMax;
	int selectionGridIntSave = -1;
	string text;
	int repeat;
	string[] s;
	public int x;
	public int y;
	public int width;
	public int height;
	int i;
	
	void Start () {
		npcTalk = "要来点什么？";
		text = PlayerPrefs .GetString("weapon");
		//武器的编号：配置编号+“#”
		selectionStrings = new string[itemID.Count];
		vSliderValue = 0;
		// Seven 50-unit rows fit the 350-high group, so 10 items give 150 units of scroll; with
		// seven or fewer the slider is not drawn.
		sliderMax = (selectionStrings.Length - 7) * 50;
		i = 0;
		while( i <= selectionStrings.Length - 1){
			// Each label is read from items' fields right after items.id is called with that ID,
			// so the two steps must stay in this order.
			items.id(int.Parse(itemID[i]));
			selectionStrings[i] = items.itemName + items.att + items.effect + "售价" + items.buy + " z" ;
			i += 1;
		}
		s = text .Split('#');
	}
	
	void OnGUI () {
		GUI.skin = topUIBank;
		GUI.BeginGroup(new Rect(430 * m_fScaleWidth,54 * m_fScaleHeight,600 * m_fScaleWidth,350 * m_fScaleHeight));
		if(selectionStrings.Length - 7 > 0){
			vSliderValue = GUI.VerticalSlider(new Rect(510 * m_fScaleWidth,0 * m_fScaleHeight,15 * m_fScaleWidth,350 * m_fScaleHeight), vSliderValue, sliderMin, sliderMax);
		}
		if(selectionStrings.Length - 7 > 0){
			// The grid is moved up by the scroll value and clipped by the group, so about seven
			// rows show at once.
			selectionGridInt = GUI.SelectionGrid (new Rect(0 * m_fScaleWidth,(0 - vSliderValue) * m_fScaleHeight,500 * m_fScaleWidth,selectionStrings.Length * 50 * m_fScaleHeight), selectionGridInt, selectionStrings, 1);	
		}else{
			selectionGridInt = GUI.SelectionGrid (new Rect(0 * m_fScaleWidth,0 * m_fScaleHeight,500 * m_fScaleWidth,selectionStrings.Length * 50 * m_fScaleHeight), selectionGridInt, selectionStrings, 1);	
		}
		GUI.EndGroup();
		GUI .Box(new Rect(2 * m_fScaleWidth,480 * m_fScaleHeight,788 * m_fScaleWidth,60 * m_fScaleHeight),npcTalk);
		if(GUI .Button(new Rect(430 * m_fScaleWidth,418 * m_fScaleHeight,500 * m_fScaleWidth,60 * m_fScaleHeight),"购买[你拥有" + repeat +"个]")){
			items.id(int.Parse(itemID[selectionGridInt]));
			if(gameConfig .money - items.buy >= 0){
				// The deduction is taken from the stored "money" key, while the test uses
				// gameConfig.money.
				PlayerPrefs .SetInt("money",PlayerPrefs .GetInt("money") - items.buy);
				// Appending "ID#" keeps the string split-ready: "1001#1002#" splits into 1001,
				// 1002 and a trailing empty entry.
				PlayerPrefs .SetString("weapon",PlayerPrefs .GetString("weapon") + itemID[selectionGridInt] + "#");
				text = PlayerPrefs .GetString("weapon");
				s = text .Split('#');
				// Resetting the saved index makes Update recount repeat on the next frame.
				selectionGridIntSave = -1;//使武器信息重新加载
			}else{
				// With int arguments Random.Range excludes the upper bound, so ran is 1 to 5 and
				// one of the five lines is always picked.
				int   ran  =  Random.Range(1,6);
				if(ran == 1){
					npcTalk = "你确定你钱带够了？";
				}
				if(ran == 2){
					npcTalk = "有钱才卖你！";
				}
				if(ran == 3){
					npcTalk = "去把钱带够吧，欠钱不卖的";
				}
				if(ran == 4){
					npcTalk = "你没钱了，你还是先去挣点钱吧";
				}
				if(ran == 5){
					npcTalk = "可怜的年轻人，身无分文还买什么武器啊";
				}
			}
		}
	}
	void Update () {
		// Scale factors map the 960×540 layout to the screen: a 1920-wide screen gives 2.0.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
		//滑动参数获得
		if(Input.GetMouseButtonDown(0)){
			mousePoint.y = Input.mousePosition.y;
		}
		if(Input.GetMouseButton(0)){
			dragMousePoint.y = Input.mousePosition.y;
		}
		if(dragMousePoint.y != 0 && mousePoint.y != 0){
			// Scroll moves by the vertical mouse change since the last frame: pressing at y=300
			// and dragging to 280 subtracts 20. Copying the drag point into mousePoint makes later
			// frames add nothing until the mouse moves again.
			vSliderValue -= (mousePoint.y -  dragMousePoint.y) * 1 ;
			mousePoint.y = dragMousePoint.y;
		}
		//检测滑动范围
		if(vSliderValue <= sliderMin){
			vSliderValue = sliderMin;
		}
		if(vSliderValue >= sliderMax){
			vSliderValue = sliderMax;
		}
		
		// Runs once per new selection, including the first frame, since the saved index starts at
		// -1.
		if(selectionGridIntSave != selectionGridInt){
			selectionGridIntSave = selectionGridInt;
			repeat = 0;
			int   ran  =  Random.Range(1,6);
			if(ran == 1){
				npcTalk = "准备买这个？";
			}
			if(ran == 2){
				npcTalk = "这件也不错哦";
			}
			if(ran == 3){
				npcTalk = "嗯，好眼光！";
			}
			if(ran == 4){
				npcTalk = "不要把钱都花光哦";
			}
			if(ran == 5){
				npcTalk = "这是非常好的装备";
			}
			// Counts every entry in the split "weapon" string that equals the selected ID.
			for(i = 0;i <= s.Length - 1;i++){
				if(itemID[selectionGridInt] == s[i]){
					repeat ++;
				}
			}
		}
	}
}
