/*
 * Shows a rent renewal box and, while delegateGateBox is true, a delivery task panel for a fixed
 * list of seven tasks. Each entry is "taskId,days"; task.id and items.id load the task and its
 * item, whose fields the labels, stock lookup and hand-in read in the same GUI pass. Handing in
 * deducts maxNum or minNum items from the "material" or "drug" stock string and adds the matching
 * reward to "money". Update scales the layout and handles drag scrolling of the task list.
 */
using UnityEngine;

public class rentShop : MonoBehaviour {
	
	//缩放比例    
	float m_fScaleWidth;   
	float m_fScaleHeight;
	
	float m_fScreenWidth = 960;   
	float m_fScreenHeight = 540;
	
	public GUISkin topUIBank;
	public GUISkin topUISkin;
	
	string npcTalk;
	
	/// <summary>
	/// false shows the rent box, true the task panel; the X button sets it back to false.
	/// </summary>
	bool delegateGateBox = false;
	
	int selectionGridInt = -1;
	
	string[] selectionStrings;
	
	string[] s;
	string[] request;
	string[] stock;
	
	float vSliderValue = 0.0f;   
	Vector3 mousePoint = Vector3.zero;//触控板   
	Vector3 dragMousePoint = Vector3.zero; 
	
	float sliderMin=0;   
	float sliderMax=0;
	
	int i;
	
	/// <summary>
	/// Stock count of the selected task's item, kept across frames; the hand-in button shows only
	/// while it is above 0.
	/// </summary>
	int repeat;
	
	string text;
	string stockText;
	
	void Start(){
		npcTalk = "交房租";
		
		// Seven entries, so sliderMax below is 0 and the list does not scroll.
		text = "1,9#2,9#3,9#4,9#5,9#6,9#7,9#";
		
		s = text.Split('#');
		
		selectionStrings = new string[s.Length-1];
		
		vSliderValue = 0;
		sliderMax = (selectionStrings.Length-7)*50;
		for(i=0;i<=selectionStrings.Length-1;i++){
			request = s[i].Split(',');
			task.id(int.Parse(request[0]));
			items.id(task.itemID);
			selectionStrings[i] = "提供"+items.itemName+" 剩余"+request[1]+"天";
			
		}//endfor
		
	}//function Start
	
	void OnGUI () {
		
		GUI.skin = topUIBank;
		// Fonts scale with width: 30 at 960 wide, 60 at 1920. The sizes are written into the
		// skin's styles on each pass.
		GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.box.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.horizontalScrollbar.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		
		// The rent box appears only once "story" is above 2.
		if(!delegateGateBox && PlayerPrefs.GetInt("story") > 2){
			GUI.Box (new Rect (600*m_fScaleWidth,200*m_fScaleHeight,300*m_fScaleWidth,220*m_fScaleHeight), "续费房租");
			GUI.Label (new Rect (615*m_fScaleWidth,280*m_fScaleHeight,300*m_fScaleWidth,220*m_fScaleHeight), "还有"+PlayerPrefs.GetInt("rentDay")+"天房租到期哦");
			if(GUI.Button(new Rect(630*m_fScaleWidth,360*m_fScaleHeight,250*m_fScaleWidth,40*m_fScaleHeight),"续费7天 1000z")){
				// Checks gameConfig.money but writes the "money" preference; a renewal adds 7 to
				// "rentDay".
				if(gameConfig.money-1000>=0){
					PlayerPrefs.SetInt("money", (gameConfig.money-1000));
					PlayerPrefs.SetInt("rentDay", (PlayerPrefs.GetInt("rentDay")+7));
				}else{
					npcTalk = "你钱不够呢";
				}//endif
			}//endIF
		}//endif
		
		if(delegateGateBox){
			GUI.BeginGroup(new Rect(40*m_fScaleWidth,95*m_fScaleHeight,900*m_fScaleWidth,380*m_fScaleHeight));
			
			GUI.Box(new Rect(0*m_fScaleWidth,0*m_fScaleHeight,900*m_fScaleWidth,380*m_fScaleHeight),string.Empty);
			
			GUI.skin = topUISkin;
			
			if(GUI.Button(new Rect(855*m_fScaleWidth,5*m_fScaleHeight,35*m_fScaleWidth,35*m_fScaleHeight),"X")){
				delegateGateBox =false;
			}//endif
			
			GUI.Box(new Rect(400*m_fScaleWidth,60*m_fScaleHeight,490*m_fScaleWidth,310*m_fScaleHeight),string.Empty);
			// Only the selected row's task is loaded here, so task and items hold its data for the
			// hand-in below.
			for(i=0;i<=selectionStrings.Length-1;i++){
				if(selectionGridInt == i){
					request = s[i].Split(',');
					task.id(int.Parse(request[0]));
					items.id(task.itemID);
					
					GUI.Label(new Rect(420*m_fScaleWidth,80*m_fScaleHeight,470*m_fScaleWidth,280*m_fScaleHeight),"描述");
					
					GUI.Label(new Rect(420*m_fScaleWidth,120*m_fScaleHeight,450*m_fScaleWidth,280*m_fScaleHeight),"顾客急需"+task.minNum+"个"+items.itemName+"，当然如果能提供"+task.maxNum+"个的话就更好了");

					GUI.Label(new Rect(420*m_fScaleWidth,230*m_fScaleHeight,470*m_fScaleWidth,280*m_fScaleHeight),task.minNum+"个给予："+task.moneyMin+"z报酬");
					GUI.Label(new Rect(420*m_fScaleWidth,260*m_fScaleHeight,470*m_fScaleWidth,280*m_fScaleHeight),task.maxNum+"个给予："+task.moneyMax+"z报酬");
					
					// Class 4 items are counted in "material" from ID 1001, classes 2 and 3 in
					// "drug" from ID 2001; e.g. ID 1003 reads material index 2.
					if(items.itemClass == 4){
						stock = PlayerPrefs.GetString("material").Split('#');
						repeat = int.Parse(stock[task.itemID-1001]);
					}//endif
					if(items.itemClass == 2 || items.itemClass == 3){
						stock = PlayerPrefs.GetString("drug").Split('#');
						repeat = int.Parse(stock[task.itemID-2001]);
					}//endif
					
					GUI.Label(new Rect(420*m_fScaleWidth,300*m_fScaleHeight,470*m_fScaleWidth,280*m_fScaleHeight),"现有"+repeat+"个");
					
					}//endif
			}//endfor
			
			if(repeat>0){
				if(GUI.Button(new Rect(700*m_fScaleWidth,320*m_fScaleHeight,170*m_fScaleWidth,40*m_fScaleHeight),"交任务")){
					
					// Reloads the task, while items still holds the item loaded for this row in
					// the loop above, which the class checks read.
					request = s[selectionGridInt].Split(',');
					task.id(int.Parse(request[0]));
					
					if(items.itemClass == 4){
						stock = PlayerPrefs.GetString("material").Split('#');
						int have = int.Parse(stock[task.itemID-1001]);
						// Holding at least maxNum pays moneyMax, at least minNum pays moneyMin;
						// fewer than minNum delivers nothing.
						if(have >= task.maxNum){
							have -= task.maxNum;
							PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+task.moneyMax);
						}else if(have >= task.minNum){
							// Example: minNum 3, maxNum 5, holding 4 pays moneyMin and leaves 1.
							have -= task.minNum;
							PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+task.moneyMin);
						}//endif
						
						// Writes back the new count, then rejoins with '#' after each entry,
						// skipping the empty last element.
						stock[task.itemID-1001] = have.ToString();
						
						stockText = string.Empty;
						for(i=0;i<stock.Length-1;i++){
							stockText += stock[i]+"#";
						}//endfor
						
						PlayerPrefs.SetString("material", stockText);
						print(stockText);
					}//endif
					
					if(items.itemClass == 2 || items.itemClass == 3){
						stock = PlayerPrefs.GetString("drug").Split('#');
						int have = int.Parse(stock[task.itemID-2001]);
						
						if(have >= task.maxNum){
							have -= task.maxNum;
							PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+task.moneyMax);
						}else if(have >= task.minNum){
							have -= task.minNum;
							PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+task.moneyMin);
						}//endif
						
						stock[task.itemID-2001] = have.ToString();
						
						stockText = string.Empty;
						for(i=0;i<stock.Length-1;i++){
							stockText += stock[i]+"#";
						}//endfor
						
						PlayerPrefs.SetString("drug", stockText);
					}//endif
					
				
				}//endif
			}//endif
			
			if(selectionStrings.Length-7 > 0){
				vSliderValue = GUI.VerticalSlider (new Rect (330*m_fScaleWidth, 0*m_fScaleHeight, 15*m_fScaleWidth, 380*m_fScaleHeight), vSliderValue, sliderMin, sliderMax);
			}//endif
			
			if(selectionStrings.Length-7 > 0){
				// The grid sits at x 10 in the group, 300 wide, with the slider at x 330; rows are
				// 50 high.
				selectionGridInt = GUI.SelectionGrid (new Rect (10*m_fScaleWidth,0-vSliderValue*m_fScaleHeight,300*m_fScaleWidth,selectionStrings.Length *50*m_fScaleHeight), selectionGridInt, selectionStrings, 1);
			}else{
				selectionGridInt = GUI.SelectionGrid (new Rect (10*m_fScaleWidth,0*m_fScaleHeight,300*m_fScaleWidth,selectionStrings.Length *50*m_fScaleHeight), selectionGridInt, selectionStrings, 1);
			}//endif
			
			GUI.EndGroup();
		}//endif
		// The NPC line uses topUISkin whether or not the panel is open.
		GUI.skin = topUISkin;
		GUI.Box (new Rect (2*m_fScaleWidth,480*m_fScaleHeight,788*m_fScaleWidth,60*m_fScaleHeight), npcTalk);
		
	}//function OnGUI
	
	void Update(){     
		// Example: a 1920x1080 screen gives 2 on both axes.
		m_fScaleWidth = Mathf.Round (Screen.width) / m_fScreenWidth;     
		m_fScaleHeight = Mathf.Round (Screen.height) / m_fScreenHeight;      
		
		if(Input.GetMouseButtonDown (0))     
		{       
			mousePoint.y = Input.mousePosition.y;     
		}     
		
		if (Input.GetMouseButton (0))     
		{       
			dragMousePoint.y = Input.mousePosition.y;     
		}      

		
		// Moving the pointer up raises vSliderValue by the same pixels and scrolls the list up.
		if(dragMousePoint.y!=0 && mousePoint.y!=0){
			vSliderValue -= (mousePoint.y-dragMousePoint.y)*1f;
			mousePoint.y=dragMousePoint.y;
		}//endif
		
		if(vSliderValue <=sliderMin){
			vSliderValue=sliderMin;
		}//endif
		
		if(vSliderValue >=sliderMax){
			vSliderValue=sliderMax;
		}//endif
		
	}//function Update
	
}//class rentShop    
