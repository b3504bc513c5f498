using UnityEngine;

/// <summary>
/// Moves story from 1 to 2 when story1 is set, then loads scene 25 if story is 2 and story2 is set,
/// possibly in the same Start.
/// </summary>
public class storyCheck : MonoBehaviour {
	public bool story1;     //是否需要进入选择
	public bool story2;


	void Start () {
		if(PlayerPrefs.GetInt("story")==1){
			if(story1){
				PlayerPrefs.SetInt("story",2);
			}
		}
		if(PlayerPrefs.GetInt("story")==2){
			if(story2){
				Application.LoadLevel(25);   //break场景
			}
		}
		
	}
	
	
	void Update () {
	
	}
}
