using UnityEngine;

/// <summary>
/// The camera's fade, on the Main Camera beside topUI and playerConfig: fadeOut darkens the whole
/// screen over about a second, fadeIn clears it again. Other scripts send both by name.
/// </summary>
public class cameraFade : MonoBehaviour {

	public Texture black;
	public float fadeTime = 1f;
	private float alpha;
	private float target;

	void fadeOut () {
		target = 1;
	}

	void fadeIn () {
		target = 0;
	}

	void Update () {
		if (alpha < target) {
			alpha = Mathf.Lerp (alpha, target, Time.deltaTime / fadeTime / (target - alpha));
		} else if (alpha > target) {
			alpha = Mathf.Lerp (alpha, target, Time.deltaTime / fadeTime / (alpha - target));
		}
	}

	void OnGUI () {
		if (alpha > 0) {
			// Drawn in front of the other screens.
			GUI.depth = -100;
			GUI.color = new Color (0, 0, 0, alpha);
			GUI.Label (new Rect (0, 0, Screen.width, Screen.height), black);
			GUI.color = new Color (1, 1, 1, 1);
		}
	}
}
