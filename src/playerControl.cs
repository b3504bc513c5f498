using UnityEngine;

/// <summary>
/// Start and Update are empty; this behaviour does nothing.
/// </summary>
public class playerControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
