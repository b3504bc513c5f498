/*
 * Shows a timed splash sequence. A coroutine started in Start alternates camera fades with a logo
 * move. It then loads the first story scene if the saved "story" progress is 0, and scene N
 * otherwise. Holding H jumps to N at once.
 */
using UnityEngine;
using System.Collections;

public class logo : MonoBehaviour {
	
	public int N;
	public int S;
	public GameObject logoImage;

	// Use this for initialization
	void Start () {
		StartCoroutine(loadLogo());
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKey("h"))
			Application.LoadLevel(N);
	}
	
	IEnumerator loadLogo()
	{
		yield return new WaitForSeconds(S);
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
		logoImage.transform.position = new Vector3 (0,10,0);
		Camera.main.SendMessage("fadeIn");
		yield return new WaitForSeconds(S);
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		if(PlayerPrefs.GetInt("story") == 0)
		{
			Application.LoadLevel("story0");
		}
		else
		{
			Application.LoadLevel(N);
		}
	}
}
