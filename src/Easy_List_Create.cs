/*
 * Builds and keeps a three-slot list of easy tasks, with each slot's task name, target count and
 * status stored in DB under the keys "ListItem_0" to "ListItem_2". Enabling the object starts a
 * countdown coroutine toward the stored refresh time. When fewer than one second is left, the
 * coroutine stores a new deadline 12 hours ahead, rebuilds the list and starts the countdown
 * again. The field sName chooses which slot the D_TodoEasy* properties read and write, so it must
 * be set before every access. The player can refresh the list by hand only once all three slots
 * have status 3.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Easy_List_Create : MonoBehaviour
{
    [SerializeField] GameObject gTxtCount;
    [SerializeField] GameObject gTxtBtnRefresh;
    [SerializeField] GameObject gBtnRefresh;
    [SerializeField] GameObject gNextRefreshTimer;

    /// <summary>
    /// Slot key used by the D_TodoEasy* properties to index DB. CreateList and CompleteCount set it
    /// just before each read or write, so any new slot access must set it first.
    /// </summary>
    string sName;

    void Awake() { }
    /// <summary>
    /// Each enable starts a new countdown through Startup.
    /// </summary>
    void OnEnable() { Startup(); }
    void Start() { }
    void Update() { }
    void OnDisable() { }

    void Startup()
    {
        StartCoroutine(NextRefreshTimer());
    }

    public void ClickListRefresh()
    {
        // A manual refresh is offered only when every slot is claimed. ListRefresh is passed to
        // PopCheck as a callback, so the list is rebuilt only if PopCheck invokes it. Otherwise a
        // popup with no action is shown.
        if (CompleteCount() == 3)
        {
            PopClass.PopCheck(() => { ListRefresh(); }
            , L10N.Key("TodoEasyRefreshON_Text"), L10N.Key("Close"), L10N.Key("btn_OK"));
        }
        else
        {
            PopClass.PopCheck(L10N.Key("TodoEasyRefreshOFF_Text"), L10N.Key("Close"));
        }
    }
    /// <summary>
    /// CreateList runs first because it resets each status to 1. The recount in RefreshButtonView
    /// then shows "0 / 3".
    /// </summary>
    public void ListRefresh()
    {
        CreateList();
        RefreshButtonView();
    }
    public void RefreshButtonView()
    {
        // Both labels are hidden first and then exactly one is shown. For example, two claimed
        // slots give "2 / 3", and three claimed slots show the refresh label instead.
        gTxtBtnRefresh.SetActive(false);
        gTxtCount.SetActive(false);

        var iCount = CompleteCount();
        if (iCount != 3)
        {
            // CompleteCount ～ 依頼２達成中の場合
            gTxtCount.SetActive(true);
            gTxtCount.GetComponent<Text>().text = iCount + " / 3";
        }
        else
        {
            // 依頼２全て達成したら
            gTxtBtnRefresh.SetActive(true);
        }
    }



    /// <summary>
    /// Fills a pool of candidate task keys, draws three at random and writes each one into its
    /// slot. ReloadItem then shows the new rows.
    /// </summary>
    void CreateList()
    {
        // Slots are hidden before new data is written. ReloadItem turns them back on afterwards.
        transform.Find("ListItem_0").gameObject.SetActive(false);
        transform.Find("ListItem_1").gameObject.SetActive(false);
        transform.Find("ListItem_2").gameObject.SetActive(false);


        // 未配列リスト一番目まで
        var listEasy = new List<string>
        {
            "WheatHarvest",// 小麦
            "CountFlour",// 挽く
            "BakeBread",// パン
            "SellBread",// 売る
            "SellGoodBread",// いいパン
            "UseCoin",// コインを使う
            "UseTicket",// Ticketを使う
            "UseHeart",// Heartを使う
            "UseStamp",// スタンプを使う
            "CountCustomer",// 客
            "SellMini",// ミニ
        };
        // A key from listData is added only if it is not already in the pool, has a nonzero log
        // count and does not end in "Good". "Good" variants enter the pool only in pairs with
        // their base key through the Sell* cases below.
        foreach (var item in J_InChallenge.instance.listData)
        {
            if (listEasy.Contains(item) == false && LogClass.Get(item) != 0
                && item.EndsWith("Good") == false)
            {
                // Each matched case ends with continue and moves on to the next item, so only keys
                // without a case reach the Debug.Log below.
                switch (item)
                {
                    // These keys are added to the pool when their log count is nonzero.
                    case "CountOrder": if (LogClass.Get(item) == 0) { continue; } listEasy.Add(item); continue;
                    case "DrinkWater": if (LogClass.Get(item) == 0) { continue; } listEasy.Add(item); continue;
                    case "DrinkCoffee": if (LogClass.Get(item) == 0) { continue; } listEasy.Add(item); continue;

                    // ここから良かった系
                    case "SellMini": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    // The recipe key is the item with "Sell" removed, for example "SellRoll" gives
                    // "Roll". When its D_RecipeBookNew value is above 1, both "SellRoll" and
                    // "SellRollGood" are added.
                    case "SellRoll": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellPlain": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellToast": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellBagel": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellDonuts": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellCroissant": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellWalnut": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellRabbit": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellSandwich": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellSteamed": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellFrench": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellBerryRoll": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellEpi": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellCream": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellBeef": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellCoroneChoco": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellCurry": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellBear": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellChocolat": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellClock": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellApple": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellCoroneCream": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellMuffin": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellWaffle": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellRye": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellMelon": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellMayo": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellMelonChoco": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellCampagne": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellSausage": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellKuglov": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellCutlet": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;
                    case "SellYosei": if (D_RecipeBookNew(item.Replace("Sell", "")) > 1) { listEasy.Add(item); listEasy.Add(item + "Good"); } continue;

                }
                // A key that passed the filter but has no case is logged and not added to the
                // pool.
                Debug.Log("未設定 ：" + item);
            }
        }

        string sET;
        // Slot 0. Each of the three blocks sets sName first so the properties write into the right
        // slot.
        sName = "ListItem_0";
        sET = listEasy.LE_GetAndRemoveAtRandom();
        D_TodoEasyName = sET;
        // The stored count is an absolute target: the current log value plus the "easy" goal. For
        // example, a log of 40 and a goal of "10" store 50, and Easy_List_Item works out progress
        // from this. int.Parse throws if the goal is not an integer.
        D_TodoEasyCount = LogClass.Get(sET) + int.Parse(J_Challenge(sET, "easy"));
        // Status 1 marks the slot as open. Easy_List_Item sets it to 3 when the reward is claimed.
        D_TodoEasyStatus = 1;

        sName = "ListItem_1";
        sET = listEasy.LE_GetAndRemoveAtRandom();
        D_TodoEasyName = sET;
        D_TodoEasyCount = LogClass.Get(sET) + int.Parse(J_Challenge(sET, "easy"));
        D_TodoEasyStatus = 1;

        sName = "ListItem_2";
        sET = listEasy.LE_GetAndRemoveAtRandom();
        D_TodoEasyName = sET;
        D_TodoEasyCount = LogClass.Get(sET) + int.Parse(J_Challenge(sET, "easy"));
        D_TodoEasyStatus = 1;

        // Started only after all three slots are written, so every row reads the new data.
        StartCoroutine(ReloadItem());


    }

    /// <summary>
    /// Turns the rows back on 0.1 s apart. Activating a row also fires its OnEnable, which calls
    /// Reload as well.
    /// </summary>
    IEnumerator ReloadItem()
    {
        transform.Find("ListItem_0").gameObject.SetActive(true);
        transform.Find("ListItem_0").GetComponent<Easy_List_Item>().Reload();
        yield return new WaitForSeconds(0.1f);
        transform.Find("ListItem_1").gameObject.SetActive(true);
        transform.Find("ListItem_1").GetComponent<Easy_List_Item>().Reload();
        yield return new WaitForSeconds(0.1f);
        transform.Find("ListItem_2").gameObject.SetActive(true);
        transform.Find("ListItem_2").GetComponent<Easy_List_Item>().Reload();
    }

    /// <summary>
    /// Counts the slots whose status is 3, from 0 to 3. It leaves sName at "ListItem_2".
    /// </summary>
    int CompleteCount()
    {
        var iR = 0;
        sName = "ListItem_0";
        if (D_TodoEasyStatus == 3) { iR++; }

        sName = "ListItem_1";
        if (D_TodoEasyStatus == 3) { iR++; }

        sName = "ListItem_2";
        if (D_TodoEasyStatus == 3) { iR++; }

        return iR;
    }

    IEnumerator NextRefreshTimer()
    {
        var obj = gNextRefreshTimer.GetComponent<Text>();

        float _iDiff = 0;
        while (true)
        {
            // Seconds left until the stored refresh time. The value is negative once that time has
            // passed.
            _iDiff = (float)((DB.D_TodoEasyRefresh - DateTime.Now).TotalSeconds);

            Debug.Log("_iDiff ：" + _iDiff);

            // Any value under one second, including a deadline already past, ends the countdown
            // and triggers the refresh below.
            if (_iDiff < 1)
            {
                break;
            }

            // For example, 3725.4 s gives 1 hour, 2 minutes and 5 seconds, shown as "1:02:05".
            // Hours are not zero-padded.
            int hour = (int)_iDiff / 3600;
            int minute = (int)(_iDiff % 3600) / 60;
            int second = (int)_iDiff % 60;

            string t = string.Format("{0}:{1}:{2}", hour, minute.ToString("00"), second.ToString("00"));

            obj.text = t;

            yield return new WaitForSeconds(1);
        }

        // The new deadline is saved before the rebuild. Startup then starts a fresh countdown, and
        // this coroutine ends after it returns.
        DB.D_TodoEasyRefresh = DateTime.Now.AddHours(12);
        ListRefresh();
        Startup();
    }

    string J_Challenge(string _s, string _val) { return J_InChallenge.instance.Key(_s, _val); }
    /// <summary>
    /// Each property reads or writes the DB entry for the slot named by sName.
    /// </summary>
    string D_TodoEasyName { get { return DB.Val(DB.D_TodoEasyName, sName); } set { DB.D_TodoEasyName = DB.Val(DB.D_TodoEasyName, sName, value); } }
    int D_TodoEasyCount { get { return DB.Val(DB.D_TodoEasyCount, sName); } set { DB.D_TodoEasyCount = DB.Val(DB.D_TodoEasyCount, sName, value); } }
    int D_TodoEasyStatus { get { return DB.Val(DB.D_TodoEasyStatus, sName); } set { DB.D_TodoEasyStatus = DB.Val(DB.D_TodoEasyStatus, sName, value); } }
    /// <summary>
    /// Looked up by recipe key, such as "Roll", not by slot.
    /// </summary>
    int D_RecipeBookNew(string s) { return DB.Val(DB.D_RecipeBookNew, s); }
}
