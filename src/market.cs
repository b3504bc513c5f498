/*
 * Lists the player's equipment for sale, marks the worn weapon and armor rows as unsellable, and
 * pays for a selected item at a per-item price rate. Item IDs come from the "weapon" preference as
 * a '#'-terminated list, the worn slots from "wear" as two ordinals (nth weapon, nth armor), and
 * rates from "gains" as "id,rate#" pairs. loadWeapon builds the row labels and the cantSell index
 * list, and gains_count supplies each rate. OnGUI's sell button removes the item, rewrites the
 * preferences and calls loadWeapon again. Update scales the layout and drives drag scrolling.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class market : MonoBehaviour {
	
	//缩放比例    
	float m_fScaleWidth;   
	float m_fScaleHeight;
	
	float m_fScreenWidth = 960;   
	float m_fScreenHeight = 540;
	
	public GUISkin topUIBank;
	
	string npcTalk;
	
	/// <summary>
	/// Scroll offset in reference pixels; the grid is drawn this far up and Update clamps it to
	/// sliderMin..sliderMax.
	/// </summary>
	float vSliderValue = 0.0f;   
	Vector3 mousePoint = Vector3.zero;//触控板   
	Vector3 dragMousePoint = Vector3.zero; 
	
	/// <summary>
	/// Selected row, -1 for none; selectionGridIntSave holds the value Update last reacted to, so a
	/// change brings a new NPC line.
	/// </summary>
	int selectionGridInt=-1;
	int selectionGridIntSave=-1;
	
	string[] selectionStrings;
	
	float sliderMin=0;   
	float sliderMax=0;
	
	/// <summary>
	/// Row indices of worn items as '#'-terminated entries, padded with -1 by loadWeapon; OnGUI
	/// checks its first two entries.
	/// </summary>
	string cantSell=string.Empty;
	
	string text;
	/// <summary>
	/// Item IDs split from "weapon", with an empty last element left by the trailing '#'.
	/// </summary>
	string[] s;
	
	int i;
	
	/// <summary>
	/// Rate table as "id,rate#" pairs; rate is the value gains_count last looked up or created.
	/// </summary>
	string gains;
	string saveGains;
	
	float rate;
	float saveRate;
	/// <summary>
	/// Set true only just before a sale, so that gains_count call also lowers the sold item's
	/// stored rate.
	/// </summary>
	bool editRate;
	string[,] gains_field;
	string sellID;
	
	/// <summary>
	/// Incremented by loadWeapon when the worn weapon or armor ordinal is matched; a zero makes it
	/// pad cantSell with -1.
	/// </summary>
	int weaponSell;
	int armorSell;
	
	/// <summary>
	/// Weapons and armor in the rows above the selected one, counted on sale to shift the worn
	/// ordinals.
	/// </summary>
	int weaponTotal;
	int armorTotal;
	
	/// <summary>
	/// Running weapon and armor ordinals while loadWeapon walks the list; OnGUI zeroes them before
	/// each reload.
	/// </summary>
	int weaponID;
	int armorID;
	
	void Start(){
		npcTalk = "这里能卖掉不用的东西，当然穿在身上的装备是不可以卖的";
		
		// Loaded before loadWeapon so stored rates are reused instead of drawn afresh.
		gains= PlayerPrefs.GetString("gains");
		
		loadWeapon();
	}
	
	void OnGUI () {
		
		GUI.skin = topUIBank;
		
		// Group at reference (430,80), 600x350; at 50 per row it shows seven rows, so the slider
		// appears only beyond seven.
		GUI.BeginGroup (new Rect (430*m_fScaleWidth,80*m_fScaleHeight,600*m_fScaleWidth,350*m_fScaleHeight));
			
			if(selectionStrings.Length-7 > 0){
				vSliderValue = GUI.VerticalSlider (new Rect (510*m_fScaleWidth, 0*m_fScaleHeight, 15*m_fScaleWidth, 350*m_fScaleHeight), vSliderValue, sliderMin, sliderMax);
			}//endif
			
			if(selectionStrings.Length-7 > 0){
				// Shifting the grid up by vSliderValue scrolls it; the group clips rows outside
				// its 350-high area.
				selectionGridInt = GUI.SelectionGrid (new Rect (0*m_fScaleWidth,0-vSliderValue*m_fScaleHeight,500*m_fScaleWidth,selectionStrings.Length *50*m_fScaleHeight), selectionGridInt, selectionStrings, 1);
			}else{
				selectionGridInt = GUI.SelectionGrid (new Rect (0*m_fScaleWidth,0*m_fScaleHeight,500*m_fScaleWidth,selectionStrings.Length *50*m_fScaleHeight), selectionGridInt, selectionStrings, 1);
			}//endif
			
		GUI.EndGroup();
		
		GUI.Box (new Rect (2*m_fScaleWidth,480*m_fScaleHeight,788*m_fScaleWidth,60*m_fScaleHeight), npcTalk);
		
		if(GUI.Button (new Rect(430*m_fScaleWidth,418*m_fScaleHeight,500*m_fScaleWidth,60*m_fScaleHeight),"出售")){
			
			// Counts the classes of the rows above the selection; with nothing selected (-1) the
			// loop does not run.
			for(i=0;i<selectionGridInt;i++){
				items.id(int.Parse(s[i]));
				
				print(int.Parse(s[i]));
				
				if(items.itemClass == 0){
					weaponTotal ++;
					print("weaponTotal"+weaponTotal);
				}//endif
				
				if(items.itemClass == 1){
					armorTotal ++;
					print("armorTotal"+armorTotal);
				}//endif
				
			}//endfor
			
			string[] cantSellList = cantSell.Split('#');
			// Blocks any row whose index is one of the first two cantSell entries, the worn weapon
			// and armor rows.
			if(selectionGridInt != int.Parse(cantSellList[0]) && selectionGridInt != int.Parse(cantSellList[1])){
				
				editRate = true;
				
				//拥有武器数量
				
				if(s.Length >1 && selectionGridInt >= 0){
					
					// s keeps an empty last element, so s.Length > 1 means at least one real ID;
					// items.id loads the sold item's price and class.
					items.id(int.Parse(s[selectionGridInt]));
					sellID = s[selectionGridInt];
					
					// The payout uses the sold item's own rate, the one its row shows.
					gains_count(sellID);
					PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+(int)(items.sell*rate));
					
					//单独处理
					weaponID = 0;
					armorID = 0;
					
					//删除点选部分
					System.Collections.ArrayList weaponList=new System.Collections.ArrayList(s);
					// Removes the sold ID; the empty element stays last.
					weaponList.RemoveAt(selectionGridInt);
					s=(string[])weaponList.ToArray(typeof(string));
					
					string have_wear = PlayerPrefs.GetString("wear");
					string[] wear = have_wear.Split('#');
					// Selling a weapon that comes before the worn one drops the worn ordinal by
					// one. Example: wear "3#1", selling the first weapon (weaponTotal 0 < 3)
					// stores "2#1".
					if(weaponTotal<int.Parse(wear[0]) && items.itemClass == 0){
						wear[0] = (int.Parse(wear[0])-1).ToString();
					}//endif
					if(armorTotal<int.Parse(wear[1])&& items.itemClass == 1){
						wear[1] = (int.Parse(wear[1])-1).ToString();
					}//endif
					PlayerPrefs.SetString("wear", wear[0]+"#"+wear[1]);
					
					text = string.Empty;
					// Skips the empty last element and writes each remaining ID followed by '#',
					// the format loadWeapon splits.
					for(i=0;i<s.Length-1;i++){
						text = text+s[i]+"#";
					}//endfor
					PlayerPrefs.SetString("weapon", text);
					
					text = PlayerPrefs.GetString("weapon");
					s=text.Split('#');
					
					selectionGridInt = 0;
					// Emptied because loadWeapon only appends to cantSell.
					cantSell = string.Empty;
					
					weaponTotal = 0;
					armorTotal = 0;
					
					loadWeapon();
					
					// Differs from selectionGridInt 0, so the next Update shows a new NPC line.
					selectionGridIntSave=-1;
				}else{
					
					// Random.Range with ints excludes the upper bound, so 6 gives 1 to 5.
					int rand = Random.Range(1,6);
					
					// Reached when nothing is selected or no items remain.
					if(rand == 1){
						npcTalk = "确定还有东西卖？";}
					if(rand == 2){
						npcTalk = "这是在卖空气么？";}
					if(rand == 3){
						npcTalk = "没东西了还卖什么啊！";}
					if(rand == 4){
						npcTalk = "怎么也卖不出钱来了";}
					if(rand == 5){
						npcTalk = "你觉得空气好卖么";}
				}//endif
				
			}else{
				
				// Reached when the selected row is a worn item.
				int rand = Random.Range(1,6);
				
				if(rand == 1){
					npcTalk = "准备把穿在身上的装备卖了么";}
				if(rand == 2){
					npcTalk = "卖掉后准备全程果奔打怪吗";}
				if(rand == 3){
					npcTalk = "不脱下来怎么卖";}
				if(rand == 4){
					npcTalk = "穿在身上的装备是不能卖的";}
				if(rand == 5){
					npcTalk = "穿戴的装备不能卖你要多少次才能明白？";}
				
				// Cleared here too, so the next press recounts from zero.
				weaponTotal = 0;
				armorTotal = 0;
			}//endIF
		}//endif
	}
	
	void Update(){     
		// Example: a 1920x1080 screen gives 2 on both axes.
		m_fScaleWidth = Mathf.Round (Screen.width) / m_fScreenWidth;     
		m_fScaleHeight = Mathf.Round (Screen.height) / m_fScreenHeight;      
		
		// On the press frame both points get the same y, so a new drag starts with no jump;
		// afterwards mousePoint trails dragMousePoint by one frame.
		if(Input.GetMouseButtonDown (0))     
		{       
			mousePoint.y = Input.mousePosition.y;     
		}     
		
		if (Input.GetMouseButton (0))     
		{       
			dragMousePoint.y = Input.mousePosition.y;     
		}      
		
		if(dragMousePoint.y!=0 && mousePoint.y!=0){
			// Moving the pointer up 20 pixels raises vSliderValue by 20, which draws the grid 20
			// higher.
			vSliderValue -= (mousePoint.y-dragMousePoint.y)*1f;
			mousePoint.y=dragMousePoint.y;
		}//endif
		
		// The max test runs after the min test, so it decides the value when sliderMax is below 0.
		if(vSliderValue <=sliderMin){
			vSliderValue=sliderMin;
		}//endif
		
		if(vSliderValue >=sliderMax){
			vSliderValue=sliderMax;
		}//endif
		
		// Fires once per selection change, including the reset to -1 after a sale.
		if(selectionGridIntSave != selectionGridInt){
			selectionGridIntSave = selectionGridInt;
			int rand = Random.Range(1,6);
				
			if(rand == 1){
				npcTalk = "不用的装备都扔给我吧";}
			if(rand == 2){
				npcTalk = "装备的卖价会根据需求量变化哦";}
			if(rand == 3){
				npcTalk = "除了穿在身上的什么都可以卖";}
			if(rand == 4){
				npcTalk = "快来卖吧";}
			if(rand == 5){
				npcTalk = "不要问我为何卖装备没有买的贵，因为这是二手的";}
			
		}//endif
		
	}//function Update
	
	void loadWeapon(){
		
		// Two ordinals, e.g. "2#1" marks the second weapon and first armor in the list as worn.
		string have_wear=PlayerPrefs.GetString("wear");
		print(have_wear);
		string[] wear=have_wear.Split('#');
		
		text= PlayerPrefs.GetString("weapon");
		s=text.Split('#');
		
		// One label per ID; Length-1 leaves out the empty element after the trailing '#'.
		selectionStrings = new string[s.Length-1];
		
		vSliderValue = 0;
		// Seven 50-pixel rows fit in view; 10 rows give sliderMax 150.
		sliderMax = (selectionStrings.Length-7)*50;
		for(i=0;i<=selectionStrings.Length-1;i++){
			
			items.id(int.Parse(s[i]));
			if(items.itemClass == 0){
				weaponID ++;
			}//endif
			
			if(items.itemClass == 1){
				armorID ++;
			}//endif
			
			// A row counts as worn when its class ordinal equals the stored one; its index goes to
			// cantSell and its label shows no price.
			if(weaponID == int.Parse(wear[0]) && items.itemClass == 0){
				weaponSell ++;
				
				items.id(int.Parse(s[i]));
				gains_count(s[i]);
				
				selectionStrings[i]=items.itemName+" [当前穿戴的]";
				
				cantSell = cantSell+i+"#";
			}else if(armorID == int.Parse(wear[1]) && items.itemClass == 1){
				armorSell ++;
				
				items.id(int.Parse(s[i]));
				gains_count(s[i]);
				
				selectionStrings[i]=items.itemName+" [当前穿戴的]";
				
				cantSell = cantSell+i+"#";
			}else{
				items.id(int.Parse(s[i]));
				gains_count(s[i]);
				
				// Shown price is sell times rate, truncated; e.g. sell 100 at rate 0.97 shows 97.
				selectionStrings[i]=items.itemName+"出售价格 "+(int)(items.sell*rate)+" z";
			}//endIF
			
		}//endfor
		
		// With no worn weapon counted, appends -1 and, when two entries already exist, the second
		// entry again.
		if(weaponSell ==0){
			string[] cantSellList = cantSell.Split('#');
			if(cantSellList.Length >2){
				cantSell = cantSell+"-1#"+cantSellList[1]+"#";
			}else{
				cantSell += "-1#";
			}//endif
			
		}//endif
		if(armorSell ==0){
			cantSell += "-1#";
		}//endif
		
		print(cantSell);
		
		// Persists the rate table, including any rates gains_count just created, under both keys.
		PlayerPrefs.SetString("gains", gains);
		PlayerPrefs.SetString("saveGains", gains);
	
	}//endfunction loadWeapon
	
	void gains_count(string itemID){
		
		// First use seeds the table with this item. Random.Range(-2,5) yields -2 to 4, so new
		// rates run from 0.98 to 1.04.
		if(gains == string.Empty){
			
			rate = (1 + (Random.Range(-2,5)* 0.01f));
			gains += itemID+","+rate.ToString(CultureInfo.InvariantCulture)+"#";
			saveGains=gains;
			
		}//endIF
		
		// This local s hides the field of item IDs. The loop stops before the empty last element;
		// an ID matching no entry gets a new random rate once the last entry is reached.
		string[] s =gains.Split('#');
		for(int a=0;a<s.Length-1;a++){
			string[] entry = s[a].Split(',');
			
			if(entry[0]==itemID){
				
				rate = float.Parse(entry[1], CultureInfo.InvariantCulture);
				
				break;
			}else{
				if(a == s.Length-2){
					rate = (1 + (Random.Range(-2,5)* 0.01f));
					gains += itemID+","+rate.ToString(CultureInfo.InvariantCulture)+"#";
					saveGains=gains;
					
				}//endIF
			}//endIF
			
		}//endfor
		
		//保存情报到PlayerPrefs
		if(editRate){
			// rate keeps the value found above, which pays for the sale; only the stored entry is
			// lowered.
			saveGains = gains;
			s =saveGains.Split('#');
			for(int a=0;a<s.Length-1;a++){
				string[] entry = s[a].Split(',');
					
				if(entry[0]==sellID){
					// Example: a stored 1.03 becomes 1.01; repeated sales stop at 0.1.
					saveRate = float.Parse(entry[1], CultureInfo.InvariantCulture)-0.02f;
					if(saveRate < 0.1f){
						saveRate = 0.1f;
					}//endIF
					break;
				}//endIF
			}//endfor
			
			// Rebuilds the table in the same order with only the sold entry changed; gains takes
			// the result, so the next label shows the lower price.
			saveGains=string.Empty;
			for(int a=0;a<s.Length-1;a++){
				string[] entry = s[a].Split(',');
				if(entry[0]==sellID){
					entry[1] = saveRate.ToString(CultureInfo.InvariantCulture);
				}//endIF
				saveGains += entry[0]+",";
				saveGains += entry[1]+"#";
			}//endfor
			
			gains = saveGains;
			PlayerPrefs.SetString("saveGains", saveGains);
			editRate = false;
		}//endIF
		
	}//endfunction gains_count
	
}//class market    
