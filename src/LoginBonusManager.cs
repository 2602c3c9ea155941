/*
 * Runs a three-day login bonus cycle kept in DB: a claim count, the last claim date packed as
 * year*10000+month*100+day, and a reward name for each day. Opening the popup rolls new rewards
 * when all three days are claimed, marks claimed and current days, and shows the claim, close and
 * ad buttons depending on whether the calendar day has changed since the last claim. Claiming
 * raises the count, shows that day's stored reward in a sub-popup and stamps today's date.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class LoginBonusManager : MonoBehaviour {

	[SerializeField] GameObject btnGet;
	[SerializeField] GameObject btnAd;
	[SerializeField] GameObject btnClose;

	[SerializeField] GameObject Day1Get;
	[SerializeField] GameObject Day2Get;
	[SerializeField] GameObject Day3Get;

	[SerializeField] GameObject Day1Owner;
	[SerializeField] GameObject Day2Owner;
	[SerializeField] GameObject Day3Owner;

	[SerializeField] GameObject Day1Icon;
	[SerializeField] GameObject Day2Icon;
	[SerializeField] GameObject Day3Icon;

	private void Awake()
	{   

	}

	private void OnEnable () {
		ContentsShow();
	}

	private void Start()
	{
		CheckTime();
	}

    private void Update()
	{
	}

	private void OnDisable ()
	{
		
	}

	private void ContentsShow()
	{
		RewardItemCheck();
		RewardListShow();

        // While DB.F_TimeTraveler is set, the claim button stays hidden even on a new day.
        if (DB.F_TimeTraveler)
        {
			btnGet.SetActive(false);
		}
        else
        {
			btnGet.SetActive(CheckTime());
		}
		
		// Close is shown only when no new day has come; with DB.F_TimeTraveler set on a new day,
		// neither claim nor close is visible.
		btnClose.SetActive(!CheckTime());

		AdButton();
	}

	private void RewardItemCheck()
	{
		// A count above 2 means all three days were claimed: the count resets, days 1 and 2 get
		// random items, day 3 gets furniture if any is available, and the three icons reload.
		if(DB.D_LoginBonusGetCount > 2)
		{
			DB.D_LoginBonusGetCount = 0;

			RewardItem("1Day");
			RewardItem("2Day");
			RewardFurniture();

			Day1Icon.GetComponent<LoginBonus_RewardIcon>().ImageReload();
			Day2Icon.GetComponent<LoginBonus_RewardIcon>().ImageReload();
			Day3Icon.GetComponent<LoginBonus_RewardIcon>().ImageReload();
		}
		else if(DB.D_LoginBonusGetCount == 3)
        {
			if (CheckTime())
            {
                DB.D_LoginBonusGetCount = 0;

                RewardItem("1Day");
                RewardItem("2Day");
                RewardFurniture();

                Day1Icon.GetComponent<LoginBonus_RewardIcon>().ImageReload();
                Day2Icon.GetComponent<LoginBonus_RewardIcon>().ImageReload();
                Day3Icon.GetComponent<LoginBonus_RewardIcon>().ImageReload();
            }
        }
	}

	private void RewardListShow()
	{
		// Example: count 1 on a new day shows day 1 as claimed and puts the current marker on day
		// 2; on the same day as that claim, the marker stays on day 1.
		int iCount = DB.D_LoginBonusGetCount;
		Day1Get.SetActive(iCount > 0);
		Day2Get.SetActive(iCount > 1);
		Day3Get.SetActive(iCount > 2);

		if(CheckTime())
		{
			Day1Owner.SetActive(iCount == 0);
			Day2Owner.SetActive(iCount == 1);
			Day3Owner.SetActive(iCount == 2);
		}
		else
        {
			Day1Owner.SetActive(iCount == 1);
			Day2Owner.SetActive(iCount == 2);
			Day3Owner.SetActive(iCount == 3);
		}
	}

	private void AdButton()
    {
		// Hidden first, then: with DB.D_LoginBonusAd set, it stays hidden on the same day and the
		// flag is cleared on a new day. Otherwise it shows only when the claim button is hidden,
		// so this must run after btnGet is set.
		btnAd.SetActive(false);

        if (DB.D_LoginBonusAd)
        {
            if (CheckTime())
            {
                DB.D_LoginBonusAd = false;
            }
            else
            {
                return;
            }
        }

        if (btnGet.activeSelf)
		{
			return;
		}

        btnAd.SetActive(true);
	}

	public void Click_GetReward()
	{
		// Raised before GetItem so the reward shown is that of the day just claimed, e.g. count 0
		// becomes 1 and "1Day" is shown.
		DB.D_LoginBonusGetCount += 1;
		GetItem(DB.D_LoginBonusGetCount);
		D_LogInt_LoginReward += 1;

		var nowTime = DateTime.Now;
		// Stored in the same packed form CheckTime builds, so days compare by plain subtraction.
		DB.D_LoginBonusGetTime = nowTime.Year * 10000 + nowTime.Month * 100 + nowTime.Day;
		btnGet.SetActive(false);

        PopMain.Close();
	}

	private void GetItem(int i)
    {
		PopSub.oData = D_LoginBonusName(i + "Day");
		PopSub.Open("popLoginBonusResult");
	}

	private void Reload()
    {

	}

	private bool CheckTime()
	{
		var nowTime = DateTime.Now;
		// Month stays below 100 and day below 100 in the packing, so any later local day gives a
		// positive difference, even across month or year ends; the same day gives zero.
		var iValue = nowTime.Year * 10000 + nowTime.Month * 100 + nowTime.Day - DB.D_LoginBonusGetTime;
		return iValue > 0;
	}

	private void RewardFurniture()
    {
		List<string> furnitureList = new List<string>();
		// Only interior entries whose key starts with "shop@" are candidates for the day-3 reward.
		foreach(var t in J_InInterior.instance.listData)
        {
            if (t.StartsWith("shop@"))
            {
				furnitureList.Add(t);
            }
            else
            {
				continue;
            }
        }

		var DayName = "";
		var Dict = DB.D_InteriorHave;
		// Draws candidates at random without repeats until one is not owned or is owned below its
		// "max" value. When the list runs out, DayName is left "" and day 3 falls back to a random
		// item.
		while(true)
        {
			DayName = "";

			if(furnitureList.Count == 0)
            {
				break;
            }

			int r = UnityEngine.Random.Range(0, furnitureList.Count);
			DayName = furnitureList[r];

			furnitureList.RemoveAt(r);

			if(Dict.ContainsKey(DayName))
            {
				int haveCount = Dict[DayName];
				int maxCount = J_Interior.iValue(DayName, "max");

				if(haveCount == maxCount)
                {
					continue;
                }

				break;
            }
			
            else
            {
				break;
			}
		}
        
		if (DayName != "")
        {
			D_LoginBonusName("3Day", DayName);
		}
        else
        {
			RewardItem("3Day");
		}
	}

	private void RewardItem(string dayName)
    {
		var str = "Coin";


		// The integer overload excludes 5, so this picks 0 to 4 evenly; 0 goes to the default
		// case, "Coin".
		var ran = UnityEngine.Random.Range(0, 5);
        switch (ran)
        {
			default:
				str = "Coin";
                break;
            case 1:
                str = "Heart";
                break;
            case 2:
                str = "Ticket";
                break;
            case 3:
                str = "Note";
                break;
            case 4:
                str = "Powder";
                break;
        }

		D_LoginBonusName(dayName, str);
	}

	private string D_LoginBonusName(string s)
    {
		return DB.Val(DB.D_LoginBonusName, s);
	}

	private void D_LoginBonusName(string s, string value)
	{
		DB.D_LoginBonusName = DB.Val(DB.D_LoginBonusName, s, value);
	}

	/// <summary>
	/// Counter in DB.D_LogInt under "LoginReward", raised once per claim.
	/// </summary>
	private int D_LogInt_LoginReward
	{
		get => DB.Val(DB.D_LogInt, "LoginReward");
		set => DB.D_LogInt = DB.Val(DB.D_LogInt, "LoginReward", value);
	}
}
