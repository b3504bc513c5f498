/*
 * Runs a loan desk whose state lives in PlayerPrefs. Start loads the amount owed and the days
 * left. OnGUI shows four loan offers while nothing is owed and repayment buttons once something
 * is, and it writes each change to PlayerPrefs as soon as it is made. The return button loads
 * scene 6.
 */
using UnityEngine;

public class bank : MonoBehaviour {

	/// <summary>
	/// Amount still to repay; 0 means no loan is open, which is what shows the offer buttons.
	/// </summary>
	int loan;
	int loanDay;

	void Start () 
	{
		// A missing key reads as 0, so a fresh save starts with no loan.
		loan=PlayerPrefs.GetInt("loan");
		loanDay = PlayerPrefs.GetInt("loanDay");
	}

	void OnGUI(){

		if (loan == 0) 
		{
			GUI.Label(new Rect (20,80,300,30) , "你可以进行一次贷款，但是必须要在相应天数内还清，否则我们会把你抓去做苦力来还债");
		}
		else
		{
			GUI.Label(new Rect (20,80,500,30) , "你需要还款"+loan+"，你还有"+loanDay+"天期限，超过期限我们会把你抓去做苦力来还债");
		}
		if (loan == 0) 
		{
			if (GUI.Button (new Rect(20,130,300,30),"借款5W还款6W,5天期限")) 
			{
				// The saved money is the principal plus current money: with 20000 on hand it
				// becomes 70000, with 60000 owed over 5 days.
				PlayerPrefs.SetInt("money",gameConfig.money+50000);
				loanDay = 5;
				PlayerPrefs.SetInt("loanDay",loanDay);
				loan = 60000;
				PlayerPrefs.SetInt("loan",loan);
			}
			if (GUI.Button (new Rect(20,180,300,30),"借款10W还款13W,10天期限")) 
			{
				PlayerPrefs.SetInt("money",gameConfig.money+100000);
				loanDay = 10;
				PlayerPrefs.SetInt("loanDay",loanDay);
				loan = 130000;
				PlayerPrefs.SetInt("loan",loan);
			}
			if (GUI.Button (new Rect(20,230,300,30),"借款20W还款25W,15天期限")) 
			{
				PlayerPrefs.SetInt("money",gameConfig.money+200000);
				loanDay = 15;
				PlayerPrefs.SetInt("loanDay",loanDay);
				loan = 250000;
				PlayerPrefs.SetInt("loan",loan);
			}
			if (GUI.Button (new Rect(20,280,300,30),"借款50W还款60W,20天期限")) 
			{
				PlayerPrefs.SetInt("money",gameConfig.money+500000);
				loanDay = 20;
				PlayerPrefs.SetInt("loanDay",loanDay);
				loan = 600000;
				PlayerPrefs.SetInt("loan",loan);
			}
		}
		// This is checked after the offers, so a loan taken in this pass shows its repayment
		// buttons in the same pass.
		if (loan > 0) 
		{
			if (GUI.Button (new Rect(420,130,300,30),"还款1W")) 
			{
				if(gameConfig.money >= 10000)
				{
					print("bbbbbb");
					loan = loan-10000;
					PlayerPrefs.SetInt("loan",loan);
					PlayerPrefs.SetInt("money",gameConfig.money-10000);
				}
			}
			if (GUI.Button (new Rect(420,180,300,30),"还款全部")) 
			{
				if(gameConfig.money-loan >= 0)
				{
					gameConfig.money = gameConfig.money - loan;
					// The debt is cleared on screen and in the save.
					loan = 0;
					PlayerPrefs.SetInt("loan",0);
					PlayerPrefs.SetInt("money",gameConfig.money);
				}
			}
		}
		if (GUI.Button (new Rect(620,30+45*5,280,40),"返回")) {
			Application.LoadLevel(6);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
