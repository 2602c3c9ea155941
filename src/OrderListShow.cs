/*
 * Shows one order slot in the order-list popup; the GameObject's name, read in Awake, decides
 * which slot it shows. On enable, ListName hides the panel if the slot is empty or its deadline
 * has passed; otherwise it fills in the customer, breads, rewards, accessories and packing
 * progress. The pack buttons move bread from DB.D_StorageBreadCount into the order's InBreadCount
 * after a confirmation popup. Once both counts are full, the delivery button replaces cancel, and
 * delivery passes the slot name to the completion popup through PopSub.oData. Update re-runs Timer
 * every ten seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class OrderListShow : MonoBehaviour
{
    // パンの画像データ群
    [SerializeField] private SpriteAtlas saBread;

    [SerializeField] private GameObject gBreadB;

    [SerializeField] private Image imgBreadA, imgBreadB;
	[SerializeField] private Text txtCustomerName;
	[SerializeField] private Text txtTimer;
    [SerializeField] private Image imgHull;
	[SerializeField] private Text txtBreadNameA, txtBreadNameB, txtBreadCountA, txtBreadCountB;
    [SerializeField] private GameObject gRewardCoin, gRewardTicket, gRewardHeart;

    [SerializeField] private Text txtStorageA;
    [SerializeField] private Text txtStorageB;
    [SerializeField] private Text txtStorageGoodA;
    [SerializeField] private Text txtStorageGoodB;
    
    [SerializeField] private Slider sliderPackA, sliderPackB;
    [SerializeField] private Button btnPackA, btnPackB;

    #region Fashion
    [SerializeField] private GameObject gHat, gGlass;
	#endregion
    
    #region Execution
    [SerializeField] private GameObject gBtnCancel, gBtnDelivery;
	#endregion

    private int iCoin, iTicket, iHeart;

    private Slider sliderA, sliderB;

    void Awake()
    {
        // Only the name "A" selects slot A; D_Order sends any other name to slot B.
        sOrderName = name;
    }

    void OnEnable() {
        ListName();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    float xTime;
    void Update()
    {
        // Time builds up between frames; once it reaches 10 seconds, Timer runs and the counter
        // restarts at zero.
        xTime += Time.deltaTime;
        if (xTime < 10f) return;
        Timer();
        xTime = 0;
    }

    void OnDisable() {
    }

    //AllIn
    private System.Action aAction;
    public void TapPack(string _Num){
        sBreadName = D_Order( "BreadName_"+_Num );
        int iNormal = D_StorageBreadCount;
        sBreadName = D_Order( "BreadName_"+_Num ) +"@good";
        int _iBreadGood = D_StorageBreadCount;

        int BreadCount = int.Parse(D_Order( "BreadCount_"+_Num ));
        int InBreadCount = int.Parse(D_Order( "InBreadCount_"+_Num ));
        int _Remain = BreadCount - InBreadCount;
        int iLoop = 0;
        if(iNormal > 0) {
            Debug.Log("ある");
            aAction = () => 
            {
                // The do-while moves one bread at a time and stops when the order is full or the
                // chosen stock runs out. For example, with 10 wanted, 3 packed and 4 in stock, it
                // loops 4 times and leaves 7 packed.
                do {
                    iLoop++;_Remain--;iNormal--;InBreadCount++;
                } while(_Remain != 0 && iNormal != 0 && InBreadCount != BreadCount);
                // sBreadName was last set to the "@good" key, and the action runs later, so the
                // key is set again before stock is taken from storage.
                sBreadName = D_Order( "BreadName_"+_Num );
                D_StorageBreadCount -= iLoop;
                ListReset();

                int Data;
                // The number of breads moved is added to the stored packed count, and ReloadBread
                // then redraws the row and the delivery state.
                Data = int.Parse(D_Order( "InBreadCount_"+_Num ))+iLoop;
                D_Order( "InBreadCount_"+_Num, Data.ToString() );
                ReloadBread(_Num);
            };

            // Packing happens only inside aAction, which is handed to PopClass.PopCheck with the
            // message and button labels.
            PopClass.PopCheck( aAction, L10N.Key("BreadInPack"), L10N.Key("Close"), L10N.Key("Pack") );
        } else {
            Debug.Log("ない");
            aAction = () => 
            {
                do {
                    iLoop++;_Remain--;_iBreadGood--;InBreadCount++;
                } while(_Remain != 0 && _iBreadGood != 0 && InBreadCount != BreadCount);
                // In this branch the stock is taken from the "@good" entry.
                sBreadName = D_Order( "BreadName_"+_Num )+"@good";
                D_StorageBreadCount -= iLoop;

                int Data;
                Data = int.Parse(D_Order( "InBreadCount_"+_Num ))+iLoop;
                D_Order( "InBreadCount_"+_Num, Data.ToString() );
                ReloadBread(_Num);
            };

            PopClass.PopCheck( aAction, L10N.Key("GoodBreadInPack"), L10N.Key("Close"), L10N.Key("Pack") );
        }
    }

    
    public void OrderCancel(){
        // Emptying the slot clears CustomerName, so the ListName call that follows hides this
        // panel; a new next-order time is then drawn.
        aAction = () => { 
            if (sOrderName == "A"){
                DB.D_OrderListA = new Dictionary<string, string>();
            }
            if (sOrderName == "B"){
                DB.D_OrderListB = new Dictionary<string, string>();
            }

            ListName();
            int minT = J_Data.iValue("NextOrderMin", "value");
            int maxT = J_Data.iValue("NextOrderMax", "value");
            int iWTtime = UnityEngine.Random.Range(minT, maxT);
            DB.D_OrderTimeNext = System.DateTime.Now.AddMinutes( iWTtime );
            };

        PopClass.PopCheck( aAction, L10N.Key("GiveUp"), L10N.Key("Close"), L10N.Key("Discard") );
    }
	
    public void OrderDelivery(){
        // OrderCompleteManager reads the slot name from PopSub.oData, pays the rewards and clears
        // the slot.
        aAction = () => { 
            PopMain.Close("popOrderList");
            PopSub.oData = sOrderName;
            PopSub.Open("popOrderComplete");
        };

        PopClass.PopCheck( aAction, L10N.Key("QuestionDelivery"), L10N.Key("Close"), L10N.Key("ToDeliver") );
    }

    void ListName(){
        // 演出
        iCoin = 0;
        iTicket = 0;
        iHeart = 0;

        // The second row is set before the empty-slot check, so it is updated even when the panel
        // is then hidden.
        gBreadB.SetActive( D_Order( "OrderCount" ) == "2" );

        gBtnCancel.SetActive( true );
        gBtnDelivery.SetActive( false );
        
        gRewardCoin.SetActive( false );
        gRewardTicket.SetActive( false );
        gRewardHeart.SetActive( false );
        gHat.SetActive(false);
        gGlass.SetActive(false);

    // 未選択
        if (D_Order( "CustomerName" ) == "") {
            gameObject.SetActive(false);
            return;
        }

        Timer();
        // 期限切れ: Timer cleared the slot and hid this panel, so nothing is left to show
        if (!gameObject.activeSelf) return;
        
        ReloadShow();
    }

    private void ReloadShow(){
        txtCustomerName.text = L10N.Key( D_Order( "CustomerName" ) );

        txtBreadNameA.text = L10N.Key( D_Order( "BreadName_0" ) );
        ReloadImage(imgBreadA, D_Order( "BreadName_0" ) );

        Reward( D_Order( "RewardName_0" ), int.Parse( D_Order( "RewardCount_0" ) ) );
        Reward( D_Order( "RewardName_1" ), int.Parse( D_Order( "RewardCount_1" ) ) );

        if( D_Order( "OrderCount" ) == "2" ) {
            gBreadB.SetActive(true);
            txtBreadNameB.text = L10N.Key( D_Order( "BreadName_1" ) );
            ReloadImage(imgBreadB, D_Order( "BreadName_1" ) );
        }
        // 装備
        if ( D_Order( "hat" ) != "" ) {
            ShowFashion(gHat, "hat");
        } else {
            gHat.SetActive(false);
        }
        if ( D_Order( "glass" ) != "" ) {
            ShowFashion(gGlass, "glass");
        } else {
            gGlass.SetActive(false);
        }

        ReloadBread("0");
        if( D_Order( "OrderCount" ) == "2" ) ReloadBread("1");
    }

    /// <summary>
    /// Draws one bread row. The stock shown is normal plus good, with good in brackets. Progress
    /// appears as packed/wanted and as a slider fraction; for example, 3 of 10 gives 0.3. The pack
    /// button works only while stock exists and the stored counts differ.
    /// </summary>
    private void ReloadBread( string _sNum ) {
        Debug.Log("更新 ："+_sNum);
        sBreadName = D_Order( "BreadName_"+_sNum );
        int iNormal = D_StorageBreadCount;
        sBreadName = D_Order( "BreadName_"+_sNum ) +"@good";
        int iBreadGood = D_StorageBreadCount;
        
        if(_sNum == "0") txtStorageA.text = (iNormal + iBreadGood).ToString();
        if(_sNum == "1") txtStorageB.text = (iNormal + iBreadGood).ToString();
        
        if(_sNum == "0") txtStorageGoodA.text = "(    "+iBreadGood+")";
        if(_sNum == "1") txtStorageGoodB.text = "(    "+iBreadGood+")";

        if(_sNum == "0") txtBreadCountA.text = D_Order( "InBreadCount_"+_sNum )+"/"+ D_Order( "BreadCount_"+_sNum );
        if(_sNum == "1") txtBreadCountB.text = D_Order( "InBreadCount_"+_sNum )+"/"+ D_Order( "BreadCount_"+_sNum );

        // BreadCount is 5, 10 or 15 for any bread that is shown; row 1 is refreshed only for
        // two-bread orders, whose second count is never the "0" stored for single orders.
        if(_sNum == "0") sliderPackA.value = float.Parse( D_Order( "InBreadCount_"+_sNum ) ) / float.Parse( D_Order( "BreadCount_"+_sNum ) );
        if(_sNum == "1") sliderPackB.value = float.Parse( D_Order( "InBreadCount_"+_sNum ) ) / float.Parse( D_Order( "BreadCount_"+_sNum ) );

        if(_sNum == "0") btnPackA.interactable = iNormal + iBreadGood != 0 && D_Order( "InBreadCount_"+_sNum ) != D_Order( "BreadCount_"+_sNum );
        if(_sNum == "1") btnPackB.interactable = iNormal + iBreadGood != 0 && D_Order( "InBreadCount_"+_sNum ) != D_Order( "BreadCount_"+_sNum );

        // A single-bread order stores "0" for both of bread 1's counts, so the second check passes
        // and only bread 0 has to be full.
        if(D_Order( "InBreadCount_0" ) != D_Order( "BreadCount_0" ) ) return;
        if(D_Order( "InBreadCount_1" ) != D_Order( "BreadCount_1" ) ) return;

        gBtnCancel.SetActive( false );
        gBtnDelivery.SetActive( true );
    }

    /// <summary>
    /// Any name other than "ticket" or "heart" counts as coins, and all three labels are rewritten
    /// after each call.
    /// </summary>
    private void Reward(string _sRewardNameX, int _iRewardCountX) {
        switch (_sRewardNameX) {
            case "ticket" :
                iTicket += _iRewardCountX;
                gRewardTicket.SetActive(true);
                break;
            case "heart":
                iHeart += _iRewardCountX;
                gRewardHeart.SetActive(true);
                break;
            default :
                iCoin += _iRewardCountX;
                gRewardCoin.SetActive(true);
                break;
        }

        if (gRewardTicket) gRewardTicket.GetComponent<Text>().text = iTicket.ToString();
        if (gRewardHeart) gRewardHeart.GetComponent<Text>().text = iHeart.ToString();
        if (gRewardCoin) gRewardCoin.GetComponent<Text>().text = iCoin.ToString();
    }
    
    // パンの画像生成
    private void ReloadImage( Image _image, string _name ) {
        _image.sprite = saBread.GetSprite("bread_"+ _name );
        _image.SetNativeSize();
    }

    // ファッションの生成
    private void ShowFashion(GameObject _gFashion, string _sCategory) {
        _gFashion.SetActive(true);
        // The stored accessory name selects the folder Fashion/category/name; the sprite at index
        // 1 is used.
        string sLogID = D_Order( _sCategory );

        Sprite[] sprites = Resources.LoadAll<Sprite>("Fashion/"+_sCategory+"/"+sLogID);
        _gFashion.GetComponent<Image>().sprite = sprites[1];
    }

    // 時限
    private void Timer(){
        // OrderTime is always written together with CustomerName, and ListName calls Timer only
        // when a customer exists.
        DateTime compareTime = DateTime.Parse( D_Order("OrderTime") );
        DateTime now = System.DateTime.Now;
        
        // Once the deadline has passed, the slot is emptied and the panel hidden; the next
        // ListName then sees a free slot.
        if( now.CompareTo( compareTime ) > 0 ){
            Debug.Log("過ぎている:");

            if (sOrderName == "A"){
                DB.D_OrderListA = new Dictionary<string, string>();
            }
            if (sOrderName == "B"){
                DB.D_OrderListB = new Dictionary<string, string>();
            }

            transform.gameObject.SetActive(false);
        } else {
            Debug.Log("過ぎてない:");
            // Minutes are cut down to whole numbers, and the display adds one; for example, 4.5
            // minutes left shows 5, and 0.3 shows 1. The fill is iT/60, so 30 minutes gives 0.5.
            int iT = (int)(compareTime - System.DateTime.Now).TotalMinutes;
            txtTimer.text = (iT + 1).ToString();
            imgHull.fillAmount = iT / 60f;
        }
    }

    // 在庫が0の時リストから消す
    private void ListReset(){
        foreach(var bread in DB.D_StorageBreadCount){
            if (bread.Value == 0){
                Dictionary<string, int> _newDic = DB.D_StorageBreadCount;
                _newDic.Remove(bread.Key);
                DB.D_StorageBreadCount = _newDic;
            }
        }
    }
    private int iRandom(int mini, int max){
        return UnityEngine.Random.Range(mini, max);
    }
    private bool bRandom => UnityEngine.Random.value > 0.5;

    #region Data
    private string sOrderName = "";
    private string sImportName = "";
    private string sBreadName = "";

    /// <summary>
    /// The key is sBreadName, so callers set it just before each read or write of this property.
    /// </summary>
    private int D_StorageBreadCount {
        get { return DB.Val( DB.D_StorageBreadCount, sBreadName ); }
        set { DB.D_StorageBreadCount = DB.Val( DB.D_StorageBreadCount, sBreadName, value ); }
    }

    /// <summary>
    /// The getter first stores the key in sImportName, which the slot properties below then read.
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
