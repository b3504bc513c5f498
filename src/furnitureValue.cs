using UnityEngine;

public class furnitureValue : MonoBehaviour {

	public bool bed;

	/// <summary>
	/// A bed is removed from the scene until story reaches 2.
	/// </summary>
	void Start () {
		if(bed){
			if (PlayerPrefs.GetInt ("story") < 2) {
				Destroy (gameObject);
			}
		}
	}

	/// <summary>
	/// Tapping the bed sleeps through the night (topUI sits on the Main Camera).
	/// </summary>
	void OnMouseUpAsButton () {
		if(bed){
			Camera.main.SendMessage("sleep");
		}
	}

	void Update () {
	
	}
}
