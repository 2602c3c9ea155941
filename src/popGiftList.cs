/*
 * Fills the prize-list popup each time it is enabled. For every lottery prize category it shows
 * how many the player owns against how many the lottery data holds, plus the fixed coin, ticket
 * and heart amounts from J_Data. MaxCount tallies the "other@" entries of J_InLottery by category,
 * HaveCount tallies owned interior and fashion items the same way, and CountShow writes each pair
 * as "owned/max". The three run as a chain from OnEnable, each calling the next, and both tallies
 * are cleared first so a reopened popup does not add to old numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class popGiftList : MonoBehaviour {

    [SerializeField]private Text txtPremium;            //プレミアム会員
    [SerializeField]private Text txtHat;                //帽子
    [SerializeField]private Text txtGlass;              //眼鏡
    [SerializeField]private Text txtPlayer;             //プレイヤー
    [SerializeField]private Text txtMusic;              //CD
    [SerializeField]private Text txtSmall;              //ペットが歩く
    [SerializeField]private Text txtBreadTable;         //決まった家具
    [SerializeField]private Text txtDrinkCounter;       //決まった家具
    [SerializeField]private Text txtLesCounter;         //決まった家具

    /// <summary>
    /// These three are GameObjects, so CountShow fetches their Text component each time it writes.
    /// </summary>
    [SerializeField]private GameObject txtCoin;         //コイン
    [SerializeField]private GameObject txtTicket;       //チケット
    [SerializeField]private GameObject txtHeart;        //ハート


    //最大数
    int iMaxPremium = 0;
    int iMaxHat = 0;
    int iMaxGlass = 0;
    int iMaxPlayer = 0;
    int iMaxMusic = 0;
    int iMaxSmall = 0;
    int iMaxBreadTable = 0;
    int iMaxDrinkCounter = 0;
    int iMaxLesCounter = 0;

    //手持ち数
    int iHavePremium = 0;
    int iHaveHat = 0;
    int iHaveGlass = 0;
    int iHavePlayer = 0;
    int iHaveMusic = 0;
    int iHaveSmall = 0;
    int iHaveBreadTable = 0;
    int iHaveDrinkCounter = 0;
    int iHaveLesCounter = 0;

    void Awake()
    {

    }

    void OnEnable()
    {
        // Counts are recomputed on every enable, so the numbers reflect prizes won since the popup
        // was last shown.
        MaxCount();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {

    }

    void MaxCount() //in LotteryDB 
    {
        MaxCountReset();

        foreach (var strData in J_InLottery.instance.listData)
        {
            if(strData.StartsWith("other@"))
            {
                // The second '@' field is the category; categories other than the nine listed are
                // not counted.
                string[] part = strData.Split('@');

                    Debug.Log("part[1] ：" + part[1]);

                    switch (part[1])
                    {
                        case "premium": //プレミアム会員
                            iMaxPremium++;
                            break;
                        case "hat": //帽子
                            iMaxHat++;
                            break;
                        case "glass": //眼鏡
                            iMaxGlass++;
                            break;
                        case "player": //プレイヤー
                            iMaxPlayer++;
                            break;
                        case "music": //CD
                            iMaxMusic++;
                            break;
                        case "small": //ペットが歩く
                            iMaxSmall++;
                            break;
                        case "bread_table": //決まったテーブル家具
                            iMaxBreadTable++;
                            break;
                        case "drink_counter": //決まったテーブル家具
                            iMaxDrinkCounter++;
                            break;
                        case "les_counter": //決まったテーブル家具
                            iMaxLesCounter++;
                            break;
                    }
            }
        }

        HaveCount();
    }

    void HaveCount()    //---------------DBを調べて、すでに持ってる景品が何個あるかチェック
    {
        HaveCountReset();

        // Owned interior keys are split on '@' the same way. Keys ending in "@default" are left
        // out, so items held from the start do not count.
        foreach (KeyValuePair<string, int> pair in DB.D_InteriorHave)
        {
            if (!pair.Key.EndsWith("@default")) //初期保有リスト以外
            {
                string[] part = pair.Key.Split('@');

                switch (part[1])
                {
                    case "premium": //プレミアム会員
                        iHavePremium++;
                        break;
                    case "player": //プレイヤー
                        iHavePlayer++;
                        break;
                    case "music": //CD
                        iHaveMusic++;
                        break;
                    case "small": //ペットが歩く
                        iHaveSmall++;
                        break;
                    case "bread_table": //決まったテーブル家具
                        iHaveBreadTable++;
                        break;
                    case "drink_counter": //決まったテーブル家具
                        iHaveDrinkCounter++;
                        break;
                    case "les_counter": //決まったテーブル家具
                        iHaveLesCounter++;
                        break;
                }
            }
        }

        // Hat and glass are counted only from fashion holdings, whose values are bools; an entry
        // counts as owned whatever its value.
        foreach (KeyValuePair<string, bool> pair in DB.D_FashionHave)
        {
            if (!pair.Key.EndsWith("@default")) //初期保有リスト以外
            {
                Debug.Log("Key ：" + pair.Key);

                string[] part = pair.Key.Split('@');

                switch (part[1])
                {
                    case "hat": //帽子
                        iHaveHat++;
                        break;
                    case "glass": //眼鏡
                        iHaveGlass++;
                        break;
                }
            }
        }

        CountShow();
    }

    void CountShow()        //--------------------手持ち数/最大数を表示
    {
        // The two numbers come from separate tallies and neither bounds the other: any owned key
        // whose category matches is counted.
        txtPremium.text = iHavePremium + "/" + iMaxPremium;
        txtHat.text = iHaveHat + "/" + iMaxHat;
        txtGlass.text = iHaveGlass + "/" + iMaxGlass;
        txtPlayer.text = iHavePlayer + "/" + iMaxPlayer;
        txtMusic.text = iHaveMusic + "/" + iMaxMusic;
        txtSmall.text = iHaveSmall + "/" + iMaxSmall;
        txtBreadTable.text = iHaveBreadTable + "/" + iMaxBreadTable;
        txtDrinkCounter.text = iHaveDrinkCounter + "/" + iMaxDrinkCounter;
        txtLesCounter.text = iHaveLesCounter + "/" + iMaxLesCounter;

        // Each line is a localized label followed by "x" and the J_Data value, with no space in
        // between.
        txtCoin.GetComponent<Text>().text = L10N.Key("Coin") + "x" + J_Data.iValue("LotteryCoin", "value"); //コイン
        txtTicket.GetComponent<Text>().text = L10N.Key("Ticket") + "x" + J_Data.iValue("LotteryTicket", "value"); //チケット
        txtHeart.GetComponent<Text>().text = L10N.Key("Heart") + "x" + J_Data.iValue("LotteryHeart", "value"); //ハート
    }

    /// <summary>
    /// Both reset methods must run before their tallies, since the counters are fields that keep
    /// their values between enables.
    /// </summary>
    void MaxCountReset()
    {
        iMaxPremium = 0;
        iMaxHat = 0;
        iMaxGlass = 0;
        iMaxPlayer = 0;
        iMaxMusic = 0;
        iMaxSmall = 0;
        iMaxBreadTable = 0;
        iMaxDrinkCounter = 0;
        iMaxLesCounter = 0;
    }

    void HaveCountReset()
    {
        iHavePremium = 0;
        iHaveHat = 0;
        iHaveGlass = 0;
        iHavePlayer = 0;
        iHaveMusic = 0;
        iHaveSmall = 0;
        iHaveBreadTable = 0;
        iHaveDrinkCounter = 0;
        iHaveLesCounter = 0;
    }
}
