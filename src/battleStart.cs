/*
 * Places an encounter or material pickup on the map that starts a battle or grants an item, and
 * removes itself once its event is recorded as cleared. Awake numbers each instance from the
 * shared playerConfig.eventIdSave counter. Start compares that number with playerConfig.eventId to
 * destroy cleared events, or to fade out the one named by eventIdThen. A player collision picks a
 * monster through monsters.id, and sencesCheck then spins the camera, copies the monster's static
 * stats into battle and loads the battle scene.
 */
using UnityEngine;
using System.Collections;

public class battleStart : MonoBehaviour {
	
	public int id;
	public int id2;
	/// <summary>
	/// Compared with Random.Range(1, 10000), which yields 1 to 9999; 2500 gives roughly a
	/// one-in-four chance.
	/// </summary>
	public int id2Random;
	public int monsterLevel = 1;
	public bool autoMonsterLevel;
	private int eventId;
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	public int battleMusic = 1;
	
	private bool touchCheck;
	
	public static bool canBattle = false;
	public GUISkin topUIBank;
	
	private bool battleReady;
	private float m_fScreenWidth = 960f;
	private float m_fScreenHeight = 540f;
	
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	private void Awake(){
		if(autoMonsterLevel){
			// Random.Range with ints excludes the maximum, so for gameConfig.level 5 the result is
			// 3 to 6.
			monsterLevel = Random.Range(gameConfig.level - 2, gameConfig.level + 2);
		}
		if(monsterLevel <= 0){
			monsterLevel = Random.Range(1, 4);
		}
		// Each instance takes the next number from the shared counter; Start resets it to 0 so a
		// reloaded scene numbers from 1 again.
		eventId = playerConfig.eventIdSave + 1;
		playerConfig.eventIdSave = eventId;
	}
	
	private SpriteRenderer r;
	private SpriteRenderer r2;
	private float nextTime;
	private bool destoryAni;
	public GameObject destoryMod;
	void Start () {
		r = gameObject.GetComponent<SpriteRenderer>();
		if(destoryMod != null){
			r2 = destoryMod.GetComponent<SpriteRenderer>();
		}
		playerConfig.eventIdSave = 0;
		for(int i = 0; i <= playerConfig.eventId.Count - 1; i++){
			
			// A recorded event is removed outright, unless it is the one just finished, which
			// fades out through DestroyAnimation instead.
			if(playerConfig.eventId[i] == eventId && playerConfig.eventId[i] != playerConfig.eventIdThen){
				Destroy(gameObject);
			}
			if(playerConfig.eventId[i] == eventId && playerConfig.eventId[i] == playerConfig.eventIdThen){
				nextTime = Time.time;
				destoryAni = true;
			}
		}
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
	}
	private bool cameraRound;
	void OnGUI(){
		GUI.skin = topUIBank;
		if(battleReady){
			GUI.Box(new Rect(250f * m_fScaleWidth, 150f * m_fScaleHeight, 500f * m_fScaleWidth, 300f * m_fScaleHeight), "战斗准备");
			if( GUI.Button(new Rect(700f * m_fScaleWidth, 150 * m_fScaleHeight, 35f * m_fScaleWidth, 35f * m_fScaleHeight), "X")){
				touchCheck = false;
				battleReady = false;
			}
			GUI.Label(new Rect(400 * m_fScaleWidth, 250 * m_fScaleHeight, 250f * m_fScaleWidth, 35f * m_fScaleHeight), "Lv" + monsterLevel + "的" + monsters.monsterName);
			if( GUI.Button(new Rect(380f * m_fScaleWidth, 400 * m_fScaleHeight, 250f * m_fScaleWidth, 35f * m_fScaleHeight), "BATTLE START")){
				StartCoroutine(sencesCheck());
			}
		}
	}
	void Update () {
		// GUI rectangles are laid out for 960x540; at 1920x1080 both factors are 2, so the
		// 500-wide box draws 1000 wide.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
		if(destoryAni){
			DestroyAnimation();
		}
		if(cameraRound){
			Camera.main.orthographicSize -= 0.1f;
			Camera.main.transform.Rotate(0,0,Time.deltaTime *500);
		}
	}
	public IEnumerator sencesCheck(){
		playerConfig.eventIdSave = 0;
		musicContinue.clone.GetComponent<AudioSource>().Pause();
		DontDestroyOnLoad(musicContinue.clone);
		GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("sound/battleStart"));
		cameraRound = true;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1.0f);
		playerConfig.cameraPoint = Camera.main.transform.position;
		battleReady = false;
		cameraRound = false;
		// Spends stamina and saves it; the stats copied below are those set by the last
		// monsters.id call.
		gameConfig.Vit--;
		PlayerPrefs.SetInt("Vit", gameConfig.Vit);
		battle.monsterStr = monsters.str;
		battle.monsterDef = monsters.def;
		battle.monsterExp = monsters.exp;
		battle.monsterLevel = monsterLevel;
		battle.dropID1 = monsters.dropID1;
		battle.dropID2 = monsters.dropID2;
		battle.dropID3 = monsters.dropID3;
		battle.monsterName = monsters.monsterName;
		battle.monsterHP = monsters.hp;
		
		battle.eventId = eventId;
		battle.music = battleMusic;
		Application.LoadLevel("battle");
	}
	
	private void DestroyAnimation(){
		CharacterMove.moveCheck = false;
		// Lerp clamps its factor, so alpha falls from 1 to exactly 0 about 0.67 seconds after
		// nextTime, which lets the equality test below fire.
		float alpha = Mathf.Lerp(1f,0f,(Time.time - nextTime) * 1.5f);
		r.color = new Color(1,1,1,alpha);
		if(destoryMod != null){
			r2.color = new Color(1,1,1,alpha);
		}
		if(alpha == 0){
			Destroy(gameObject);
			if(destoryMod != null){
				Destroy(destoryMod);
			}
			playerConfig.eventIdThen = -1;
			destoryAni = false;
			CharacterMove.moveCheck = true;
		}
	}
	void OnCollisionEnter2D (Collision2D coll) {
		if(coll.gameObject.tag == "Player" && !mat && CharacterMove.moveCheck){
			if(gameConfig.Vit <= 0){
				touchCheck = false;
				topUI.tipsName = "体力不足";
				topUI.tipsTips = "体力为0不能再战斗了，不打算回去睡一觉吗";
				
				topUI.tipBoxThen = true;
			}else{
				int random = Random.Range(1, 10000);
				if(random < id2Random){
					monsters.id(id);
					monsterIcon.id = id;
				}else{
					monsters.id(id2);
					monsterIcon.id = id2;
				}
				StartCoroutine(sencesCheck());
			}
		}
	}
	private void OnCollisionStay2D (Collision2D coll) {
		if(mat && characterGetMat){
			// Recording the eventId makes Start destroy this object on later loads; clearing
			// characterGetMat limits it to one pickup per grant.
			playerConfig.eventId.Add(eventId);
			int random = Random.Range(1, 10000);
			if(random < id2Random){
				getItem.Material(id2, monsterLevel);
			}else{
				getItem.Material(id, monsterLevel);
			}
			DestroyAnimation();
			characterGetMat = false;
		}
	}
	public bool mat;
	public static bool characterGetMat;
}
