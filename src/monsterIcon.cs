using UnityEngine;

public class monsterIcon : MonoBehaviour {

	
	public static int id = 0;
	private SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
		Sprite[] sp = Resources.LoadAll<Sprite>("monster");
		// id must index the sprite array LoadAll returns from Resources/monster.
		gameObject.GetComponent<SpriteRenderer>().sprite = sp[id];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
