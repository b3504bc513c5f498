using UnityEngine;

/// <summary>
/// Quest definitions stored in shared statics, so only the last chosen quest is held at a time.
/// </summary>
public class task : MonoBehaviour {
	
	
	public static int score;      //计分用
	public static int type;          //类型，1为收集任务，2为击败任务
	public static int minNum;
	public static int maxNum;	           //收集物品的最大数量
	public static int day;      //任务刷新天数
	public static int level;          //出现在几级之后
	public static int itemID;             //前为类型，后为序号
	public static int moneyMin;
	public static int moneyMax;
	
	
	
	void Start () {
	}
	
	
	
	/// <summary>
	/// Numbers other than 1 to 8 leave all fields unchanged from the previous call.
	/// </summary>
	public static void id(int number){
		if(number==1){
			score=0;      //计分用
			type=1;          //类型，1为收集任务，2为击败任务
			minNum=1;
			maxNum=5;	           //收集物品的最大数量
			day=10;      //任务刷新天数
			level=1;          //出现在几级之后
			// Item ids in the 1000s and 2000s, per the comment, split into a type prefix and an
			// index.
			itemID=1001;             //前为类型，后为序号
			moneyMin=10;
			moneyMax=100;
		}
		if(number==2){
			score=0;      //计分用
			type=1;          //类型，1为收集任务，2为击败任务
			minNum=1;
			maxNum=10;	           //收集物品的最大数量
			day=10;      //任务刷新天数
			level=1;          //出现在几级之后
			itemID=1002;             //前为类型，后为序号
			moneyMin=20;
			moneyMax=400;
		}
		if(number==3){
			score=0;      //计分用
			type=1;          //类型，1为收集任务，2为击败任务
			minNum=1;
			maxNum=5;	           //收集物品的最大数量
			day=10;      //任务刷新天数
			level=1;          //出现在几级之后
			itemID=1003;             //前为类型，后为序号
			moneyMin=150;
			moneyMax=800;
		}
		if(number==4){
			score=0;      //计分用
			type=1;          //类型，1为收集任务，2为击败任务
			minNum=1;
			maxNum=5;	           //收集物品的最大数量
			day=10;      //任务刷新天数
			level=1;          //出现在几级之后
			itemID=2001;             //前为类型，后为序号
			moneyMin=30;
			moneyMax=300;
		}
		if(number==5){
			score=0;      //计分用
			type=1;          //类型，1为收集任务，2为击败任务
			minNum=1;
			maxNum=5;	           //收集物品的最大数量
			day=10;      //任务刷新天数
			level=1;          //出现在几级之后
			itemID=2002;             //前为类型，后为序号
			moneyMin=100;
			moneyMax=600;
		}
		if(number==6){
			score=0;      //计分用
			type=1;          //类型，1为收集任务，2为击败任务
			minNum=1;
			maxNum=5;	           //收集物品的最大数量
			day=10;      //任务刷新天数
			level=1;          //出现在几级之后
			itemID=2003;             //前为类型，后为序号
			moneyMin=600;
			moneyMax=4000;
		}
		// Quest 7 differs from the others: it needs 10 to 100 items and refreshes every 5 days.
		if(number==7){
			score=0;      //计分用
			type=1;          //类型，1为收集任务，2为击败任务
			minNum=10;
			maxNum=100;	           //收集物品的最大数量
			day=5;      //任务刷新天数
			level=1;          //出现在几级之后
			itemID=1004;             //前为类型，后为序号
			moneyMin=20;
			moneyMax=1000;
		}
		// Same amounts and days as quest 6 but for item 2004.
		if(number==8){
			score=0;      //计分用
			type=1;          //类型，1为收集任务，2为击败任务
			minNum=1;
			maxNum=5;	           //收集物品的最大数量
			day=10;      //任务刷新天数
			level=1;          //出现在几级之后
			itemID=2004;             //前为类型，后为序号
			moneyMin=600;
			moneyMax=4000;
		}
	}
	
}
