/*
 * Chooses a background clip from the loaded scene's name when the scene starts. It spawns one copy
 * of the music object through the static clone, and the static musicPlayed flag keeps later scenes
 * from spawning another. gameConfig.musicClose silences the clone and the main camera's
 * AudioSource. Other code raises valueChange to make Update rebuild the clone with the current
 * mute setting.
 */
using UnityEngine;

public class musicContinue : MonoBehaviour {
    public GameObject musicObject;
    /// <summary>
    /// Static, so the spawned music copy can outlive this component and be found again from later
    /// scenes.
    /// </summary>
    public static GameObject clone;
    public AudioClip[]  music;
    /// <summary>
    /// Set once the first copy is spawned and never cleared here, so only the first Start to run
    /// spawns a copy.
    /// </summary>
    static public bool musicPlayed=false;
    /// <summary>
    /// A one-shot request that Update handles and then clears.
    /// </summary>
    public static bool valueChange;
	// Use this for initialization
	void Start () {
		// These settings go on the template object, so they only reach copies instantiated after
		// this point.
		musicObject.GetComponent<AudioSource> ().volume = 0.9f;
		if (Application.loadedLevelName == "worldmap") {
			musicObject.GetComponent<AudioSource> ().clip = music [1];
				} else if (Application.loadedLevelName == "battle") {
			musicObject.GetComponent<AudioSource> ().clip = music [2];
				} else if (Application.loadedLevelName == "forest") {
			musicObject.GetComponent<AudioSource> ().clip = music [3];
				} else if (Application.loadedLevelName == "forest_stage1") {
			musicObject.GetComponent<AudioSource> ().clip = music [3];
				} else if (Application.loadedLevelName == "landy") {
			musicObject.GetComponent<AudioSource> ().clip = music [4];
				} else if (Application.loadedLevelName == "stagedemo" || Application.loadedLevelName == "stage1"
			|| Application.loadedLevelName == "forest_2" || Application.loadedLevelName == "forest_3"
			|| Application.loadedLevelName == "forestDeep" || Application.loadedLevelName == "forestRd1"
			|| Application.loadedLevelName == "forestRd2" || Application.loadedLevelName == "forestRd3"
			|| Application.loadedLevelName == "greenForest" || Application.loadedLevelName == "greenForestStageList"
			|| Application.loadedLevelName == "panguCave"
				|| Application.loadedLevelName == "panguCave"
			|| Application.loadedLevelName == "Mountains_of_Doom_start"
			|| Application.loadedLevelName == "Mountains_of_Doom_left"
			        
			        ) {
			musicObject.GetComponent<AudioSource> ().clip = music [3];
				
		} else if (Application.loadedLevelName == "story1" && PlayerPrefs.GetInt ("story") == -1) {
						musicObject.GetComponent<AudioSource> ().volume = 0;
				} else if (Application.loadedLevelName == "story1" && PlayerPrefs.GetInt ("story") == -2) {
						musicObject.GetComponent<AudioSource> ().clip = music [0];
				} else if (Application.loadedLevelName == "story1" && PlayerPrefs.GetInt ("story") == 13) {
						musicObject.GetComponent<AudioSource> ().clip = music [3];
				} else {
						musicObject.GetComponent<AudioSource> ().clip = music [0];
				}

	
		// On later scenes this is skipped, so the running copy keeps the clip it was made with.
		if (!musicPlayed) {
						clone = Instantiate (musicObject, transform.position, transform.rotation) as GameObject;
						musicPlayed = true;
				}
		// When music is off, the old copy is swapped for a muted new one, and the camera source is
		// muted too.
		if (gameConfig.musicClose) {
			Destroy (clone);
			clone = Instantiate (musicObject, transform.position, transform.rotation) as GameObject;
			clone.GetComponent<AudioSource> ().volume = 0;
			Camera.main.GetComponent<AudioSource> ().volume=0;
		} 
				
	}



	// Update is called once per frame
	void Update () {
		// Both branches destroy and respawn the clone, so the new copy takes the template's
		// current clip, with volume 0 or 0.9.
		if (valueChange) {
			if(gameConfig.musicClose){
				Destroy(clone);
				clone = Instantiate (musicObject, transform.position, transform.rotation) as GameObject;
				clone.GetComponent<AudioSource> ().volume = 0;
				Camera.main.GetComponent<AudioSource> ().volume=0;
			}
			if(!gameConfig.musicClose){
				Destroy(clone);
				clone = Instantiate (musicObject, transform.position, transform.rotation) as GameObject;
				clone.GetComponent<AudioSource> ().volume = 0.9f;
				Camera.main.GetComponent<AudioSource> ().volume=0.9f;
			}
			valueChange=false;
		}
	}	
}
