/*
 * Shows and pays out a finished order when the completion popup is enabled. ReloadShow reads the
 * slot name ("A" or "B") from PopSub.oData and uses it to pick the slot. It shows up to two
 * rewards, the stored hat and glass, and the completion line, then empties that slot's dictionary
 * and schedules the next order. Every key read goes through D_Order, which stores the key in the
 * shared sImportName field and then reads DB.D_OrderListA or DB.D_OrderListB depending on
 * sOrderName, so sOrderName must be set before any read. On disable it refreshes the telephone
 * memo and logs "CountOrder".
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class OrderCompleteManager : MonoBehaviour
{
    [SerializeField] private TapPopTelephone scTapPopTelephone;

    [SerializeField] private Text tTalkText;

    #region 演出
    [SerializeField] private GameObject gHat, gGlass, gRewardCoin, gRewardTicket, gRewardHeart;
    #endregion

    [SerializeField] private AudioClip acDelivery;

    void Awake()
    {
    }

    /// <summary>
    /// ReloadShow reads the order and then clears it, so each enable pays the rewards once, from
    /// the data present at that moment.
    /// </summary>
    void OnEnable() {
        ReloadShow();
        if( acDelivery ) SE.Play( acDelivery );
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnDisable() {
        scTapPopTelephone.ReloadShowMemo();

        // OrderNotText checks LogClass.Get("CountOrder") > 0 to choose between its two messages.
        LogClass.Set("CountOrder");
    }

    private void ReloadShow(){
        // OrderListShow.OrderDelivery puts its own slot name into PopSub.oData just before opening
        // this popup.
        sOrderName = (string)PopSub.oData;

        // Reward adds to these totals, so they must start at zero on each show.
        iCoin = 0;
        iTicket = 0;
        iHeart = 0;

        gRewardCoin.SetActive( false );
        gRewardTicket.SetActive( false );
        gRewardHeart.SetActive( false );
        gHat.SetActive(false);
        gGlass.SetActive(false);

        // Both counts go through int.Parse, so a stored count that is not numeric throws before
        // anything is paid.
        Reward( D_Order( "RewardName_0" ), int.Parse( D_Order( "RewardCount_0" ) ) );
        Reward( D_Order( "RewardName_1" ), int.Parse( D_Order( "RewardCount_1" ) ) );

        // 装備
        if ( !string.IsNullOrEmpty( D_Order( "hat" ) ) ) {
            ShowFashion(gHat, "hat");
        }
        if ( !string.IsNullOrEmpty( D_Order( "glass" ) ) ) {
            ShowFashion(gGlass, "glass");
        }

        ReloadTalk( D_Order( "TalkNumber" ) );

        // The slot is cleared only after every D_Order read above; from here on, reads of this
        // slot return nothing.
        if (sOrderName == "A"){
            DB.D_OrderListA = new Dictionary<string, string>();
        }
        if (sOrderName == "B"){
            DB.D_OrderListB = new Dictionary<string, string>();
        }

        int minT = J_Data.iValue("NextOrderMin", "value");
        int maxT = J_Data.iValue("NextOrderMax", "value");
        // Integer Random.Range excludes the maximum; for example, 30 and 60 give a wait of 30 to
        // 59 minutes.
        int iWTtime = UnityEngine.Random.Range(minT, maxT);
        DB.D_OrderTimeNext = DateTime.Now.AddMinutes( iWTtime );

        GetReward();
    }

    // 報酬を貰う
    private void GetReward(){
        // Zero totals are skipped, so a reward type that is not in the order plays no effect.
        if (iCoin != 0) Count.CoinFX(iCoin);
        if (iTicket != 0) Count.TicketFX(iTicket);
        if (iHeart != 0) Count.HeartFX(iHeart);
    }
    // セリフを選択
    private void ReloadTalk( string _iTalkNumber ) {
        // The stored TalkNumber picks the line; for example, "12" gives the key
        // "Order_Complete_12".
        string sTalkX = L10N.Key( "Order_Complete_"+ _iTalkNumber );
        tTalkText.GetComponent<SpeechSystem>().Send( sTalkX );
    }

    private int iCoin, iTicket, iHeart;
    /// <summary>
    /// Any name other than "ticket" or "heart" counts as coins, including the "price" name that
    /// OrderCreateManager stores, and all three labels are rewritten after each call.
    /// </summary>
    private void Reward(string _sRewardNameX, int _iRewardCountX) {
        switch (_sRewardNameX) {
            case "ticket":
                iTicket += _iRewardCountX;
                gRewardTicket.SetActive(true);
                break;
            case "heart":
                iHeart += _iRewardCountX;
                gRewardHeart.SetActive(true);
                break;
            default:
                iCoin += _iRewardCountX;
                gRewardCoin.SetActive(true);
                break;
        }

        if (gRewardTicket) gRewardTicket.GetComponent<Text>().text = iTicket.ToString();
        if (gRewardHeart) gRewardHeart.GetComponent<Text>().text = iHeart.ToString();
        if (gRewardCoin) gRewardCoin.GetComponent<Text>().text = iCoin.ToString();
    }

    /// <summary>
    /// The stored accessory name selects the folder Fashion/category/name, and the sprite at index
    /// 1 is used, so that asset needs at least two sprites.
    /// </summary>
    private void ShowFashion(GameObject _gFashion, string _sCategory) {
        _gFashion.SetActive(true);
        string sLogID = D_Order( _sCategory );

        Sprite[] sprites = Resources.LoadAll<Sprite>("Fashion/"+_sCategory+"/"+sLogID);
        _gFashion.GetComponent<Image>().sprite = sprites[1];
    }
    
    private int iRandom(int mini, int max){
        return UnityEngine.Random.Range(mini, max);
    }
    private bool bRandom => UnityEngine.Random.value > 0.5;

    #region Data
        private string sOrderName = "";
        private string sImportName = "";

        /// <summary>
        /// The getter first stores the key in sImportName, which the two slot properties below then
        /// read.
        /// </summary>
        private string D_Order( string _sImportName ) {
            sImportName = _sImportName;
            return sOrderName == "A" ? D_OrderListA : D_OrderListB;
        }
        private void D_Order( string _sImportName, string _sValue ) {
            sImportName = _sImportName;
            if (sOrderName == "A") D_OrderListA = _sValue;
            else D_OrderListB = _sValue;
        }

        private string D_OrderListA {
            get { return DB.Val( DB.D_OrderListA, sImportName ); }
            set { DB.D_OrderListA = DB.Val( DB.D_OrderListA, sImportName, value ); }
        }
        private string D_OrderListB {
            get { return DB.Val( DB.D_OrderListB, sImportName ); }
            set { DB.D_OrderListB = DB.Val( DB.D_OrderListB, sImportName, value ); }
        }
    #endregion Data
}
