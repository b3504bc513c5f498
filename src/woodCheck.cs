/*
 * Keeps this object only if ID is among the '#'-separated "buyWood" entries; otherwise it is
 * destroyed at the last entry.
 */
using UnityEngine;

public class woodCheck : MonoBehaviour {

	string text;
	string[] s;
	public  int ID;

	void Start () {
		//检查材料是否需要展现
		text = PlayerPrefs .GetString("buyWood");
		s = text .Split('#');
		for(int i = 0;i <= s.Length - 1;i++){
			if(int .Parse(s[i]) == ID){
				break;
			}
			if(i == s.Length - 1){
				Destroy(gameObject);
			}
		}
	}

	void Update () {
	
	}
}
