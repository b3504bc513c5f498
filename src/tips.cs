using UnityEngine;

/// <summary>
/// Shows a hint sprite for story stages 0 to 2 and removes itself from stage 3 on.
/// </summary>
public class tips : MonoBehaviour {
	
	public Sprite[] sprites;
	
	SpriteRenderer spriteRenderer;

	void Start () {
		// Needs a SpriteRenderer and at least three sprites for stages 0 to 2.
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
	
		if(PlayerPrefs.GetInt("story")==0){
			spriteRenderer.sprite=sprites[0];
		}
		if(PlayerPrefs.GetInt("story")==1){
			spriteRenderer.sprite=sprites[1];
		}
		if(PlayerPrefs.GetInt("story")==2){
			spriteRenderer.sprite=sprites[2];
		}
		if(PlayerPrefs.GetInt("story")>=3){
			Destroy(gameObject);
		}

	}
	
	
	void Update () {
	
	}
}
