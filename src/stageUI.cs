using UnityEngine;

public class stageUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Puts the camera back where the save click recorded it.
		Camera.main.transform.position = playerConfig.cameraPoint;
	}
	
	void OnGUI(){
		// Shows the static key count, which other scripts update.
		GUI.Label(new Rect(30, Screen.height -20, 150, 20), "钥匙数量: "+key+"");
		if (GUI.Button(new Rect(190, Screen.height -20, 150, 20), "测试返回功能")){
			Application.LoadLevel(5);
		}
	}
	
	void Update () {
	}
	// KEY COUNT SHOW IN TEXT
	public static int key = 0;
}
