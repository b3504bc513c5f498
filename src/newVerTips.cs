/*
 * Downloads the text at url, shows it in this object's GUIText, and offers a back button that
 * fades out and loads scene N.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class newVerTips: MonoBehaviour {
    private bool changeSecne;
	public int N;
	public string url=string.Empty;
	void OnGUI(){
		// OnGUI only sets a flag. Update then starts the fade coroutine, one time per press.
		if(GUI.Button(new Rect(Screen.width/2-50,Screen.height-40,100,30),"返回")){
			changeSecne=true;
		}
	}
	
	IEnumerator  Start(){
		WWW www=new WWW (url);
		yield return www;
		GetComponent<GUIText>().text=www.text;
	}
	
	void Update () {
        if (changeSecne)
        {
            changeSecne = false;
            StartCoroutine(changeSence());
        }
    }
    IEnumerator changeSence()
    {
        // The two-second wait lets the camera's fadeOut play before the scene load.
        Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(2);
        Application.LoadLevel(N);
    }
}
