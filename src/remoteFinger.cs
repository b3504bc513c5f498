using UnityEngine;

/// <summary>
/// Removes this object as soon as the mouse button is released.
/// </summary>
public class remoteFinger : MonoBehaviour {
	

	void Start () {
	
	}
	
	
	void Update () {
	
		if(Input.GetMouseButtonUp(0)){
			Destroy(gameObject);
		}
	}
}
