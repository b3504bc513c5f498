using UnityEngine;

public class verValue : MonoBehaviour {
	
	private float ver;
	// Use this for initialization
	void Start () {
		ver = gameConfig.ver;
		// Stored as hundredths: 123 shows as "Ver 1.23".
		ver /= 100;
		GetComponent<GUIText>().text = "Ver "+ver;
	}
}
