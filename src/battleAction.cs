/*
 * Plays the battle's visual reactions. battle calls these methods by name through SendMessage, and
 * each one moves the player or monster object, plays the hit sound or sets Animator booleans.
 */
using UnityEngine;

public class battleAction : MonoBehaviour {
public GameObject player;
public GameObject monster;
public GameObject playerAni;
public GameObject monsterAni;
public AudioClip hitSound;
Animator playerAnimator;
Animator monsterAnimator;
Vector3 playerPoint = Vector3.zero;
Vector3 monsterPoint = Vector3.zero;

// Use this for initialization
void Start () {
// Stores the resting positions so that hitOver can move both figures back after every attack.
playerPoint = player.transform.position;
monsterPoint = monster.transform.position;
playerAnimator = playerAni.GetComponent<Animator>();
monsterAnimator = monsterAni.GetComponent<Animator>();
}


void Update () {
}

//玩家攻击怪物
void playerHitMonster() {
Camera.main.GetComponent<AudioSource>().PlayOneShot(hitSound);
// The attacker jumps to a fixed point beside its opponent and stays there until hitOver restores
// it.
player.transform.position = new Vector3(2.5f , 0 ,-1);
monsterAnimator.SetBool("monsterBeHit", true);
}

//怪物攻击玩家
void monsterHitPlayer() {
Camera.main.GetComponent<AudioSource>().PlayOneShot(hitSound);
monster.transform.position = new Vector3(-2.5f , 0 ,-1);
}

//攻击后归位
void hitOver() {
player.transform.position = playerPoint;
monster.transform.position = monsterPoint;
monsterAnimator.SetBool("monsterBeHit", false);
}

//战胜后动作
void playerWin() {
player.transform.position = new Vector3(2.5f , 0 ,0);
monsterAnimator.SetBool("monsterBeHit", false);
monsterAnimator.SetBool("monsterDie", true);
}

//失败后动作
void monsterWin() {
playerAnimator.SetBool("playerDie", true);
monster.transform.position = new Vector3(-2.5f , 0 ,-1);
}
}
