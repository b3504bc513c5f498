using UnityEngine;

/// <summary>
/// A star that can be collected once per scene; taken ids are saved as a '#' joined list under the
/// scene name plus "_star".
/// </summary>
public class star : MonoBehaviour {
	public GUISkin topUISkin;
	
	private float m_fScreenWidth = 960.0f;
	private float m_fScreenHeight = 540.0f;
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	public static int eventIdSave=0;
	
	public int eventId;
	
	
	private bool _getStar=false;     //是否触发逻辑
	

	void Awake () {
			// Seeds the list with "0" so Split and int.Parse always see a number.
			if(!PlayerPrefs.HasKey(Application.loadedLevelName+"_star")){
				PlayerPrefs.SetString(Application.loadedLevelName+"_star","0");
			}
			// Ids number the scene's stars in Awake order; Start resets the counter for the next load.
			eventId = eventIdSave+1;
			eventIdSave = eventId;
	}
	
	
	
	void Start () {
		eventIdSave = 0;
        
		string [] ids = PlayerPrefs.GetString(Application.loadedLevelName+"_star").Split('#');
		for(int k=0;k<=ids.Length-1;k++)
		{
			Debug.Log(ids.Length);
			int id=int.Parse(ids[k]);
			if(id==eventId)
			{
				Destroy(gameObject);   //如果获得该宝物，永久不再出来
			}
		}
	}
	
	void OnGUI() {
		if(_getStar==true){
			GUI.skin=topUISkin;
			if(GUI.Button(new Rect(600*m_fScaleWidth, 300*m_fScaleHeight, 100*m_fScaleWidth, 50*m_fScaleHeight), "收集"))
			{
				// Appends this id and adds one to the total star count.
				PlayerPrefs.SetString(Application.loadedLevelName+"_star",PlayerPrefs.GetString(Application.loadedLevelName+"_star")+"#"+eventId); 
				PlayerPrefs.SetInt("star",PlayerPrefs.GetInt("star")+1); 
				
				print("场景星星记录："+PlayerPrefs.GetString(Application.loadedLevelName+"_star"));
				             //记录获得的宝物id，永久不再出来
				Destroy(gameObject);
			}
		}
	}

	void Update () {
		// 默认窗口分辨率：960×540 ==> 1
		//    x ==> Screen.width
		m_fScaleWidth = Mathf.Round (Screen.width) / m_fScreenWidth;

		m_fScaleHeight = Mathf.Round (Screen.height) / m_fScreenHeight;
	}
	
	
	
	
	
	void OnCollisionEnter2D(Collision2D coll) {
		if(coll.gameObject.tag=="Player"){
			_getStar=true;
		}
		
	}
		
	void OnCollisionExit2D(Collision2D coll) {
		if(coll.gameObject.tag=="Player"){
			_getStar=false;
		}
		
	}
	
	
}
