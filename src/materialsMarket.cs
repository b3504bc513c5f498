/*
 * Lists the player's material stock and sells it one unit at a time at each material's fixed sell
 * price. The "material" preference holds '#'-terminated counts in which position i belongs to item
 * ID 1001+i. loadMaterial turns it into row labels, and sellMaterial decrements the selected
 * count, adds the price to "money", rewrites the preference and rebuilds the labels. A mode button
 * switches between a click-per-sale button and a held button, and Update scales the layout and
 * handles drag scrolling.
 */
using UnityEngine;

public class materialsMarket : MonoBehaviour {
	
	//缩放比例    
	float m_fScaleWidth;   
	float m_fScaleHeight;
	
	float m_fScreenWidth = 960;   
	float m_fScreenHeight = 540;
	
	public GUISkin topUIBank;
	
	string npcTalk;
	
	float vSliderValue = 0.0f;   
	/// <summary>
	/// false sells one unit per click; true uses a RepeatButton that sells on each GUI pass while
	/// held.
	/// </summary>
	bool sellMode = false;
	Vector3 mousePoint = Vector3.zero;//触控板   
	Vector3 dragMousePoint = Vector3.zero; 
	
	int selectionGridInt=-1;
	
	string[] selectionStrings;
	string[] randomTmp;
	
	float sliderMin=0;   
	float sliderMax=0;
	
	void Start(){
		npcTalk = "这里是卖材料的地方";
		
		loadMaterial();
		
		vSliderValue = 0;
		// Set after loadMaterial because it needs the row count; sales change counts, not rows, so
		// it is not recomputed.
		sliderMax = (selectionStrings.Length-7)*50;
	}
	
	void OnGUI () {
		
		GUI.skin = topUIBank;
		
		GUI.BeginGroup (new Rect (430*m_fScaleWidth,80*m_fScaleHeight,600*m_fScaleWidth,350*m_fScaleHeight));
			
			if(selectionStrings.Length-7 > 0){
				vSliderValue = GUI.VerticalSlider (new Rect (510*m_fScaleWidth, 0*m_fScaleHeight, 15*m_fScaleWidth, 350*m_fScaleHeight), vSliderValue, sliderMin, sliderMax);
			}//endif
			
			if(selectionStrings.Length-7 > 0){
				selectionGridInt = GUI.SelectionGrid (new Rect (0*m_fScaleWidth,0-vSliderValue*m_fScaleHeight,500*m_fScaleWidth,selectionStrings.Length *50*m_fScaleHeight), selectionGridInt, selectionStrings, 1);
			}else{
				selectionGridInt = GUI.SelectionGrid (new Rect (0*m_fScaleWidth,0*m_fScaleHeight,500*m_fScaleWidth,selectionStrings.Length *50*m_fScaleHeight), selectionGridInt, selectionStrings, 1);
			}//endif
			
		GUI.EndGroup();
		
		if(!sellMode){
			if(GUI.Button (new Rect (20*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,50*m_fScaleHeight), "当前模式：单个贩卖")){
				sellMode = true;
			}//endif
		}//endif
		if(sellMode){
			if(GUI.Button (new Rect (20*m_fScaleWidth,120*m_fScaleHeight,300*m_fScaleWidth,50*m_fScaleHeight), "当前模式：批量贩卖")){
				sellMode = false;
			}//endif
		}//endif
		
		GUI.Box (new Rect (2*m_fScaleWidth,480*m_fScaleHeight,788*m_fScaleWidth,60*m_fScaleHeight), npcTalk);
		
		if(!sellMode){
			if(GUI.Button (new Rect(430*m_fScaleWidth,418*m_fScaleHeight,500*m_fScaleWidth,60*m_fScaleHeight),"出售")){
				
			    sellMaterial();
				
			}//endif
		}else{
			// RepeatButton returns true on each GUI event while pressed, so the stock drains one
			// unit per event until it reaches 0 and the NPC lines take over.
			if(GUI.RepeatButton (new Rect(430*m_fScaleWidth,418*m_fScaleHeight,500*m_fScaleWidth,60*m_fScaleHeight),"批量出售")){
				sellMaterial();
			}//endif
		}//endif
		
	}
	
	void Update(){     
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

		
		// Upward pointer movement raises vSliderValue and scrolls the list up, as in the equipment
		// list.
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
	
	void loadMaterial(){
		
		string text = PlayerPrefs.GetString("material");
		string[] s = text.Split('#');
		
		selectionStrings = new string[s.Length-1];
		
		// Stops before the empty element after the trailing '#'; each label shows name, price and
		// held count.
		for(int i=0;i<(s.Length-1);i++){
			items.id(1001+i);
			selectionStrings[i] = items.itemName+" 售价:"+items.sell+"z 拥有"+s[i]+"个";
		}//endfor
		
	}//endfunction loadMaterial
	
	/// <summary>
	/// Sells one unit of the selected material; with no row selected (-1) nothing is sold.
	/// </summary>
	void sellMaterial(){
		
		string text = PlayerPrefs.GetString("material");
		string[] s = text.Split('#');
		// With no selection this loads ID 1000, but the && below stops before s[-1] is read.
		items.id(selectionGridInt+1001);
		
		if(selectionGridInt >= 0 && int.Parse(s[selectionGridInt])>0){
			// Pays the unscaled sell price; materials have no rate table.
			PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+items.sell);
			
			int num = int.Parse(s[selectionGridInt]);
			num -= 1;
			
			s[selectionGridInt] = num.ToString();
			text = string.Empty;
			// Rewrites with the trailing "#" that loadMaterial's Length-1 loop expects.
			for(int i=0;i<s.Length-1;i++){
				text += s[i]+"#";
			}//endfor
			PlayerPrefs.SetString("material", text);
			
			// Reloads labels so the row shows the new count.
			loadMaterial();
		
		}else{
			
			// Upper bound 6 is exclusive, so 1 to 5.
			int rand = Random.Range(1,6);
			if(rand == 1){
				npcTalk = "没有这个了";}
			if(rand == 2){
				npcTalk = "0个再怎么卖也不会获得钱的";}
			if(rand == 3){
				npcTalk = "卖没有的道具市场是不会给钱的";}
			if(rand == 4){
				npcTalk = "这项拥有数量已经是0个了";}
			if(rand == 5){
				npcTalk = "再怎么卖也是卖不出东西来的";}
		}//endIF
		
	}//endfunction sellMaterial
	
}//class materialsMarket    
