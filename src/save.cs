using UnityEngine;

public class save : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// On click, stores the camera position; stageUI.Start moves the camera back there.
	/// </summary>
	void OnMouseUpAsButton(){
		playerConfig.cameraPoint = Camera.main.transform.position ;
	}
}
