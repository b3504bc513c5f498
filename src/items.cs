/*
 * id(number) copies one item's stats into shared static fields, which callers read right after the
 * call. Numbers 1–19 are equipment of class 0 or 1. Numbers 1001–1013 are class 4 materials,
 * 2001–2006 are class 2 or 3 potions, and 5001–5007 are class 5 furniture. Only the fields a
 * branch assigns change, so the rest keep the previous call's values, and an unknown number
 * changes nothing.
 */
using UnityEngine;

public class items : MonoBehaviour {
	/// <summary>
	/// Null until the first id call sets a name.
	/// </summary>
	public static string itemName = null;
	public static int effect;
	public static int buy;
	public static int sell;
	public static int num;
	public static string description;
	public static int itemClass;
	public static string att;


	
	void Start () {
		

		
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Each number test stands alone, with no else, so every test runs on each call. For example,
	/// id(3) leaves itemName 长剑, effect 50, buy 5000, sell 3000, itemClass 0 and att "str +".
	/// </summary>
	public static void id(int number){
		if(number==0){
			// Number 0 assigns only the name and effect, so buy, sell, itemClass and att stay as
			// the prior lookup left them.
			itemName ="空格子";

			effect = 0;
		}
		if(number==1){
			itemName ="匕首";

			effect = 10;
			buy = 300;
			sell = 180;
			itemClass = 0;
		}
		if(number==2){
			itemName ="小刀";

			effect = 20;
			buy = 2000;
			sell = 1200;
			itemClass = 0;
		}
		if(number==3){
			itemName ="长剑";

			effect = 50;
			buy = 5000;
			sell = 3000;
			itemClass = 0;
		}

		if(number==4){
			itemName ="盾牌";
			
			effect = 10;
			buy = 500;
			sell = 300;
			itemClass = 1;
		}
		if(number==5){
			itemName ="皮甲";
			
			effect = 30;
			buy = 2500;
			sell = 1500;
			itemClass = 1;
		}
		if(number==6){
			itemName ="铁甲";
			
			effect = 60;
			buy = 10000;
			sell = 6000;
			itemClass = 1;
		}

		// From here on the price rises faster than effect: number 7 costs 18000 for 80, while
		// number 19 costs 5000000 for 800.
		if(number==7){
			itemName ="骑士剑";
			
			effect = 80;
			buy = 18000;
			sell = 12000;
			itemClass = 0;
		}
		if(number==8){
			itemName ="阔剑";
			
			effect = 110;
			buy = 22000;
			sell = 16000;
			itemClass = 0;
		}
		if(number==9){
			itemName ="大剑";
			
			effect = 150;
			buy = 30000;
			sell = 22000;
			itemClass = 0;
		}
		if(number==10){
			itemName ="重剑";
			
			effect = 200;
			buy = 50000;
			sell = 38000;
			itemClass = 0;
		}
		if(number==11){
			itemName ="土豪银武器";
			
			effect = 110;
			buy = 100000;
			sell = 70000;
			itemClass = 0;
		}
		if(number==12){
			itemName ="土豪白金武器";
			
			effect = 180;
			buy = 200000;
			sell = 120000;
			itemClass = 0;
		}
		if(number==13){
			itemName ="土豪铂金武器";
			
			effect = 230;
			buy = 500000;
			sell = 300000;
			itemClass = 0;
		}
		if(number==14){
			itemName ="土豪钻石武器";
			
			effect = 280;
			buy = 800000;
			sell = 450000;
			itemClass = 0;
		}
		if(number==15){
			itemName ="土豪橙色武器";
			
			effect = 350;
			buy = 1000000;
			sell = 550000;
			itemClass = 0;
		}
		if(number==16){
			itemName ="土豪橙色防具";
			
			effect = 350;
			buy = 1500000;
			sell = 750000;
			itemClass = 1;
		}
		if(number==17){
			itemName ="土豪无敌武器";
			
			effect = 600;
			buy = 2500000;
			sell = 1800000;
			itemClass = 0;
		}
		if(number==18){
			itemName ="土豪金武器";
			
			effect = 700;
			buy = 3500000;
			sell = 2300000;
			itemClass = 0;
		}
		if(number==19){
			itemName ="土豪黄金武器";
			
			effect = 800;
			buy = 5000000;
			sell = 3000000;
			itemClass = 0;
		}
		if(number==19){
			itemName ="土豪黄金武器";
			
			effect = 800;
			buy = 5000000;
			sell = 3000000;
			itemClass = 0;
		}


		// Materials assign a description but no effect, so effect keeps the value of the previous
		// lookup. Equipment branches never assign a description, so it can carry over the other
		// way too.
		if(number==1001){
			itemName ="水泡";
			description ="各种水珠掉下的材料";
			buy = 500;
			sell = 25;
			itemClass = 4;
		}

		if(number==1002){
			itemName ="高级水泡";
			description ="各种水珠掉下的材料";
			buy = 2000;
			sell = 50;
			itemClass = 4;
		}

		if(number==1003){
			itemName ="羽毛";
			description ="鸟类掉下来的材料";
			buy = 10000;
			sell = 75;
			itemClass = 4;
		}

		if(number==1004){
			itemName ="木材";
			description ="可用于制作家具的材料";
			buy = 10000;
			sell = 5;
			itemClass = 4;
		}

		if(number==1005){
			itemName ="普通药草";
			description ="可用于制作药品的材料";
			buy = 10000;
			sell = 5;
			itemClass = 4;
		}

		if(number==1006){
			itemName ="稀有药草";
			description ="可用于制作药品的材料";
			buy = 10000;
			sell = 50;
			itemClass = 4;
		}

		if(number==1007){
			itemName ="稀有木材";
			description ="可用于制作家具的材料";
			buy = 10000;
			sell = 50;
			itemClass = 4;
		}
		
		if(number==1008){
			itemName ="高级羽毛";
			description ="鸟类掉下来的材料";
			buy = 10000;
			sell = 100;
			itemClass = 4;
		}
		
		if(number==1009){
			itemName ="石块";
			description ="石头类怪物掉下来的材料";
			buy = 10000;
			sell = 150;
			itemClass = 4;
		}
		
		if(number==1010){
			itemName ="高级石块";
			description ="石头类怪物掉下来的材料";
			buy = 10000;
			sell = 200;
			itemClass = 4;
		}

		if(number==1011){
			itemName ="恶魔角";
			description ="恶魔类怪物掉下来的材料";
			buy = 10000;
			sell = 250;
			itemClass = 4;
		}
		
		if(number==1012){
			itemName ="恶魔骨";
			description ="恶魔类怪物掉下来的材料";
			buy = 10000;
			sell = 300;
			itemClass = 4;
		}

		if(number==1013){
			itemName ="稀有道具";
			description ="任何怪都可能掉下来的稀有道具";
			buy = 10000;
			sell = 500;
			itemClass = 4;
		}

		// Potions and furniture assign no sell value, so sell still holds whatever the previous
		// lookup set.
		if(number==2001){
			itemName ="小瓶药水";
			description ="可回复50生命的药水";
			effect = 50;
			buy = 30;
			itemClass = 2;
		}

		if(number==2002){
			itemName ="中瓶药水";
			description ="可回复100生命的药水";
			effect = 100;
			buy = 70;
			itemClass = 2;
		}

		if(number==2003){
			itemName ="大瓶药水";
			description ="可回复200生命的药水";
			effect = 200;
			buy = 150;
			itemClass = 2;
		}


		if(number==2004){
			itemName ="小瓶体力水";
			description ="可回复10体力的药水";
			effect = 10;
			buy = 50;
			itemClass = 3;
		}
		
		if(number==2005){
			itemName ="中瓶体力水";
			description ="可回复20体力的药水";
			effect = 20;
			buy = 180;
			itemClass = 3;
		}
		
		if(number==2006){
			itemName ="大瓶体力水";
			description ="可回复50体力的药水";
			effect = 50;
			buy = 400;
			itemClass = 3;
		}


		// Each furniture item sets effect to 5; only the price and the description differ among
		// them.
		if(number==5001){
			itemName ="窗帘";
			description ="可让心情好1天";
			effect = 5;
			buy = 1990;
			itemClass = 5;
		}

		if(number==5002){
			itemName ="床头柜";
			description ="可让心情好3天";
			effect = 5;
			buy = 8990;
			itemClass = 5;
		}

		if(number==5003){
			itemName ="花盆";
			description ="可让心情好2天";
			effect = 5;
			buy = 14900;
			itemClass = 5;
		}


		if(number==5004){
			itemName ="风景画";
			description ="心情值提升5点";
			effect = 5;
			buy = 50000;
			itemClass = 5;
		}


		if(number==5005){
			itemName ="剑盾装饰";
			description ="心情值提升5点";
			effect = 5;
			buy = 99999;
			itemClass = 5;
		}

		if(number==5006){
			itemName ="道具箱";
			description ="心情值提升5点";
			effect = 5;
			buy = 150000;
			itemClass = 5;
		}

		if(number==5007){
			itemName ="台灯";
			description ="心情值提升5点";
			effect = 5;
			buy = 500000;
			itemClass = 5;
		}

		// Runs after the number branches, so it uses the class just set. Classes 4 and 5 match
		// none of these tests, so att keeps the text from the last class 0–3 lookup.
		if(itemClass==0){
			att = "str +";
		}
		if(itemClass==1){
			att = "def +";
		}
		if(itemClass==2){
			att = "hp +";
		}
		if(itemClass==3){
			att = "vp +";
		}
	}
}
