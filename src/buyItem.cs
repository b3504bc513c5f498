/*
 * Draws two stacked text boxes in a group 300 pixels down; it reads no input and changes no state.
 */
using UnityEngine;

public class buyItem : MonoBehaviour {

	void Start () {

	}
	
	void OnGUI () {
		GUI.BeginGroup(new Rect(0,300,550,50));
		GUI.Box(new Rect(0,0,550,25),"10K金币购买武器测试之剑，攻击力+200");
		GUI.Box(new Rect(0,25,550,25),"5K金币购买武器测试之剑，防御力+100（注意：回家装备）");
		GUI.EndGroup ();
	}
			
	void Update () {
	}
}
