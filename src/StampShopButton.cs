/*
 * Runs a prize-drum lottery paid with three stamps, 500 coins or a gold ticket. A paid tap draws
 * the rank before asking for confirmation: GiftCount tallies the prizes still unowned in each
 * category, and iRandomRank picks rank 6 or a weighted rank 1 to 5, redrawing whenever the chosen
 * rank's prizes are used up. On confirmation the cost is taken, TouchBlock(true) is set, and
 * OutBall plays the drum, drops a ball for the rank and opens the "popLottery" popup with it.
 * iRankNumber carries the rank between draw, confirm action and coroutine; DB.D_LotterySix counts
 * rank-6 results in a row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

//ガチャボタン
public class StampShopButton:MonoBehaviour{

    //カウント関係
    [SerializeField]private SpriteAtlas sa_s_ball;
    [SerializeField]private GameObject g_ball;
    [SerializeField]private Animator aniGaraGara;
    [SerializeField]private GameObject g_Stamp;

    [SerializeField]private FlowText csFlowText;
    [SerializeField]private AudioClip acGaraGara;
    [SerializeField]private AudioClip acBallDrop;
    [SerializeField]private AudioClip acStamp;



    private int D_Stamp
    {
        get
        {
            return DB.D_Stamp;
        }
        set
        {
            DB.D_Stamp = value;
        }
    }

    private int D_Coin
    {
        get
        {
            return Count.Coin;
        }
        set
        {
            Count.Coin = value;
        }
    }


    //何個あるか
    int iPremium = 0;
    int iHat = 0;
    int iGlass = 0;
    int iPlayer = 0;
    int iMusic = 0;
    int iSmall = 0;
    int iBreadTable = 0;
    int iDrinkCounter = 0;
    int iLesCounter = 0;

    int iRankNumber = 0;   //決定したランク


    void Awake()
    {

    }


    void OnEnable()
    {

    }

    //起動時
    void Start()
    {

    }

    //更新
    void Update()
    {

    }

    void OnDisable()
    {

    }


    public void OpenPopTicket()
    {
        PopSub.Open("popAdStamp", 0);
    }



    //---------------------------------

    public void Tap_Turn_Stamp()    //スタンプで回す
    {
        // The lambda reads iRankNumber only when it runs, so the streak update sees the rank drawn
        // by the GiftCount call below, provided OK is pressed after this method returns.
        Action eventAction = () =>   //確認ボタン
        {
            //処理
            M_Cover.instance.TouchBlock(true);

            //ラッキーナンバー
            if (iRankNumber == 6)
            {
                DB.D_LotterySix++;
            }
            else
            {
                DB.D_LotterySix = 0;
            }
            LogClass.Set("UseStamp");

            D_Stamp -= 3;
            StartCoroutine(OutBall());

            // Turning g_Stamp off and back on makes the components on it run OnDisable and
            // OnEnable again.
            g_Stamp.SetActive(false);
            g_Stamp.SetActive(true);
        };

        if (D_Stamp >= 3)
        {
            PopClass.PopCheck(eventAction, L10N.Key("UseStampCardTurn"), L10N.Key("Cancel"), L10N.Key("Term"));

            // The draw happens as the popup is shown, whether or not OK is pressed later, so every
            // tap draws anew.
            GiftCount();

            // A nonzero LotteryNumber value in J_Data replaces the drawn rank; zero keeps the
            // random result.
            int _iRank = J_Data.iValue("LotteryNumber", "value");
            if (_iRank != 0) iRankNumber = _iRank;
            Debug.Log("Rank ：" + iRankNumber);
        }
        else
        {
            PopClass.PopCheck(L10N.Key("NotStampCard"), L10N.Key("Close"));
        }
    }

    public void Tap_Turn_Coin()    //コインを消費して回す
    {
        Action eventAction = () =>   //確認ボタン
        {
            //処理
            M_Cover.instance.TouchBlock(true);

            //ラッキーナンバー
            if (iRankNumber == 6)
            {
                DB.D_LotterySix++;
            }
            else
            {
                DB.D_LotterySix = 0;
            }
            LogClass.Set("UseCoin", 500);

            D_Coin -= 500;
            StartCoroutine(OutBall());
        };
        if (D_Coin >= 500)
        {
            PopClass.PopCheck(eventAction, L10N.Key("UseCoinTurn"), L10N.Key("Cancel"), L10N.Key("Term"));

            GiftCount();

            int _iRank = J_Data.iValue("LotteryNumber", "value");
            if (_iRank != 0) iRankNumber = _iRank;
            Debug.Log("Rank ：" + iRankNumber);
        }
        else
        {
            PopClass.PopCheck(L10N.Key("EnoughCoins"), L10N.Key("Close"));
        }
    }

    /// <summary>
    /// Runs at once with no popup of its own, because GoldTicketButton.Play has already confirmed
    /// and spent the ticket.
    /// </summary>
    public void Tap_Turn_GoldTicket()    //ゴールドチケットで回す
    {
        //処理
        M_Cover.instance.TouchBlock(true);

        //ラッキーナンバー
        if (iRankNumber == 6)
        {
            // At this point iRankNumber still holds the previous spin's rank, since this spin's
            // draw happens further down.
            DB.D_LotterySix++;
        }
        else
        {
            DB.D_LotterySix = 0;
        }
        LogClass.Set("UseGoldTicket");

        // StartCoroutine runs OutBall only up to its first wait, and the rank is read 2.8 s later,
        // so starting it before GiftCount still shows the rank drawn below.
        StartCoroutine(OutBall());

        // Setting the streak to 4 (more than 2) makes the GiftCount below reroll any rank 6, so a
        // gold ticket lands on rank 1 to 5 while any prize is left to win; that win then ends the
        // streak, as a paid spin's win does.
        DB.D_LotterySix = 4;

        GiftCount();
        // The reset leaves the streak at zero after every gold-ticket spin, whatever rank came
        // out.
        DB.D_LotterySix = 0;

        Debug.Log("Rank ：" + iRankNumber);
    }


    //ボール出し
    IEnumerator OutBall()
    {
        // Timeline from the start of the spin: drum sound at 0 and 1.4 s, ball animation at 2.8 s,
        // stamp sound at 3.0 s, drop sound at 3.5 s, and the result popup at 4.5 s.
        aniGaraGara.Play("play", 0, 0f);
        SE.Play(acGaraGara);

        yield return new WaitForSeconds(1.4f);

        SE.Play(acGaraGara);

        yield return new WaitForSeconds(1.4f);

        BallAnim(iRankNumber);

        yield return new WaitForSeconds(0.2f);

        SE.Play(acStamp);

        yield return new WaitForSeconds(0.5f);

        SE.Play(acBallDrop);

        yield return new WaitForSeconds(1f);

        PopSub.Open("popLottery", iRankNumber);
    }

    //ボールの落下アニメーション
    void BallAnim(int _iRank)
    {
        Image imgBall = g_ball.GetComponent<Image>();
        // The sprite name is "small_ball_" plus the rank, so the atlas needs one sprite for each
        // rank from 1 to 6.
        imgBall.sprite = sa_s_ball.GetSprite("small_ball_" + _iRank);


        // The ball moves 1.5 s to local (-19, -12), bouncing on Y, then waits 2 s and snaps back
        // to the origin, so the sequence takes 3.5 s in all.
        Sequence action = DOTween.Sequence()
        .Append(g_ball.transform.DOLocalMoveX(-19, 1.5f,false).SetEase(Ease.OutCubic))
            .Join(g_ball.transform.DOLocalMoveY(-12, 1.5f,false).SetEase(Ease.OutBounce))
            .AppendInterval(2)
            .Append(g_ball.transform.DOLocalMove(Vector2.zero, 0));

        // Input is released only when the sequence completes, 6.3 s after the spin started and
        // after the result popup opened at 4.5 s.
        action.OnComplete(() =>
        {
            M_Cover.instance.TouchBlock(false);
        });
    }

    //ランク決定
    void GiftCount() //景品がいくつあるかチェック
    {
        // Counts restart from zero on every call, which matters because iRandomRank calls
        // GiftCount again to redraw.
        iPremium = 0;
        iHat = 0;
        iGlass = 0;
        iPlayer = 0;
        iMusic = 0;
        iSmall = 0;
        iBreadTable = 0;
        iDrinkCounter = 0;
        iLesCounter = 0;

        foreach (string strData in J_InLottery.instance.listData) //抽選DBを読み込んで、景品の残数を調べる
        {
            if (strData.StartsWith("other@")) //景品の時
            {
                // The second '@' field names the prize category; other categories are ignored.
                string[] part = strData.Split('@');

                switch (part[1]) //商品別
                {
                    case "premium": //プレミアム会員
                        iPremium++;
                        break;
                    case "hat": //帽子
                        iHat++;
                        break;
                    case "glass": //眼鏡
                        iGlass++;
                        break;
                    case "player": //プレイヤー
                        iPlayer++;
                        break;
                    case "music": //CD
                        iMusic++;
                        break;
                    case "small": //ペット(歩いて集中力アップ)
                        iSmall++;
                        break;
                    case "bread_table": //台　家具（決まったINTERIORを持ってくる）
                        iBreadTable++;
                        break;
                    case "drink_counter": //台　家具（決まったINTERIORを持ってくる）
                        iDrinkCounter++;
                        break;
                    case "les_counter": //台　家具（決まったINTERIORを持ってくる）
                        iLesCounter++;
                        break;
                }
            }
        }

        // HaveCount subtracts owned items and then draws, so every GiftCount call ends in a new
        // iRankNumber.
        HaveCount();
    }
        
    void HaveCount()//まだ持ってないものを足す
    {
        // Interior holdings reduce every category except hat and glass, which are taken only from
        // fashion holdings below.
        foreach (KeyValuePair<string, int> pair in DB.D_InteriorHave)
        {
            if (!pair.Key.EndsWith("@default")) //初期保有リスト以外
            {
                string[] part = pair.Key.Split('@');

                switch (part[1]) //商品別
                {
                    case "premium": //プレミアム会員
                        iPremium--;
                        break;
                    case "player": //プレイヤー
                        iPlayer--;
                        break;
                    case "music": //CD
                        iMusic--;
                        break;
                    case "small": //ペットが歩いて集中力アップ
                        iSmall--;
                        break;
                    case "bread_table": //台　家具（決まったINTERIORを持ってくる）
                        iBreadTable--;
                        break;
                    case "drink_counter": //台　家具（決まったINTERIORを持ってくる）
                        iDrinkCounter--;
                        break;
                    case "les_counter": //台　家具（決まったINTERIORを持ってくる）
                        iLesCounter--;
                        break;
                }
            }
        }

        foreach (KeyValuePair<string, bool> pair in DB.D_FashionHave)
        {
            if (!pair.Key.EndsWith("@default")) //初期保有リスト以外
            {
                string[] part = pair.Key.Split('@');

                switch (part[1]) //商品別
                {
                    case "hat": //帽子
                        iHat--;
                        break;
                    case "glass": //眼鏡
                        iGlass--;
                        break;
                }
            }
        }

        // Range with int bounds excludes the upper one, so the roll is 1 to 100.
        iRandomRank(UnityEngine.Random.Range(1, 101));  //----------ランク決定
    }

    void iRandomRank(int _iRandom)
    {
        int iRank = 6;
        // Rolls 1 to 39 give rank 6, a 39 in 100 chance.
        if (_iRandom < 40)  // 6位
        {
            // After three rank-6 results in a row, passing 99 forces the rank 1 to 5 branch,
            // unless every prize is already owned and rank 6 is the only way out.
            bool bNothingLeft = iPremium == 0 && iPlayer + iMusic == 0 && iHat + iGlass == 0 && iSmall == 0 && iBreadTable + iDrinkCounter + iLesCounter == 0;
            if (DB.D_LotterySix > 2 && !bNothingLeft) //ハズレ救済(既に引いてる場合は、入れ直し)
            {
                iRandomRank(99);
            }
            else
            {
                iRankNumber = iRank;
            }
        }
        else //5~1位
        {
            // i5 sets the share of rank 1, i4 of rank 2, and so on down to i1 for rank 5, because
            // the thresholds below are tested from i5 upward. The base shares add up to 100.
            int i5 = 4;
            int i4 = 8;
            int i3 = 16;
            int i2 = 24;
            int i1 = 48;

            // Each empty category adds points to the other four ranks' shares. Rank 5 takes every
            // roll above the last threshold, so raising i5 to i2 shrinks it. With only premium
            // gone, the thresholds become 4, 13, 30 and 55, and rank 5 falls from 48 to 45 in 100;
            // rank 1 keeps its 4 and is redrawn if hit.
            if (iPremium == 0)
            {
                i4++; i3++; i2++; i1++;
            }

            if (iPlayer + iMusic == 0)
            {
                i5 = i5 + 2; i3 = i3 + 2; i2 = i2 + 2; i1 = i1 + 2;
            }

            if (iHat + iGlass == 0)
            {
                i5 = i5 + 4; i4 = i4 + 4; i2 = i2 + 4; i1 = i1 + 4;
            }

            if (iSmall == 0)
            {
                i5 = i5 + 6; i4 = i4 + 6; i3 = i3 + 6; i1 = i1 + 6;
            }

            // With only the counters gone, the thresholds become 20, 44, 76 and 116, so no roll
            // reaches rank 5, and rank 4 gets rolls 77 to 100.
            if (iBreadTable + iDrinkCounter + iLesCounter == 0)
            {
                i5 = i5 + 16; i4 = i4 + 16; i3 = i3 + 16; i2 = i2 + 16;
            }


            iRank = UnityEngine.Random.Range(1, 101);
            if (iRank <= i5) //1位
            {
                iRank = 1;
            }
            else if (iRank <= i5 + i4) //2位
            {
                iRank = 2;
            }
            else if (iRank <= i5 + i4 + i3) //3位
            {
                iRank = 3;
            }
            else if (iRank <= i5 + i4 + i3 + i2) //4位
            {
                iRank = 4;
            }
            else //5位
            {
                iRank = 5;
            }

            iRankNumber = iRank;


            // A rank whose prizes are all owned is redrawn by a full GiftCount. The nested call
            // sets iRankNumber itself, and the checks that follow see the new rank.
            if (iRankNumber == 1 && iPremium == 0)
            {
                GiftCount();
            }
            if (iRankNumber == 2 && iPlayer + iMusic == 0)
            {
                GiftCount();
            }
            if (iRankNumber == 3 && iHat + iGlass == 0)
            {
                GiftCount();
            }
            if (iRankNumber == 4 && iSmall == 0)
            {
                GiftCount();
            }
            if (iRankNumber == 5 && iBreadTable + iDrinkCounter + iLesCounter == 0)
            {
                GiftCount();
            }

        }
    }
}
