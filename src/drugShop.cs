/*
 * Runs a scrolling medicine shop for the six IDs 2001 to 2006. Start fills itemID, builds labels
 * from the items lookup and splits the saved "drug" string on '#'. In that string, slot ID−2001
 * holds the owned count for each ID. OnGUI draws the list, the NPC line and a buy button. On
 * purchase it increments that slot and rebuilds the string. Update rescales the layout, handles
 * drag scrolling and shows the selected slot's count.
 */
using UnityEngine;
using System.Collections.Generic;

public class drugShop : MonoBehaviour {
	List <string> itemID = new List<string> ();
	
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
	int i;
	
	void Start () {
		npcTalk = "你来买药就行，别问我多余的";
		// The buy button and Update parse slot ID−2001, so this string needs a numeric entry for
		// each of the six IDs.
		text =  PlayerPrefs .GetString("drug");
		//药品编号
		itemID .Add("2001");
		itemID .Add("2002");
		itemID .Add("2003");
		itemID .Add("2004");
		itemID .Add("2005");
		itemID .Add("2006");
		selectionStrings = new string[itemID.Count];
		vSliderValue = 0;
		// With six items this is (6−7)×50 = −50, so the slider is not drawn and the clamps in
		// Update end at −50. The unscrolled grid branch ignores that value.
		sliderMax = (selectionStrings.Length - 7) * 50;
		i = 0;
		while( i <= selectionStrings.Length - 1){
			// The label reads items' fields right after items.id is called with the parsed ID.
			items.id(int.Parse(itemID[i]));
			selectionStrings[i] = items.itemName + items.att + items.effect + "售价" + items.buy + " z" ;
			i += 1;
		}
		s = text .Split('#');
	}
	
	void OnGUI () {
		GUI.skin = topUIBank;
		GUI.BeginGroup(new Rect(430 * m_fScaleWidth,80 * m_fScaleHeight,600 * m_fScaleWidth,350 * m_fScaleHeight));
		if(selectionStrings.Length - 7 > 0){
			vSliderValue = GUI.VerticalSlider(new Rect(510 * m_fScaleWidth,0 * m_fScaleHeight,15 * m_fScaleWidth,350 * m_fScaleHeight), vSliderValue, sliderMin, sliderMax);
		}
		if(selectionStrings.Length - 7 > 0){
			// The list is offset by the scroll value and clipped by the 350-high group.
			selectionGridInt = GUI.SelectionGrid (new Rect(0 * m_fScaleWidth,(0 - vSliderValue) * m_fScaleHeight,500 * m_fScaleWidth,selectionStrings.Length * 50 * m_fScaleHeight), selectionGridInt, selectionStrings, 1);	
		}else{
			selectionGridInt = GUI.SelectionGrid (new Rect(0 * m_fScaleWidth,0 * m_fScaleHeight,500 * m_fScaleWidth,selectionStrings.Length * 50 * m_fScaleHeight), selectionGridInt, selectionStrings, 1);	
		}
		GUI.EndGroup();
		GUI .Box(new Rect(2 * m_fScaleWidth,480 * m_fScaleHeight,788 * m_fScaleWidth,60 * m_fScaleHeight),npcTalk);
		if(GUI .Button(new Rect(430 * m_fScaleWidth,418 * m_fScaleHeight,500 * m_fScaleWidth,60 * m_fScaleHeight),"购买[你拥有" + repeat +"个]")){
			items.id(int.Parse(itemID[selectionGridInt]));
			if(gameConfig .money - items.buy >= 0){
				// The balance test uses gameConfig.money, but the reduction is applied to the
				// stored "money" key.
				PlayerPrefs .SetInt("money",PlayerPrefs .GetInt("money") - items.buy);
				// ID 2003 maps to slot 2: that count is parsed, raised by one and written back as
				// text.
				int numAdd = int.Parse(s[int.Parse(itemID[selectionGridInt]) - 2001]) + 1;
				s[int.Parse(itemID[selectionGridInt]) - 2001] = numAdd .ToString();
				text = "";
				// The loop stops one short of s.Length, dropping the empty entry after the final
				// '#': "1#0#" splits into 1, 0 and "" and is rebuilt as "1#0#".
				for(int ii = 0 ; ii <  s.Length - 1 ; ii++){
					text = text + s[ii] +  "#";
				}
				PlayerPrefs .SetString("drug",text);
				// Resetting the saved index makes Update reload repeat from the new count.
				selectionGridIntSave = -1;//使药品信息重新加载
			}else{
				// ran falls in 1 to 5 because the int overload of Random.Range excludes 6.
				int   ran  =  Random.Range(1,6);
				if(ran == 1){
					npcTalk = "我这里是卖药不是送你药";
				}
				if(ran == 2){
					npcTalk = "没钱买什么买";
				}
				if(ran == 3){
					npcTalk = "没钱别进来";
				}
				if(ran == 4){
					npcTalk = "没钱什么都不好说";
				}
				if(ran == 5){
					npcTalk = "没钱你任性个什么啊，快出去吧";
				}
			}
		}
	}
	void Update () {
		// A 1280×720 screen gives both scale factors 1.333.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
		//滑动参数获得
		if(Input.GetMouseButtonDown(0)){
			mousePoint.y = Input.mousePosition.y;
		}
		if(Input.GetMouseButton(0)){
			dragMousePoint.y = Input.mousePosition.y;
		}
		// Each frame adds the mouse's downward movement to the scroll and then rebases, so one
		// drag of 30 pixels scrolls 30 in total.
		if(dragMousePoint.y != 0 && mousePoint.y != 0){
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
		
		// The saved index starts at -1, so this branch also runs on the first frame.
		if(selectionGridIntSave != selectionGridInt){
			selectionGridIntSave = selectionGridInt;
			repeat = 0;
			int   ran  =  Random.Range(1,6);
			if(ran == 1){
				npcTalk = "好的，这个卖";
			}
			if(ran == 2){
				npcTalk = "买完就快点走吧";
			}
			if(ran == 3){
				npcTalk = "不讲价看好直接买";
			}
			if(ran == 4){
				npcTalk = "还需要买什么吗";
			}
			if(ran == 5){
				npcTalk = "谢谢惠顾";
			}
			// The owned count is read directly from the selected ID's slot.
			repeat = int.Parse(s[int.Parse(itemID[selectionGridInt]) - 2001] );
		}
	}
}
