/*
 * Runs the weapon shop. Ten item ids are turned into price labels through the static items.id
 * lookup and shown in a single-column selection grid that scrolls by slider or mouse drag. Owned
 * weapons live in PlayerPrefs "weapon" as ids, each followed by '#'. Buying checks
 * gameConfig.money, subtracts the price from PlayerPrefs "money" and appends the id. Update
 * rescales the layout and handles scrolling. On each selection change it also picks a random
 * shopkeeper line and counts how many copies of the selected id are owned.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class weaponShop : MonoBehaviour {
		float m_fScaleWidth;	//縮放尺度：宽
		float m_fScaleHeight;	//縮放尺度：高
		public GUISkin topUIBank;

		float m_fScreenWidth=960;//誌願尺寸
		float m_fScreenHeight=540;
		string npcTalk;
		float vSliderValue;
		int selectionGridInt;
		string[] selectionStrings;
		List<string> itemID=new List<string>();
		float sliderMin;
		float sliderMax;
		Vector3 mousePoint=Vector3.zero;
		Vector3 dragMousePoint=Vector3.zero;
		/// <summary>
		/// Starts at -1 so the first Update treats the initial selection as a change and counts its
		/// copies.
		/// </summary>
		int selectionGridIntSave=-1;
		string text;
		int repeat=0;
		string[] s;
		int i;
		public int x;
		public int y;
		public int width;
		public int height;
		void Start () {
		npcTalk="要来点什么？";
		text=PlayerPrefs.GetString("weapon");
		itemID.Add("1");
		itemID.Add("2");
		itemID.Add("3");
		itemID.Add("4");
		itemID.Add("5");
		itemID.Add("6");
		itemID.Add("7");
		itemID.Add("8");
		itemID.Add("9");
		itemID.Add("10"); 
		selectionStrings=new string[itemID.Count];
		//动态滚动条
		vSliderValue = 0;
		// Seven 50-unit rows fit the 350-unit group, so ten items give a scroll range of 0 to 150.
		sliderMax=(selectionStrings.Length-7)*50;
		for(i=0;i<= (selectionStrings.Length-1);i++)
		{
			items.id(int.Parse(itemID[i]));
			selectionStrings[i]=items.itemName+items.att+items.effect+"售价"+items.buy+" z";
		}
		// A saved "3#3#7#" splits into "3", "3", "7" and a trailing empty string, which matches no
		// id.
		s=text.Split('#');
		}
		void OnGUI(){
		GUI.skin=topUIBank;												//UI风格
		GUI.BeginGroup(new Rect(430*m_fScaleWidth,80*m_fScaleHeight,600*m_fScaleWidth,350*m_fScaleHeight));
		if(selectionStrings.Length-7>0)
		vSliderValue = GUI.VerticalSlider(new Rect(510*m_fScaleWidth,0*m_fScaleHeight,15*m_fScaleWidth,350*m_fScaleHeight),vSliderValue,sliderMin,sliderMax);
		if(selectionStrings.Length-7>0)
		selectionGridInt = GUI.SelectionGrid(new Rect(0*m_fScaleWidth,-vSliderValue*m_fScaleHeight,500*m_fScaleWidth,selectionStrings.Length*50*m_fScaleHeight),selectionGridInt,selectionStrings,1);
		else
		selectionGridInt = GUI.SelectionGrid(new Rect(0*m_fScaleWidth,0*m_fScaleHeight,500*m_fScaleWidth,selectionStrings.Length*50*m_fScaleHeight),selectionGridInt,selectionStrings,1);
		GUI.EndGroup();
		GUI.Box(new Rect(2*m_fScaleWidth,480*m_fScaleHeight,788*m_fScaleWidth,60*m_fScaleHeight),npcTalk);
		if(GUI.Button(new Rect(430*m_fScaleWidth,418*m_fScaleHeight,500*m_fScaleWidth,60*m_fScaleHeight),"购买[你拥有"+repeat+"个]"))
		{
			items.id(int.Parse(itemID[selectionGridInt]));
			if(gameConfig.money-items.buy>=0)
			{
			PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")-items.buy);
			PlayerPrefs.SetString("weapon",PlayerPrefs.GetString("weapon")+itemID[selectionGridInt]+"#");
			text=PlayerPrefs.GetString("weapon");
			s=text.Split('#');
			// Resetting to -1 makes the next Update recount the owned copies so the button shows
			// the new total.
			selectionGridIntSave=-1;
			}
			else
			{
				int rand=UnityEngine.Random.Range(1,6);
				if(rand==1)
					npcTalk="你确定你钱带够了？";
				if(rand==2)
					npcTalk="有钱才卖你！";
				if(rand==3)
					npcTalk="去把钱带够吧，欠钱不卖的";
				if(rand==4)
					npcTalk="你没钱了，你还是先去挣点钱吧";
				if(rand==5)
					npcTalk="可怜的年轻人，身无分文还买什么武器啊";
					
			}
		}
		}
		void Update(){
		m_fScaleWidth=Mathf.Round(Screen.width)/m_fScreenWidth;					//计算出当前屏幕在设计分辨率中缩放的比例
		m_fScaleHeight=Mathf.Round(Screen.height)/m_fScreenHeight;
		if(Input.GetMouseButtonDown(0))
		{
			mousePoint.y = Input.mousePosition.y; 
		}
		if(Input.GetMouseButton(0))
		{
			dragMousePoint.y = Input.mousePosition.y; 
		}
		// Each frame the slider moves by the vertical distance since the previous sample, and
		// mousePoint then catches up. Dragging up 30 units therefore adds 30 to vSliderValue. A
		// sample at exactly y = 0 is ignored.
		if(dragMousePoint.y != 0 && mousePoint.y != 0)
		{
			vSliderValue -=(mousePoint.y-dragMousePoint.y)*1;
			mousePoint.y = dragMousePoint.y; 
		}
		if(vSliderValue <= sliderMin)
		{
			vSliderValue = sliderMin;
		}
		if(vSliderValue >= sliderMax)
		{
			vSliderValue = sliderMax;
		}
		if(selectionGridIntSave!=selectionGridInt)
		{
			selectionGridIntSave=selectionGridInt;
			repeat=0;
			// Random.Range with integers excludes the upper bound, so rand is 1 to 5 and one line
			// always applies.
			int rand=UnityEngine.Random.Range(1,6);
			if(rand==1)
				npcTalk="准备买这个？";
			if(rand==2)
				npcTalk="这件也不错哦";
			if(rand==3)
				npcTalk="嗯，好眼光！";
			if(rand==4)
				npcTalk="不要把钱都花光哦";
			if(rand==5)
				npcTalk="这是非常好的装备";
			for(i=0;i<= (s.Length-1);i++)
			{
				if(itemID[selectionGridInt]==s[i])
				repeat++;
			}
		}
		}
}
