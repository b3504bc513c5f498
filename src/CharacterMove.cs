/*
 * Moves the player's Rigidbody2D from the arrow keys or from a touch stick pressed on the left
 * half of the screen, and offers a pickup button while touching a material object. Each Update
 * rescales the GUI, reads keys unless a drag is held, moves the body by speedRigi, then lets the
 * touch stick set speedRigi for the next frame. The static canMove, moveCheck and
 * characterPosition are shared with other classes. The start position comes from the PlayerPrefs
 * keys that sencesCollCheck writes before a scene change.
 */
using UnityEngine;

public class CharacterMove : MonoBehaviour {
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	
	private float speed = 4f;
	/// <summary>
	/// Cleared here while a tip box is open and by sencesCollCheck at a scene exit; this class
	/// never sets it back to true.
	/// </summary>
	public static bool canMove = true;
	
	bool getMouse;
	
	Vector2 speedRigi = Vector2.zero;
	
	public static Vector2 characterPosition;
	
	public static bool moveCheck;
	
	private float m_fScreenWidth = 960f;
	private float m_fScreenHeight = 540f;
	
	/// <summary>
	/// Where the current press began, the stick centre; dragMousePoint is the finger, pulled back
	/// to within 50 pixels of it.
	/// </summary>
	Vector3 mousePoint = Vector3.zero;
	Vector3 dragMousePoint = Vector3.zero;
	
	bool getMaterial;
	
	bool _getItem;
	
	bool _getItemBtn;
	
	bool swamp;
	
	public GUISkin topUISkin;
	
	void OnGUI(){
		if(canMove){
			if(mousePoint.x < Screen.width /2){
				if(getMouse){
					// Input y counts from the bottom and GUI y from the top, hence the flip: a
					// press at y 100 on a 540-high screen is drawn at 440 minus half the size.
					GUI.Label(new Rect(mousePoint.x - 75 * m_fScaleWidth, Screen.height - mousePoint.y - 75 * m_fScaleHeight, 150 * m_fScaleWidth, 150 * m_fScaleHeight), new GUIContent(Resources.Load("gui/round") as Texture2D));
				}
			 	if(Input.GetMouseButton(0)){
			  		GUI.Label(new Rect(dragMousePoint.x - 40 * m_fScaleWidth, Screen.height - dragMousePoint.y - 40 * m_fScaleHeight, 80 * m_fScaleWidth, 80 * m_fScaleHeight), new GUIContent(Resources.Load("gui/round") as Texture2D));
			 	}
			}
		}
		if(_getItem){
			GUI.skin = topUISkin;
			if(GUI.Button(new Rect(600 * m_fScaleWidth, 300 * m_fScaleHeight, 100 * m_fScaleWidth, 50 * m_fScaleHeight), "拾取")){
				topUI.tipY = 0;
				// A pickup costs one point of Vit, written straight to PlayerPrefs; with none left
				// a floating tip shows instead, and either way the button goes away.
				if(gameConfig.Vit > 0){
					PlayerPrefs.SetInt("Vit", gameConfig.Vit - 1);
					battleStart.characterGetMat = true;
				}
				else {
					topUI.tipsTips = "没有体力了";
					topUI.tipFloat = true;
				}
				_getItem = false;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		// Missing keys read as 0, so a fresh save starts at the origin.
		this.gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat("playerPosX"),PlayerPrefs.GetFloat("playerPosY"),0);		
	}
	
	// Update is called once per frame
	void Update () {
		
		m_fScaleWidth = Mathf.Round( Screen.width ) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round( Screen.height ) / m_fScreenHeight;
		
		
		// Keys count only while no touch drag is held, and only one direction at a time, in the
		// order up, down, left, right. A z press with no arrow held leaves moveCheck and speedRigi
		// as they were.
		if(!getMouse){
		//KEY CONTROL
		if(Input.GetKey("up")){
			moveCheck = true;
			speedRigi = new Vector2(0,speed);
		}
		else if (Input.GetKey("down")){
			moveCheck = true;
			speedRigi = new Vector2(0,-speed);
		}
		else if (Input.GetKey("left")){
			moveCheck = true;
			speedRigi = new Vector2(-speed,0);
		}
		else if (Input.GetKey("right")){
			moveCheck = true;
			speedRigi = new Vector2(speed,0);
		}
		else if(Input.GetKeyDown("z")){
			getMaterial = true;
		}
		else {
			moveCheck = false;
			speedRigi = Vector2.zero;
		}
		}
		

			// Step per frame is speed * fixedDeltaTime, e.g. 4 * 0.02 = 0.08 units; none while canMove is false.
			if(canMove) GetComponent<Rigidbody2D>().MovePosition(GetComponent<Rigidbody2D>().position + speedRigi * Time.fixedDeltaTime);
		
		characterPosition = new Vector2(GetComponent<Rigidbody2D>().position.x,GetComponent<Rigidbody2D>().position.y);

		//MOBILE CONTROL
		
		if(topUI.tipBox ||topUI.tipBoxThen ||topUI.tipBoxTorF)
		{
			canMove = false;	
			// The touch stick is let go, as a release would, so it does not drive the hero on afterwards.
			getMouse = false;
			dragMousePoint = mousePoint;
		}
		
		// The move step has already run this frame, so velocity set below is used by the next
		// frame's MovePosition.
		if(canMove){
		if(Input.GetMouseButtonDown(0)){
			
			moveCheck = true;
				
			getMouse = true;
			mousePoint = Input.mousePosition;
			
		}
		if(Input.GetMouseButton(0)){
			dragMousePoint = Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0)){
			moveCheck = false;
			
			getMouse=false;
			dragMousePoint = mousePoint;
		}
		if(mousePoint.x < Screen.width /2){
			// Offset over 80 pixels, clamped to [-1,1]; a 40-pixel drag to the right gives 0.5, a
			// speed of 2.
			float XvelocityFactor = (dragMousePoint.x - mousePoint.x) / 80;
			if(XvelocityFactor > 1){
				XvelocityFactor = 1;
			}
			if(XvelocityFactor < -1){
				XvelocityFactor = -1;
			}
			
			float YvelocityFactor = (dragMousePoint.y - mousePoint.y) / 80;
			if(YvelocityFactor > 1){
				YvelocityFactor = 1;
			}
			if(YvelocityFactor < -1){
				YvelocityFactor = -1;
			}
				
			// A 6-pixel dead zone. A sideways drag moves purely horizontally while its vertical
			// offset is under 12 and diagonally once that passes 24. Between 12 and 24 no branch
			// assigns, so speedRigi keeps its last value.
			int detect = 6;
			int DetectAngle1 = 12;
			int DetectAngle2 = 24;
			
			if(dragMousePoint.x < mousePoint.x && mousePoint.x - dragMousePoint.x> detect){
				if(dragMousePoint.y - mousePoint.y < DetectAngle1 && mousePoint.y - dragMousePoint.y < DetectAngle1){
					speedRigi = new Vector2(speed * XvelocityFactor , 0);
				}
				if(dragMousePoint.y - mousePoint.y > DetectAngle2){
					speedRigi = new Vector2(speed * XvelocityFactor , speed * YvelocityFactor);
				}
				if(mousePoint.y - dragMousePoint.y > DetectAngle2){
					speedRigi = new Vector2(speed * XvelocityFactor , speed * YvelocityFactor);
				}
			}
			else if(dragMousePoint.x > mousePoint.x && dragMousePoint.x - mousePoint.x> detect){
				if(mousePoint.y - dragMousePoint.y  < DetectAngle1 && dragMousePoint.y - mousePoint.y < DetectAngle1 ){
					speedRigi = new Vector2(speed * XvelocityFactor , 0);
				}
				if(mousePoint.y - dragMousePoint.y > DetectAngle2){
					speedRigi = new Vector2(speed * XvelocityFactor , speed * YvelocityFactor);
				}
				if(dragMousePoint.y - mousePoint.y > DetectAngle2){
					speedRigi = new Vector2(speed * XvelocityFactor , speed * YvelocityFactor);
				}
			}
			else if(dragMousePoint.y > mousePoint.y && dragMousePoint.y - mousePoint.y> detect){
				speedRigi = new Vector2(0 , speed * YvelocityFactor);
			}
			else if(dragMousePoint.y < mousePoint.y && mousePoint.y - dragMousePoint.y> detect){
				speedRigi = new Vector2(0 , speed * YvelocityFactor);
			}
			else {
				speedRigi = new Vector2(0,0);
			}
			
		}
			
				
		}
		
		//RIMIT OF CHARACTER
		Vector3 dirVector = dragMousePoint - mousePoint ;
		// Pulls the drag point back onto a 50-pixel circle in the same direction: an offset of
		// (60,80), length 100, becomes (30,40).
		if(dirVector.magnitude > 50.0f){
			Vector3 normVector = dirVector;
			normVector.Normalize();
			dragMousePoint =  new Vector3((50 * normVector + mousePoint).x,(50* normVector+mousePoint).y,0);
		}
	
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		// The tip box raised here makes the next Update clear canMove.
		if(coll.gameObject.tag == "no_road"){
			topUI.tipsName = "不要往前走了";
			topUI.tipsTips = "那边不是现在要去的地方，先还是不要乱跑吧";
			topUI.tipBoxThen = true;
		}
		if(coll.gameObject.tag =="material"){
			_getItem = true;
		}
	}
	
	void OnCollisionExit2D(Collision2D coll){
		if(coll.gameObject.tag == "material"){
			_getItem = false;
		}
	}
	
	/// <summary>
	/// Set on every frame spent inside a swamp trigger and cleared on leaving it.
	/// </summary>
	void OnTriggerStay2D(Collider2D coll){
		if(coll.gameObject.tag == "swamp"){
			swamp = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D coll){
		if(coll.gameObject.tag == "swamp"){
			swamp = false;
		}
	}
}
