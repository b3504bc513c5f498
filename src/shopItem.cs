using UnityEngine;

/// <summary>
/// Static shop fields shared between scenes; nothing in this class assigns them.
/// </summary>
public class shopItem : MonoBehaviour {

	public static string name;
	public static int money;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
