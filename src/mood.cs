using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both methods are empty, so attaching this component adds no behaviour.
/// </summary>
public class mood : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
