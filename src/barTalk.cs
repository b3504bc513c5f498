using UnityEngine;

/// <summary>
/// Bar keeper text chosen from the saved "story" value at scene start.
/// </summary>
public class barTalk : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Story values other than 0 and 1 leave the text unchanged.
		if(PlayerPrefs.GetInt("story")==0){
			GetComponent<GUIText>().text = "准备好就报道哦";
		}
		if(PlayerPrefs.GetInt("story")==1){
			GetComponent<GUIText>().text = "你来干什么？";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Receives replacement dialogue, e.g. sent by name through SendMessage.
	/// </summary>
	void nicoTalk(string talk){
		GetComponent<GUIText>().text = talk;
	}
}
