/*
 * Holds the stats of one monster at a time in static fields that id fills from a fixed table keyed
 * by number. battleStart calls id when the player touches an encounter, then copies these fields
 * into battle before loading the battle scene, so the values hold only until the next id call.
 */
using UnityEngine;

public class monsters : MonoBehaviour {
	//出现等级
	public static int level = 1;
	/// <summary>
	/// Of these statics, id assigns str, def, exp, hp, the drop IDs and monsterName; level,
	/// skillName, skillDamage and get are not touched by it.
	/// </summary>
	public static int str;
	public static int def;
	//怪的技能
	public static int skillName;
	public static int skillDamage;
	//打倒给经验
	public static int exp;
	//怪的hp
	public static int hp;
	//获得经验
	public static int get;
	//掉落道具ID
	public static int dropID1;
	public static int dropID2;
	public static int dropID3;
	
	/// <summary>
	/// battleStart shows this in its prompt after the level, as in Lv3 followed by the name.
	/// </summary>
	public static string monsterName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	//编号
	public static void id(int number){
		
		//怪物ID0
		if(number == 0){
			// Each number is tested in its own if, so only the matching block runs; a number
			// outside 0 to 28 changes nothing and the previous monster's stats remain.
			monsterName = "绿水球";
			hp = 15;
			str = 10;
			def = 8;
			exp = 20;
			dropID1 = 1001;
			dropID2 = 1002;
			dropID3 = 1013;
		}
		//怪物ID1
		if(number == 1){
			monsterName = "红水珠";
			hp = 16;
			str = 11;
			def = 14;
			exp = 60;
			dropID1 = 1001;
			dropID2 = 1002;
			dropID3 = 1013;
		}
		//怪物ID2
		if(number == 2){
			monsterName = "像素怪";
			hp = 18;
			str = 12;
			def = 10;
			exp = 100;
			dropID1 = 1003;
			dropID2 = 1008;
			dropID3 = 1013;
		}
		//怪物ID3
		if(number == 3){
			monsterName = "怪鸟";
			hp = 17;
			str = 13;
			def = 15;
			exp = 80;
			dropID1 = 1009;
			dropID2 = 1010;
			dropID3 = 1013;
		}
		//怪物ID4
		if(number == 4){
			monsterName = "紫水珠";
			hp = 18;
			str = 14;
			def = 16;
			exp = 130;
			dropID1 = 1001;
			dropID2 = 1002;
			dropID3 = 1013;
		}
		//怪物ID5
		if(number == 5){
			monsterName = "大石头";
			hp = 20;
			str = 16;
			def = 17;
			exp = 150;
			dropID1 = 1009;
			dropID2 = 1010;
			dropID3 = 1013;
		}
		//怪物ID6
		if(number == 6){
			monsterName = "黑恶魔";
			hp = 19;
			str = 15;
			def = 18;
			exp = 140;
			dropID1 = 1011;
			dropID2 = 1012;
			dropID3 = 1013;
		}
		//怪物ID7
		if(number == 7){
			monsterName = "魔法怪";
			hp = 20;
			str = 15;
			def = 19;
			exp = 180;
			dropID1 = 1011;
			dropID2 = 1012;
			dropID3 = 1013;
		}
		//怪物ID8
		if(number == 8){
			monsterName = "神殿魔兽";
			hp = 22;
			str = 16;
			def = 20;
			exp = 250;
			dropID1 = 1011;
			dropID2 = 1012;
			dropID3 = 1013;
		}
		//怪物ID9
		if(number == 9){
			monsterName = "宝箱怪";
			hp = 21;
			str = 17;
			def = 21;
			exp = 200;
			// 1013 is also dropID3 for monsters 0 through 8, while this monster uses it for all
			// three slots.
			dropID1 = 1013;
			dropID2 = 1013;
			dropID3 = 1013;
		}
		//怪物ID10
		if(number == 10){
			monsterName = "金甲壳虫";
			// From here on no block sets the drop IDs, so monsters 10 to 28 keep the drops of
			// whichever monster was loaded before.
			hp = 22;
			str = 20;
			def = 22;
			exp = 300;
		}
		//怪物ID11
		if(number == 11){
			monsterName = "矿场怪鸟";
			hp = 24;
			str = 18;
			def = 23;
			exp = 500;
		}
		//怪物ID12
		if(number == 12){
			monsterName = "经验怪";
			// Unlike the entries around it, def and exp are 9999 and str is 1, so the battle
			// receives these extremes unchanged.
			hp = 999;
			str = 1;
			def = 9999;
			exp = 9999;
		}
		//怪物ID13
		if(number == 13){
			monsterName = "练习假人";
			hp = 24;
			str = 19;
			def = 24;
			exp = 400;
		}
		//怪物ID14
		if(number == 14){
			monsterName = "高级假人";
			hp = 26;
			str = 20;
			def = 25;
			exp = 500;
		}
		//怪物ID15
		if(number == 15){
			monsterName = "魔法机械怪";
			hp = 25;
			str = 22;
			def = 26;
			exp = 800;
		}
		//怪物ID16
		if(number == 16){
			monsterName = "巨大蚂蚁";
			hp = 26;
			str = 21;
			def = 27;
			exp = 600;
		}
		//怪物ID17
		if(number == 17){
			monsterName = "巨大蝙蝠";
			hp = 28;
			str = 22;
			def = 28;
			exp = 700;
		}
		//怪物ID18
		if(number == 18){
			monsterName = "魔妖花";
			hp = 27;
			str = 23;
			def = 29;
			exp = 900;
		}
		//怪物ID19
		if(number == 19){
			monsterName = "镜子怪";
			hp = 28;
			str = 24;
			def = 30;
			exp = 800;
		}
		//怪物ID20
		if(number == 20){
			monsterName = "黑水球";
			hp = 30;
			str = 25;
			def = 31;
			exp = 1000;
		}
		//怪物ID21
		if(number == 21){
			monsterName = "守护牛魔王";
			hp = 29;
			str = 28;
			def = 32;
			exp = 1400;
		}
		//怪物ID22
		if(number == 22){
			monsterName = "树怪";
			hp = 30;
			str = 27;
			def = 33;
			exp = 1200;
		}
		//怪物ID23
		if(number == 23){
			monsterName = "咖羽鸟";
			hp = 33;
			str = 28;
			def = 34;
			exp = 1400;
		}
		//怪物ID24
		if(number == 24){
			monsterName = "树妖";
			hp = 36;
			str = 30;
			def = 35;
			exp = 1600;
		}
		//怪物ID25
		if(number == 25){
			monsterName = "红恶魔";
			hp = 38;
			str = 33;
			def = 36;
			exp = 1500;
		}
		//怪物ID26
		if(number == 26){
			monsterName = "牛头人";
			hp = 40;
			str = 35;
			def = 37;
			exp = 2000;
		}
		//怪物ID27
		if(number == 27){
			monsterName = "牛魔王";
			hp = 42;
			str = 37;
			def = 38;
			exp = 3000;
		}
		//怪物ID28
		if(number == 28){
			monsterName = "魔王";
			hp = 44;
			str = 44;
			def = 44;
			exp = 4444;
		}
	}
}
