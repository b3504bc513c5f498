/*
 * When gameConfig.windows is set, requests urlOpen once at start and does not read the reply.
 */
using UnityEngine;
using System.Collections;

public class userTotal: MonoBehaviour {
	public string urlOpen = "";

	WWW www;

	IEnumerator Start () {
		if(gameConfig.windows){
			www = new WWW(urlOpen);
			yield return www;
		}
	}
	void Update () {
	}
}
