/*
 * Runs one turn-based fight between the player and a monster. Start scales the monster's static
 * base stats, picks the music and starts battleStart; after that, Update moves a turn state held
 * in playerAtt forward one step every shakeSpeed seconds. OnGUI draws the HP bars and the action
 * menus, and it passes the player's choices back by setting playerAtt, plusStr and the mode flags.
 * Animations are requested from components on the same GameObject through SendMessage. When the
 * fight is won, lost or fled, battleOver returns to the scene named in sences.
 */
using UnityEngine;
using System.Collections;

public class battle : MonoBehaviour {
public float shakeSpeed = .2f;
public GUISkin batUISkin;
public GUISkin damageUISkin;
public static int music = 1;
private float nextTime;
private bool autoBattle;
private bool choseCheck;
private bool drugMode;
private bool skillMode;
/// <summary>
/// Turn state read by Update: 1 means the player hits, -1 ends the player's hit, 2 means the
/// monster hits, 0 ends the monster's hit and hands back control, and 3 means the battle is over.
/// No branch matches 3 or the initial -5, so the fight stays idle until battleStart sets 0.
/// </summary>
private int playerAtt = -5;
/// <summary>
/// Tells OnGUI where to draw the damage number: 1 over the monster, 2 over the player.
/// </summary>
private int damegeValue;
/// <summary>
/// Result shown by OnGUI: 1 win, 2 loss, 3 fighting, 4 fleeing.
/// </summary>
private int record;
public static string sences;
public AudioClip[] battleMusic;
/// <summary>
/// Defense added by skills. It accumulates with += and is read only by the monster's damage
/// formula, so it lasts for the rest of the battle.
/// </summary>
private float staticPlusDef;
private float plusStr;
/// <summary>
/// Multiplier for the player's next hit. Update resets it to 1 after every hit, and OnGUI shows it
/// only while it is above 1.
/// </summary>
private float streng = 1;
private float next;
private bool mCheck;
private float saveHp;
private float monsterSaveHp;
private bool nextCheck = true;
	
public float playerHP;
public float playerStr;
public float playerDef;
public float monsterHpMax;
public float playerHpMax;
public float damage ;
private int times;
private int item;
private int monsterMoney;


//战斗怪物属性

private float m_fScreenWidth = 960.0f;
		
private float m_fScreenHeight = 540.0f;
/// <summary>
/// These arrive as base values. Start overwrites monsterStr, monsterHP, monsterDef and monsterExp
/// in place with level-scaled values.
/// </summary>
public static float monsterStr;
public static float monsterDef;
public static float monsterHP;
public static float monsterExp;
public static int monsterLevel;
public static int eventId;
public static int monsterID;
public static int dropID1;
public static int dropID2;
public static int dropID3;
public static string monsterName;
private int n;
private int itemNum;
private float m_fScaleWidth;
private float m_fScaleHeight;
void OnGUI()
{ //血量条
	// Every rect is laid out on a 960x540 reference and multiplied by the scale factors that
	// Update computes from the real screen size.
	GUI.Box(new Rect(480.0f *m_fScaleWidth ,90.0f *m_fScaleHeight ,480.0f *m_fScaleWidth ,30.0f *m_fScaleHeight ), "");
	GUI.Box(new Rect(0.0f *m_fScaleWidth ,90.0f *m_fScaleHeight ,475.0f *m_fScaleWidth ,30.0f *m_fScaleHeight ), "");
	GUI.skin = batUISkin;
	GUI.skin.label.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.button.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.box.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.Box(new Rect(480.0f *m_fScaleWidth ,90.0f *m_fScaleHeight ,480.0f *(monsterHP / monsterHpMax )* m_fScaleWidth ,30.0f *m_fScaleHeight  ), "");
	// The player bar's right edge stays at 475, so the bar empties from the left: at half HP, x =
	// 475 - 237.5 = 237.5 and width = 237.5.
	GUI.Box(new Rect(475.0f *m_fScaleWidth -475.0f *(playerHP / playerHpMax )* m_fScaleWidth ,90.0f *m_fScaleHeight ,475.0f *(playerHP / playerHpMax )* m_fScaleWidth ,30.0f *m_fScaleHeight  ), "");
	GUI.Label(new Rect(480.0f *m_fScaleWidth ,90.0f *m_fScaleHeight ,480.0f *m_fScaleWidth ,30.0f *m_fScaleHeight ), "Lv:" +monsterLevel + " " + monsterName + " HP:" + monsterHP + "/" + monsterHpMax);
	GUI.Label(new Rect(0.0f *m_fScaleWidth ,90.0f *m_fScaleHeight ,475.0f *m_fScaleWidth ,30.0f *m_fScaleHeight ), "Lv:" + gameConfig.level + "亚布力 HP:" + playerHP + "/" + playerHpMax );

//伤害数字
	GUI.skin = damageUISkin;
	GUI.skin.label.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.button.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.box.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	 if(damegeValue == 1) {
	GUI.Label(new Rect (520.0f *m_fScaleWidth,120.0f *m_fScaleHeight ,100.0f *m_fScaleHeight ,80.0f *m_fScaleHeight ), "-" + damage );
	} else if(damegeValue == 2) {
	GUI.Label(new Rect (20.0f *m_fScaleWidth,120.0f *m_fScaleHeight ,100.0f *m_fScaleHeight ,80.0f *m_fScaleHeight ), "-" + damage );
	}
	
	//胜利时
	if(record == 1) {
	GUI.skin.label.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.button.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.box.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.Box (new Rect (250.0f *m_fScaleWidth,280.0f *m_fScaleHeight ,500.0f *m_fScaleHeight ,50.0f *m_fScaleHeight ), "战斗胜利，获得经验："+ monsterExp);
	if(n > 0) {
	   GUI.Box (new Rect (250.0f *m_fScaleWidth,330.0f *m_fScaleHeight ,500.0f *m_fScaleHeight ,50.0f *m_fScaleHeight ), "得到" + items.itemName + itemNum + "个");
	}
	}
	
	//失败
	if(record == 2) {
	GUI.Box (new Rect(Screen.width/2-200,Screen.height/2-50,550,100), "战斗失败，损失经验:"+ 10 * gameConfig.level);
	}
	//逃跑时
	if(record == 4) {
	GUI.Box (new Rect(Screen.width/2-200,Screen.height/2-50,550,100), "逃走中...");
	}
	//游戏UI
	if (autoBattle == false && choseCheck == true){
	GUI.skin = batUISkin;
	GUI.skin.label.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.button.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.box.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	// Each plain attack clears any skill bonus and earns 1 CP, clamped to 10 (10 becomes 11, then
	// back to 10).
	if (GUI.Button(new Rect(850.0f *m_fScaleWidth ,430.0f *m_fScaleHeight ,100.0f *m_fScaleWidth ,100.0f *m_fScaleHeight ),"攻击")){
	plusStr = 0;	
	PlayerPrefs.SetInt("cp", PlayerPrefs.GetInt("cp") + 1);
	if(PlayerPrefs.GetInt("cp")>10){
	PlayerPrefs.SetInt("cp", 10);
	}
	playerAtt = 1;
	
	}

	if (GUI.Button(new Rect(850.0f *m_fScaleWidth ,300.0f *m_fScaleHeight ,100.0f *m_fScaleWidth ,100.0f *m_fScaleHeight ),"技能")){
	choseCheck = false;
	skillMode = true;
	}
	
	if (GUI.Button(new Rect(450.0f *m_fScaleWidth ,430.0f *m_fScaleHeight ,100.0f *m_fScaleWidth ,100.0f *m_fScaleHeight ),"逃走")){
	// Fleeing only waits and leaves the scene. No exp is lost, and the menu closes.
	record = 4;
	choseCheck = false;
	StartCoroutine(battleOver());
	}
	
	if (GUI.Button(new Rect(10.0f *m_fScaleWidth ,430.0f *m_fScaleHeight ,100.0f *m_fScaleWidth ,100.0f *m_fScaleHeight ),"喝药")){
	choseCheck = false;
	drugMode = true;
	}
	//体力
	GUI.Label(new Rect(400.0f *m_fScaleWidth ,350.0f *m_fScaleHeight ,200.0f *m_fScaleWidth ,50.0f *m_fScaleHeight ), "CP:" + PlayerPrefs.GetInt("cp") + "/10");
	
//伤害倍数
	if(streng > 1) {
	GUI.skin = damageUISkin;
	GUI.skin.label.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.button.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.skin.box.fontSize = (int)Mathf.Round(30.0f * m_fScaleWidth) ;
	GUI.Label(new Rect(350.0f *m_fScaleWidth ,100.0f *m_fScaleHeight ,300.0f *m_fScaleWidth ,50.0f *m_fScaleHeight ), "攻击提升" + streng + "倍伤害");
	}
	}
	//自动战
	if (autoBattle == true){
	if(GUI.Button(new Rect(Screen.width /2-50 ,Screen.height -40,100,30),"取消自动")){
	autoBattle = false;
	}
	}
	//药品界面
	if (drugMode == true){
	GUI.skin = batUISkin;
	GUI.color = new Color(1,1,1,.8f);
	GUI.Box(new Rect(200.0f *m_fScaleWidth ,100.0f *m_fScaleHeight ,600.0f *m_fScaleWidth ,400.0f *m_fScaleHeight ), "");
	GUI.Label(new Rect(200.0f *m_fScaleWidth ,100.0f *m_fScaleHeight ,600.0f *m_fScaleWidth ,50.0f *m_fScaleHeight ), "选择药品");
	if (GUI.Button(new Rect(730.0f *m_fScaleWidth ,110.0f *m_fScaleHeight ,60.0f *m_fScaleWidth ,60.0f *m_fScaleHeight ),"X")){
	drugMode = false;
	choseCheck = true;
	}
	string drug = PlayerPrefs.GetString("drug");
	// The stored list is counts joined with a trailing '#', so Split leaves an empty last entry,
	// which the loops skip with Length - 1. Entry i belongs to item id 2001 + i.
	string[] drugGet = drug.Split("#"[0]);
	     for(int i = 0; i < drugGet.Length - 1 ; i++){
		 items.id(2001 + i) ;
	     if(items.itemClass == 2){
		 // The count check runs after GUI.Button, so an empty drug still draws a button, but
		 // clicking it does nothing.
		 if (GUI.Button(new Rect(330.0f *m_fScaleWidth ,(150+i*65) *m_fScaleHeight ,300.0f *m_fScaleWidth ,60.0f *m_fScaleHeight ),items.itemName + "" + drugGet[i] + "瓶") && int.Parse(drugGet[i]) > 0){
		  // Raising the flag lets _dmg save the healed HP next frame instead of quitting over the
		  // change.
		  playerConfig.dmg = true;
	      int count = int.Parse(drugGet[i]) - 1;
	      drugGet[i] = count.ToString();
		  drug = "";
		  // Reusing i for the rebuild leaves it at the last index, so the outer loop ends once a
		  // drug is used. items still holds this drug's data for the heal below.
		  i = 0;
	      for(;i < drugGet.Length - 1;i++) {
	      drug = drug + drugGet[i]  + "#";
	      }
          PlayerPrefs.SetString("drug", drug);
		  playerHP = playerHP + items.effect;
	      if(playerHP > playerHpMax) {
	      playerHP = playerHpMax;
	      }
		  drugMode = false;
		  // Drinking uses up the turn: state 2 goes straight to the monster's attack.
		  playerAtt = 2;
		  }
		  }
		  }

	}
//技能界面
	if (skillMode == true){
	GUI.skin = batUISkin;
	GUI.color = new Color(1,1,1,.8f);
	GUI.Box(new Rect(200.0f *m_fScaleWidth ,100.0f *m_fScaleHeight ,600.0f *m_fScaleWidth ,400.0f *m_fScaleHeight ), "");
	GUI.Label(new Rect(200.0f *m_fScaleWidth ,100.0f *m_fScaleHeight ,600.0f *m_fScaleWidth ,50.0f *m_fScaleHeight ), "选择技能");
	if (GUI.Button(new Rect(730.0f *m_fScaleWidth ,110.0f *m_fScaleHeight ,60.0f *m_fScaleWidth ,60.0f *m_fScaleHeight ),"X")){
	skillMode = false;
	choseCheck = true;
	}
	GUI.skin.button.fontSize = (int)Mathf.Round(20.0f * m_fScaleWidth) ;

	GUI.Label(new Rect(280.0f *m_fScaleWidth ,130.0f *m_fScaleHeight ,450.0f *m_fScaleWidth ,60.0f *m_fScaleHeight ), "CP:" + PlayerPrefs.GetInt("cp") + "/10");
	for (var i = 1; i <= 3; i++){
	   skill.id(i);
	   // A skill appears once the level reaches skill.studyLevel. With too little CP, its button
	   // is drawn but does nothing.
	   if(gameConfig.level >= skill.studyLevel){
	   if(PlayerPrefs.GetInt("cp")>=skill.cp){ 
	  if (GUI.Button(new Rect(280.0f *m_fScaleWidth ,(150+i*65) *m_fScaleHeight ,450.0f *m_fScaleWidth ,60.0f *m_fScaleHeight ),skill.name + "(" + "CP: " + skill.cp + "):" + skill.des)){
	                      skill.id(i);
						  plusStr = skill.plusStr;
						  staticPlusDef += skill.staticPlusDef;
						  PlayerPrefs.SetInt("cp", PlayerPrefs.GetInt("cp") - skill.cp);
						  skillMode = false;
						 //播放技能动画
						 if(i == 1 || i == 3){
						 playerAtt = 1;
						 }
						 // Skill 2 skips the player's hit and only adds defense before the monster
						 // attacks. Skills 1 and 3 attack with plusStr added.
						 if(i == 2){
						 playerAtt = 2;
						 }
						  }
						  } else {
	  if (GUI.Button(new Rect(280.0f *m_fScaleWidth ,(150+i*65) *m_fScaleHeight ,450.0f *m_fScaleWidth ,60.0f *m_fScaleHeight ),skill.name + "(" + "CP: " + skill.cp + "):CP不足，无法使用")){
	      }
		 }
		 }
		  
		  }
		
	}
	}
	
void Start () {
sences = PlayerPrefs.GetString("sences");
PlayerPrefs.SetFloat("saveHp" , playerConfig.playerHp);
// This must use the same formula as the scaled monsterHP below and run before monsterHP is
// rewritten, so the first _dmg check matches. Changing one formula without the other makes _dmg
// quit. Example: level 1 with base HP 10 gives 11^1.6 - 10^1.4 - 11 ≈ 46.4 - 25.1 - 11, rounded to
// 10.
PlayerPrefs.SetFloat("saveMonsterHp" , Mathf.Round(Mathf.Pow(monsterLevel + monsterHP , 1.6f) - Mathf.Pow(monsterHP , 1.4f) - 11));
// music 1 to 5 selects battleMusic[music - 1]. Any other value keeps the current clip, which is
// still played.
if(music == 1) {
Camera.main.GetComponent<AudioSource>().clip = battleMusic[0];
}
if(music == 2) {
Camera.main.GetComponent<AudioSource>().clip = battleMusic[1];
}
if(music == 3) {
Camera.main.GetComponent<AudioSource>().clip = battleMusic[2];
}
if(music == 4) {
Camera.main.GetComponent<AudioSource>().clip = battleMusic[3];
}
if(music == 5) {
Camera.main.GetComponent<AudioSource>().clip = battleMusic[4];
}
Camera.main.GetComponent<AudioSource>().Play();
times = 0;
monsterStr = Mathf.Pow(monsterLevel + monsterStr , 1.5f) - Mathf.Pow(monsterStr , 1.4f);
monsterHP = Mathf.Round(Mathf.Pow(monsterLevel + monsterHP , 1.6f) - Mathf.Pow(monsterHP , 1.4f) - 11);
monsterDef = Mathf.Pow(monsterLevel + monsterDef , 1.6f) - Mathf.Pow(monsterDef , 1.2f) - 20;
playerStr = playerConfig.playerStr;
playerDef = playerConfig.playerDef;
playerHP = playerConfig.playerHp;
// Exp grows 20% for each level the monster is above the player: a level 3 monster against a level
// 1 player with base 10 gives (2/5 + 1) * 10 = 14. A monster ten levels below gives -10, which is
// raised to 1.
monsterExp = Mathf.Round((((monsterLevel - gameConfig.level) / 5f + 1) * monsterExp));
if(monsterExp <= 0) {
      monsterExp = 1;
	  }
monsterHpMax = monsterHP;
playerHpMax = playerHP;
StartCoroutine(battleStart()) ;
}

void Update () {
//防止外挂
_dmg();
if(mCheck == true) {
if(nextCheck == true) {
next = Time.time;
nextCheck = false;
}
// Fades the music from 0.9 to 0 over about 0.77 s (1/1.3), starting when battleOver sets mCheck.
// nextCheck makes sure the start time is captured only once.
Camera.main.GetComponent<AudioSource>().volume = Mathf.Lerp(.9f,0,(Time.time - next) * 1.3f);
}
// For example, a 1920x1080 screen gives scale factors of 2 and 2.
m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
//回合制
if (Time.time > nextTime){
nextTime = Time.time + shakeSpeed;
//战斗动作
//玩家攻击
	if(playerAtt == 1){
	playerConfig.dmg = true;
	choseCheck = false;
	// SendMessage calls methods of this name on components of the same GameObject, such as
	// battleAction, so the names must match.
	SendMessage("playerHitMonster");
	times = times + 1;
	// With strength 10, monster defense 10, level 1, streng 1 and a roll of 1.0: 800^0.85 ≈ 293.6,
	// and 293.6 / 100^2 * 180 ≈ 5.3, rounded to 5. A result of 0 or less becomes 1.
	damage = Mathf.Round(Mathf.Pow((playerStr + plusStr) * 80 , 0.85f) / Mathf.Pow(monsterDef + 90 , 2) * 180 * Mathf.Pow(gameConfig.level , 0.2f) * streng * (Random.Range(.9f,1.1f)));
	if(damage <= 0) {damage = 1;}
	monsterHP = monsterHP - damage;
	streng = 1;
	record = 3;
	playerAtt = -1;
	damegeValue = 1;
	if(monsterHP <= 0) {
	SendMessage("playerWin");
	battleWin();
	playerConfig.eventId.Add(eventId);
	playerConfig.eventIdThen = eventId;
	monsterHP = 0;
	record = 1;
	gameConfig.exp = gameConfig.exp + (int)monsterExp;
	
	
	PlayerPrefs.SetInt("exp", gameConfig.exp);
	
	PlayerPrefs.SetFloat("playerPosX", CharacterMove.characterPosition.x );
	PlayerPrefs.SetFloat("playerPosY", CharacterMove.characterPosition.y );
	//掉落材料
		int itemDrop = Random.Range(1,10000);
		if(itemDrop < 500) {
		n = dropID3 - 1000;
		} else if (itemDrop < 4000){
		n =dropID2 - 1000;
		} else if (itemDrop < 9000){
		n = dropID1 - 1000;
		} else {
		n = 0;
		}
		if (n > 0) {
		if(monsterIcon.id == 0) {
		itemNum = 1;
		}
		else {
	    // The integer Random.Range(1,3) yields 1 or 2.
	    itemNum = Random.Range (1,3);
		}
		string material = PlayerPrefs.GetString("material");
		string[] materials = material.Split("#"[0]);
	    // Example: "3#0#5#" with n = 2 and itemNum 2 becomes "3#2#5#".
	    int count = int.Parse(materials[n - 1]) + itemNum;
	    materials[n - 1] = count.ToString();
	    material = "";
	     for(int i = 0 ; i < materials.Length - 1 ; i ++) {
	     material = material + materials[i]  + "#";
	     }
	    PlayerPrefs.SetString("material", material);
		// Loads the dropped item so that OnGUI can show its name.
		items.id(1000 + n);
		}
	StartCoroutine(battleOver());
	}

//玩家攻击动作结束
	} else if(playerAtt == -1) {
	SendMessage("hitOver");
	playerAtt = 2;

//怪物攻击
	} else if(playerAtt == 2) {
	playerConfig.dmg = true;
	choseCheck = false;
	SendMessage("monsterHitPlayer");
	damage = Mathf.Round(Mathf.Pow(monsterStr * 80 , 0.85f) / Mathf.Pow(playerDef + staticPlusDef + 80 , 2) * 280 * Mathf.Pow(gameConfig.level , 0.2f) * (Random.Range(.9f,1.1f)));
	if(damage <= 0) {damage = 1;}
	playerHP = Mathf.Round(playerHP - damage );
	damegeValue = 2;
	playerAtt = 0;
	if(playerHP <= 0) {
	SendMessage("monsterWin");
	playerHP = 0;
	record = 2;
	// A loss costs 10 exp per level, floored at 0, and the new value is saved.
	PlayerPrefs.SetInt("exp", gameConfig.exp = Mathf.Max(0, gameConfig.exp -10 * gameConfig.level));
	StartCoroutine(battleOver());
	
	}
	
	//怪物攻击结束
	} else if (playerAtt == 0){
	SendMessage("hitOver");
	// In auto battle the player attacks again at once. Otherwise the menu returns, unless a drug
	// or skill window is open.
	if(autoBattle == true) {
	playerAtt = 1;
	} else if (drugMode == false && skillMode == false){
	choseCheck = true;
	}
  }
 }
}
//战斗结束返回原场景
IEnumerator battleOver(){
// No branch in Update matches state 3, so turns freeze while this waits 3 s, fades the camera, and
// lowers the music for 1 s before loading the scene.
playerAtt = 3; 
yield return new WaitForSeconds(3);
Camera.main.SendMessage("fadeOut");
	mCheck = true;
	yield return new WaitForSeconds(1);
	mCheck = false;
musicContinue.clone.GetComponent<AudioSource>().Play();
star.eventIdSave = 0;
Application.LoadLevel(sences);
}

//开局等1.5秒
IEnumerator battleStart(){
yield return new WaitForSeconds(1.5f);
playerAtt = 0;
nextTime = Time.time + shakeSpeed;
// If the scaled HP came out at 0 or below, the win result is shown at once.
if( monsterHP <= 0) {
record = 1;
} else {
record = 3;
}
}
//战斗胜利
void battleWin() {
playerConfig.stage++ ;
}

 void _dmg() {
 // Whenever a turn or a heal sets playerConfig.dmg, the current HP pair is stored. At any other
 // time, a difference between the stored and live values ends the application, so every HP change
 // must set that flag in the same frame.
 if(playerConfig.dmg == true) {
 PlayerPrefs.SetFloat("saveHp" , playerHP);
 PlayerPrefs.SetFloat("saveMonsterHp" , monsterHP);
 playerConfig.dmg = false;
 }
 if(PlayerPrefs.GetFloat("saveHp") != playerHP || PlayerPrefs.GetFloat("saveMonsterHp") != monsterHP) {
 Application.Quit();
 }
}
}
