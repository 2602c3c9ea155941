/*
 * Shows the coin, ticket and heart amounts of a lottery prize and grants them each time the object
 * is enabled. OnEnable calls GetGift, which reads each amount from J_Data under the "value" field
 * and writes it into the matching text as "x" plus the number. It then passes the same three
 * amounts to Count's CoinFX, TicketFX and HeartFX.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * 《結果》
 * ==============================================================
 * ガチャ景品結果：[コイン・ウルトラ引換券・ハート]
 * --------------------------------------------------------------
 * ・Attach：Data/Asset/Lottery/PopupLottery
 */

public class Gift_Coin : MonoBehaviour
{
    [SerializeField]
    GameObject txtCoin;
    [SerializeField]
    GameObject txtTicket;
    [SerializeField]
    GameObject txtHeart;


    void Awake()
    {
    }

    void OnEnable()
    {
        this.GetGift();
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void OnDisable()
    {
        this.gameObject.SetActive(false);
    }

    #region LocalMethods
    // ガチャ景品抽選 => 獲得 //
    void GetGift()
    {

        /* テキスト反映:Gacha */
        this.txtCoin.GetComponent<Text>().text = "x" + J_Data.iValue("LotteryCoin", "value");
        this.txtTicket.GetComponent<Text>().text = "x" + J_Data.iValue("LotteryTicket", "value");
        this.txtHeart.GetComponent<Text>().text = "x" + J_Data.iValue("LotteryHeart", "value");
        /* もちものに追加 */
        int iCoin = J_Data.iValue("LotteryCoin", "value");
        int iTicket = J_Data.iValue("LotteryTicket", "value");
        int iHeart = J_Data.iValue("LotteryHeart", "value");
        // The amounts are read from J_Data again rather than taken from the labels, so the display
        // and the grant come from the same entries.
        Count.CoinFX(iCoin);
        Count.TicketFX(iTicket);
        Count.HeartFX(iHeart);
    }
    #endregion



    #region PlayerData登録
    // インテリア所持数 //
    void D_InteriorHave(string s, int i)
    {
        DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, s, i);
    }
    // 小麦金の所持数 //
    int D_Coin
    {
        // These coin, ticket and heart properties pass straight through to Count's static values,
        // with no checks.
        get { return Count.Coin; }
        set { Count.Coin = value; }
    }
    // ウルトラ引換券の所持数 //
    int D_Ticket
    {
        get { return Count.Ticket; }
        set { Count.Ticket = value; }
    }
    // ハートの所持数 //
    int D_Heart
    {
        get { return Count.Heart; }
        set { Count.Heart = value; }
    }
    #endregion
}
