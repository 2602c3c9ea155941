/*
 * Manages three daily challenge slots and the shared reward button. OnEnable calls Reload, which
 * rerolls every slot through AllListItemRefresh on a new calendar day. Otherwise Reload enables
 * the reward button only when all three slots have reached their targets and the reward has not
 * been claimed. Each slot's task name and starting count live in DB under the slot chosen by the
 * sName field, so CheckComplete and CreateListItem set sName before touching D_TodoDailyName and
 * D_TodoDailyCountStart. ClickGetReward marks the reward claimed and opens the result popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TodoDailyList : MonoBehaviour
{
    /// <summary>
    /// Reward button; ButtonRefreshShow dims and disables it but never hides it.
    /// </summary>
    [SerializeField] GameObject gBtnRefresh;

    void Awake()
    {
    }

    void OnEnable()
    {
		Reload();
    }
	void Start(){}
	void Update(){}
	void OnDisable(){}

	/// <summary>
	/// Slot key read by the D_TodoDailyName and D_TodoDailyCountStart properties; it is shared
	/// state, so every read or write of those properties uses whatever value was last assigned
	/// here.
	/// </summary>
	string sName = "";

    /// <summary>
    /// Disables the reward button first so every early return leaves it disabled; only the path
    /// that passes the day check, all three completion checks and the claimed flag turns it back
    /// on.
    /// </summary>
    public void Reload()
    {
		// refreshボタン表示
		ButtonRefreshShow(false);

		// TimeTraveler
		if(DB.F_TimeTraveler == true)
			return;

		// 日付が変わっていたら新しい難易度ボタンと報酬を取得するように設定
		if(CheckTime() == true)
		{
			Debug.Log("日付変更 ：");
			//DBを更新
			AllListItemRefresh();
			DB.D_TodoDailyGetReward = false;
			// After a reroll the method returns with the button still disabled.
			return;
		}

		// 課題ボタン1を確認
		if(CheckComplete("pfListItemDaily_0") == false)
			return;

		// 課題ボタン2を確認
		if(CheckComplete("pfListItemDaily_1") == false)
			return;		

		// 課題ボタン3を確認
		if(CheckComplete("pfListItemDaily_2") == false)
			return;		

		// 報酬タップ済みなら表示しない
		if(DB.D_TodoDailyGetReward == true)
			return;

		// refreshボタン表示
		ButtonRefreshShow(true);
    }


	public void ListItemRefresh(string ItemName)
	{
		// データなら新しくTodoDailyitemDataを作る
		CreateListItem(ItemName);

		Transform CreatedObject;
		CreatedObject = this.transform.Find(ItemName);
		CreatedObject.GetComponent<TodoDailyListItem>().Reload();
	}

	/// <summary>
	/// Rerolls the slots in order; each pick rejects names currently held by any slot, so later
	/// slots already see the earlier slots' new tasks.
	/// </summary>
	public void AllListItemRefresh()
	{
		ListItemRefresh("pfListItemDaily_0");
		ListItemRefresh("pfListItemDaily_1");
		ListItemRefresh("pfListItemDaily_2");
	}

	public void ClickGetReward()
	{
		// Storing the claim first means Reload keeps the button disabled until CheckTime sees a
		// new day and clears the flag.
		DB.D_TodoDailyGetReward = true;

		// refreshボタン表示
		ButtonRefreshShow(false);

		// ポップ表示
		PopSub.Open("popTodoDailyResult");
	}


	bool CheckComplete(string name)
	{
		sName = name;
		string DatabaseName = D_TodoDailyName;

		// The target comes from the day column of the challenge table for the slot's task;
		// int.Parse throws if that cell is not an integer.
		int max = int.Parse(J_Challenge(DatabaseName, "day"));
		// Progress is the task's lifetime log count minus the snapshot taken when the task was
		// picked; for example a target of 5, snapshot 12 and current log 17 gives 5, which counts
		// as complete.
		int now = LogClass.Get(DatabaseName)-D_TodoDailyCountStart;

		Debug.Log(name + " ：" + (now >= max).ToString());

		return(now >= max);
	}

	bool CheckTime()
	{
		// Builds a year-month-day integer from local time; because month and day each fit in two
		// digits, a later day always gives a larger number, while a clock set back gives a
		// difference of zero or less and no reroll.
		DateTime dt = DateTime.Now;

		// int型で20220531
		int iDate = dt.Year*10000 + dt.Month*100 + dt.Day;

		// 日付が変わっていたら新しい日替わり課題を設定
		bool b = (iDate - DB.D_TodoDailyGetTime) > 0;
		// Storing the new date means only the first check on a given day returns true.
		if(b == true)
		{
			//DBを更新
			DB.D_TodoDailyGetTime = iDate;
			//報酬タップしたかのチェックをリセットする
			DB.D_TodoDailyGetReward = false;
		}

		return b;
	}

	/// <summary>
	/// EntryList is the pool of candidates: it starts with always-allowed entries, and others are
	/// added when they qualify.
	/// </summary>
	void CreateListItem(string itemName)
	{
		// 行わないエントリーリスト
		List<string> EntryList = new List<string>(){"WheatHarvest", "CountFlour", "BakeBread", "SellBread", "SellGoodBread","UseCoin", "UseTicket", "UseHeart", "UseStamp", "CountCustomer", "SellMini"};

		// Each task name from the challenge table is considered; names already in EntryList are
		// skipped so they are never added twice, and names with a zero log count or ending in Good
		// are skipped too.
		foreach(string itemList in J_InChallenge.instance.listData)
		{
			if(EntryList.Contains(itemList))
				continue;

			// 行わないエントリーか判定
			if(LogClass.Get(itemList) == 0)
				continue;
			
			// good付きを除外
			if(itemList.EndsWith("Good"))
				continue;

			// Remaining names need a matching case: the three count tasks are added as they are,
			// each Sell case is added with its Good variant when its recipe value is above 1, and
			// any other name is only logged.
			switch(itemList)
			{
			case "CountOrder":
				if(LogClass.Get(itemList) == 0)
					break;
				else
					EntryList.Add(itemList);
				break;
			case "DrinkWater":
				if(LogClass.Get(itemList) == 0)
					break;
				else
					EntryList.Add(itemList);
				break;
			case "DrinkCoffee":
				if(LogClass.Get(itemList) == 0)
					break;
				else
					EntryList.Add(itemList);
				break;

			// レシピ名判定
			case "SellMini":
				// For example SellRoll looks up the recipe key Roll, and a value of 2 or more adds
				// both SellRoll and SellRollGood.
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;
			case "SellRoll":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;
			case "SellPlain":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;
			case "SellToast":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;
			case "SellBagel":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellDonuts":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellCroissant":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellWalnut":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellRabbit":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellSandwich":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellSteamed":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellFrench":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellBerryRoll":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellEpi":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellCream":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellBeef":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellCoroneChoco":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellCurry":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellBear":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellChocolat":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellClock":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellApple":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellCoroneCream":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellMuffin":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellWaffle":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellRye":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellMelon":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellMayo":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellMelonChoco":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellCampagne":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellSausage":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellKuglov":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellCutlet":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			case "SellYosei":
				if(D_RecipeBookNew(itemList.Replace("Sell","")) > 1)
				{
					EntryList.Add(itemList);
					EntryList.Add(itemList + "Good");
				}
				break;

			default:
			// Names without a case are logged and left out of the pool.
			Debug.Log("未設定 ：" + itemList);
				break;
			}
		}

		// 今の日替わりじゃないものをリストからランダムに選択する
		while(true)
		{
			// リストから選択
			string ItemData = EntryList.LE_GetAndRemoveAtRandom();

			// 今の難易度ボタンデータかチェック
			sName = "pfListItemDaily_0";
			// Each slot's current task is read by switching sName; a pick matching any of the
			// three, including the slot being refilled, is rejected and another is drawn, so the
			// new task differs from all current tasks.
			if(D_TodoDailyName == ItemData){ continue; }

			sName = "pfListItemDaily_1";
			if(D_TodoDailyName == ItemData){ continue; }

			sName = "pfListItemDaily_2";
			if(D_TodoDailyName == ItemData){ continue; }

			// sName must point back at the target slot before the writes below.
			sName = itemName;
			// 難易度設定とカウント開始地点を記録
			D_TodoDailyName = ItemData;
			// Snapshotting the current log count makes the new task's progress start at zero.
			D_TodoDailyCountStart = LogClass.Get(ItemData);
			break;
		}
	}

	void ButtonRefreshShow(bool b)
	{
		// The disabled state leaves the button visible at 60% opacity.
		gBtnRefresh.GetComponent<CanvasGroup>().alpha = (b)? 1.0f : 0.6f;
		gBtnRefresh.GetComponent<Button>().interactable = b;
	}


	//=====================================
	// ◆◆◆◆◆データアクセス
	string  J_Challenge (string _s, string _val)  { return J_InChallenge.instance.Key(_s, _val); }

	/// <summary>
	/// Task name stored in DB under the slot selected by sName.
	/// </summary>
	string D_TodoDailyName
	{
		set{DB.D_TodoDailyName = DB.Val(DB.D_TodoDailyName, sName, value);}
		get{return               DB.Val(DB.D_TodoDailyName, sName);}
	}
	// 課題カウント開始地点
	int D_TodoDailyCountStart
	{
		set{DB.D_TodoDailyCountStart = DB.Val(DB.D_TodoDailyCountStart, sName, value);}
		get{return                     DB.Val(DB.D_TodoDailyCountStart, sName);}
	}
	
	/// <summary>
	/// Value from DB.D_RecipeBookNew for a recipe key, compared against 1 in CreateListItem.
	/// </summary>
	int D_RecipeBookNew(string s){ return DB.Val(DB.D_RecipeBookNew, s); }
}
