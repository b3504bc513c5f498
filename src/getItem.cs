/*
 * Adds or removes counts in the '#'-separated item tallies that PlayerPrefs keeps under "material"
 * and "drug", then shows a floating tip. Each method reads the string, changes one slot, rebuilds
 * the string and writes it back, then uses items.id to fetch the name for the topUI message.
 */
using UnityEngine;
using UnityEngine.UI;

public class getItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
}
	
	// Update is called once per frame
	void Update () {
	
	}
	//获得物品并提示得到几个东西
	public static void Material(int ID,int getNum){
		string material=PlayerPrefs.GetString ("material");
		string[] materialSplit=material.Split('#');
		// The slot index is the ID minus 1001. For example, ID 1002 with getNum 4 on "3#5#" turns
		// slot 1 into 9.
		int newgetNum=int.Parse(materialSplit[ID-1001])+getNum;
		materialSplit[ID-1001]=newgetNum.ToString();
		material=string.Empty;
		// The stored string ends in '#', so Split leaves an empty last element. Skipping it and
		// appending '#' to each slot keeps that form, so "3#5#" becomes "3#9#".
		for(int i=0;i<materialSplit.Length-1;i++){
			material=material+materialSplit[i]+"#";
		}
		PlayerPrefs.SetString("material",material);
		items.id(ID);
		topUI.tipsTips="得到"+getNum+"个"+items.itemName;
		topUI.tipFloat=true;
	}
	public static void giveMaterial(int ID,int getNum){
		string material=PlayerPrefs.GetString ("material");
		string[] materialSplit=material.Split('#');
		// Subtracts without any floor, so a count can go below zero.
		int newgetNum=int.Parse(materialSplit[ID-1001])-getNum;
		materialSplit[ID-1001]=newgetNum.ToString();
		material=string.Empty;
		for(int i=0;i<materialSplit.Length-1;i++){
			material=material+materialSplit[i]+"#";
		}
		PlayerPrefs.SetString("material",material);
		items.id(ID);
		topUI.tipsTips="失去"+getNum+"个"+items.itemName;
		topUI.tipFloat=true;
	}
	public static void Drug(int ID,int getNum){
		string drug = PlayerPrefs.GetString ("drug");
		string[] drugSplit=drug.Split('#');
		// Drug slots are indexed by the ID minus 2001.
		int newgetNum=int.Parse(drugSplit[ID-2001])+getNum;
		drugSplit[ID-2001]=newgetNum.ToString();
		drug=string.Empty;
		for(int i=0;i<drugSplit.Length-1;i++){
			drug=drug+drugSplit[i]+"#";
		}
		PlayerPrefs.SetString("drug",drug);
		items.id(ID);
		topUI.tipsTips="得到"+getNum+"个"+items.itemName;
		topUI.tipFloat=true;
	}

}
