/*
 * Runs a timed carrying minigame that works off a debt. Start settles the saved loan against
 * gameConfig.money. Update refills the carried load each interval and loads scene 6 once the
 * placed items cover what is owed. OnGUI lets the player carry, place and buy upgrades with the
 * earned exp.
 */
using UnityEngine;

public class punishGame : MonoBehaviour {

	int singleLevel;
	int single;

	int allLevel;
	int all;

	int exp;
	int put;

	int speedLevel;

	int loan;

	float nextTime;
	float speed;
	// Use this for initialization
	void Start () 
	{
		singleLevel = 1;
		allLevel = 1;
		speedLevel = 1;

		// With a loan of 60000 and money of 20000, 40000 stays owed and money becomes 0. With
		// money of 70000, 10000 is kept and the loan becomes 0.
		if(PlayerPrefs.GetInt("loan")-gameConfig.money > 0)
		{
			loan = PlayerPrefs.GetInt("loan")-gameConfig.money ;
			PlayerPrefs.SetInt("money",0);
			PlayerPrefs.SetInt("loan",loan);
			gameConfig.money = 0;
		}
		else
		{
			PlayerPrefs.SetInt("money",gameConfig.money-PlayerPrefs.GetInt("loan"));
			loan =0;
			PlayerPrefs.SetInt("loan",loan);
		}
	}

	void OnGUI()
	{
		GUI.Label(new Rect (20,80,500,30) , "每"+ (1-speed)+"秒搬运"+single+"/"+all+"个，还需还："+ (loan-put) + "  燃烧值" +exp);
		// RepeatButton returns true on every GUI pass while it is held, so holding the button
		// repeats the action.
		if (GUI.RepeatButton (new Rect(20,130,50,30),"搬运"))
		{
			if(single<all)
			{
				exp +=  single;
				single = single + singleLevel;
				if(single>all)
				{
					single = all;
				}
			}
			
		}
		if (GUI.RepeatButton (new Rect(420,130,50,30),"放置")) 
		{
			if(single>0)
			{
				exp += put;
				put = put + single;
				single = 0;
			}

		}
		// The cost grows with the square of the level: 10 at Lv1, 40 at Lv2 and 90 at Lv3.
		if (GUI.RepeatButton (new Rect(20,330,250,30),"升级搬运数 Lv"+ singleLevel+"需燃烧值"+ singleLevel*10*singleLevel)) 
		{
			if(exp-singleLevel*10*singleLevel >= 0)
			{
				exp -= singleLevel*10*singleLevel;
				singleLevel ++;
			}
		}
		if (GUI.RepeatButton (new Rect(320,330,250,30),"升级总搬运数 Lv"+ allLevel+"需燃烧值"+ allLevel*8*allLevel)) 
		{
			if(exp-allLevel*8*allLevel >= 0)
			{
				exp -= allLevel*8*allLevel;
				allLevel ++;
			}
		}
		if (GUI.RepeatButton (new Rect(620,330,250,30),"升级速度加成 Lv"+ speedLevel+"需燃烧值"+ speedLevel * 15 * speedLevel)) 
		{
			if(exp - speedLevel * 15 * speedLevel >= 0)
			{
				exp -= speedLevel * 15 * speedLevel;
				speedLevel ++;
				speed = speed + 0.01f;
			}
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// Capacity comes from the level: Lv1 gives 10 and Lv2 gives 12.
		all = 8 + allLevel*2;

		if(Time.time > nextTime)
		{
			// speed starts at 0 and each speed upgrade adds 0.01, so the interval goes 1, 0.99,
			// 0.98 seconds.
			nextTime = Time.time + 1- speed;
			if(single<all)
			{
				single = single + singleLevel;
				exp +=  single + speedLevel;
				if(single>all)
				{
					single = all;
				}
			}
		}

		// When placed items cover the debt, save 10000 money and clear the loan, then load scene
		// 6; a debt paid from money on hand in Start leaves the money as it is.
		if(loan - put <= 0)
		{
			if(loan > 0) PlayerPrefs.SetInt("money",10000);
			PlayerPrefs.SetInt("loan",0);
			Application.LoadLevel(6);
		}

	}
}
