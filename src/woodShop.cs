/*
 * Runs a furniture shop where each of seven items can be bought once. Purchases are stored in
 * PlayerPrefs "buyWood" by appending '#' and the id. Update rebuilds every label from that string
 * whenever repeat is set, which happens at start and after each purchase. Each OnGUI pass looks up
 * the selected id in the parsed list. It then shows either a buy button or an already-bought
 * button that only changes the shopkeeper line.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class woodShop : MonoBehaviour {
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
		/// Starts true so the first Update fills selectionStrings.
		/// </summary>
		bool repeat=true;
		int selectionGridIntSave=-1;
		string text;
		string[] s;
		int i;
		int j;
		bool haveBuy;
		void Start () {
		npcTalk="这里所写的家具都可以定制的";
		text=PlayerPrefs.GetString("buyWood");
		s=text.Split('#');
		itemID.Add("5001");
		itemID.Add("5002");
		itemID.Add("5003");
		itemID.Add("5004");
		itemID.Add("5005");
		itemID.Add("5006");
		itemID.Add("5007"); 
		selectionStrings=new string[itemID.Count];
		//动态滚动条
		vSliderValue = 0;
		// Seven items give a range of 0, so the slider is never drawn and the clamps in Update
		// hold vSliderValue at 0.
		sliderMax=(selectionStrings.Length-7)*50;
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
		items.id(int.Parse(itemID[selectionGridInt]));
		// haveBuy is set true and the loop ends on the first match. Every non-matching element
		// resets it to false, so it ends false when nothing matches.
		for(j=0;j<= (s.Length-1);j++)
		{
			//条件判断部分
			if(int.Parse(itemID[selectionGridInt])==int.Parse (s[j]))
			{
				haveBuy=true;
				break;
			}
			haveBuy=false;
		}
		if(!haveBuy)
		{
		if(GUI.Button(new Rect(430*m_fScaleWidth,418*m_fScaleHeight,500*m_fScaleWidth,60*m_fScaleHeight),"购买"))
		{
			items.id(int.Parse(itemID[selectionGridInt]));
			// Affordability is read from gameConfig.money, while the deduction below reads and
			// writes PlayerPrefs "money".
			if(gameConfig.money-items.buy>=0)
			{
			PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")-items.buy);
			PlayerPrefs.SetString("buyWood",PlayerPrefs.GetString("buyWood")+"#"+int.Parse(itemID[selectionGridInt]));
			Debug.Log(PlayerPrefs.GetString("buyWood"));
			selectionGridIntSave=-1;
			// Triggers the label rebuild in the next Update so the new purchase reads as bought.
			// The -1 above also draws a fresh shopkeeper line.
			repeat=true;
			}
			else
			{
				int rand=UnityEngine.Random.Range(1,6);
				if(rand==1)
					npcTalk="你的钱并不够呢，哈哈哈";
				if(rand==2)
					npcTalk="看看你的钱够吗";
				if(rand==3)
					npcTalk="看来钱不够啊";
				if(rand==4)
					npcTalk="说来好像并没有足够的钱";
				if(rand==5)
					npcTalk="嘛，等钱够了再来买吧";
			}
		}
		}
		else
		{
			if(GUI.Button(new Rect(430*m_fScaleWidth,418*m_fScaleHeight,500*m_fScaleWidth,60*m_fScaleHeight),"已购买"))
			{
				npcTalk="家具只能买一次，重复买没用的";
			}
		}
		}
		void Update(){
		if(repeat)
		{
			text=PlayerPrefs.GetString("buyWood");
			s=text.Split('#');
			for(i=0;i<= (selectionStrings.Length-1);i++)
			{
				items.id(int.Parse(itemID[i]));
				// The price label is written for each non-matching element and replaced by the
				// bought label on a match. The final text therefore reflects whether any element
				// matched.
				for(j=0;j<= (s.Length-1);j++)
				{
					//条件判断部分
					if(int.Parse(itemID[i])==int.Parse (s[j]))
					{
						selectionStrings[i]=items.itemName+"    已购买";
						break;
					}
					selectionStrings[i]=items.itemName+"    售价"+items.buy+" z";
				}
			}
			// Cleared so the rebuild, which parses every saved id, runs only after Start or a
			// purchase rather than every frame.
			repeat=false;	
		}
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
		// Same incremental drag scrolling as the weapon shop; with a zero range the clamps undo
		// any change.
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
			int rand=UnityEngine.Random.Range(1,6);
			if(rand==1)
				npcTalk="好的，这个卖";
			if(rand==2)
				npcTalk="买完就快点走吧";
			if(rand==3)
				npcTalk="不讲价看好直接买";
			if(rand==4)
				npcTalk="还需要买什么吗";
			if(rand==5)
				npcTalk="谢谢惠顾";
		}
		}
}
