/*
 * Creates a new order in a free slot when the order-call popup is enabled. TimeCheck first marks a
 * slot as free (empty CustomerName) if its deadline has passed. ListName then picks the first free
 * slot; if neither slot is free, nothing is created. OrderListCreate fills that slot with a random
 * customer, deadline, call line, one or two breads with counts, rewards and accessories, and
 * builds the UI from the values it has just stored. All storage goes through D_Order, which uses
 * the shared fields sOrderName and sImportName to select the slot and key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class OrderCreateManager : MonoBehaviour
{
    [SerializeField] private GameObject gBreadB;

    #region hat Glass
    [SerializeField] private GameObject gHat, gGlass;
	#endregion
    #region OrderList
    [SerializeField] private Text tTalkText, txtName, txtBreadNameA, txtBreadNameB, txtBreadCountA, txtBreadCountB;
    [SerializeField] private SpriteAtlas saBread;
    [SerializeField] private Image imgBreadA, imgBreadB;
    [SerializeField] private GameObject gRewardCoin, gRewardTicket, gRewardHeart;
	#endregion

    void Awake()
    {
        
    }

    void OnEnable() {
        TimeCheck();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnDisable()
    {
        
    }

    /// <summary>
    /// sOrderName is switched to A and then to B so that D_Order checks each slot in turn; clearing
    /// CustomerName alone frees a slot, because OrderListCreate rewrites every other key when it
    /// fills it.
    /// </summary>
    void TimeCheck(){
        sOrderName = "A";
        if (D_Order("OrderTime") != ""){
            DateTime compareTime = DateTime.Parse( D_Order("OrderTime") );
            // CompareTo >= 0 treats the deadline instant itself as expired.
            if( DateTime.Now.CompareTo( compareTime ) >= 0 ){
                D_Order("CustomerName", "");
            }
        }
        sOrderName = "B";
        if (D_Order("OrderTime") != ""){
            DateTime compareTime = DateTime.Parse( D_Order("OrderTime") );
            if( DateTime.Now.CompareTo( compareTime ) >= 0 ){
                D_Order("CustomerName", "");
            }
        }
        ListName();
    }

    void ListName(){
        // These lines read the slot properties directly after setting the key, so both slots are
        // tested whatever sOrderName holds; the chosen slot is left in sOrderName for
        // OrderListCreate.
        sImportName = "CustomerName";
        if (D_OrderListA == ""){
            sOrderName = "A";
        } else if (D_OrderListB == ""){
            sOrderName = "B";
        } else { Debug.Log("リストはいっぱいです"); return; }
        // 注文を生成
        OrderListCreate();
    }

    void OrderListCreate(){
        Debug.Log("注文を生成 ："+sOrderName);
        // 名前を選択
        string sCN = "Order_Customer_Name_"+ iRandom(0, 62);
        D_Order("CustomerName", sCN);
        txtName.text = L10N.Key(sCN);
        // 期限時間）
        DateTime nextTime = DateTime.Now.AddMinutes( J_Data.iValue("OrderTime", "value") );
        D_Order("OrderTime", nextTime.ToString());

        int minT = J_Data.iValue("NextOrderMin", "value");
        int maxT = J_Data.iValue("NextOrderMax", "value");
        // Creating an order also resets the global next-order time, using the same rule as
        // completion and cancel.
        int iWTtime = UnityEngine.Random.Range(minT, maxT);
        DB.D_OrderTimeNext = DateTime.Now.AddMinutes( iWTtime );
 
        // 電話テキスト
        int iRandomTalk = iRandom(1, 31);

        ReloadTalk( iRandomTalk );
        D_Order("TalkNumber", iRandomTalk.ToString());

        // Only breads with a value of at least 3 in DB.D_Bread are offered. If none qualify, the
        // list is empty and indexing it below throws.
        List<string> bread = new List<string>();
        foreach(KeyValuePair<string, int> item in DB.D_Bread){
            if (item.Value >= 3){
                bread.Add( item.Key );
            }
        }
        // パンの選択
        string sRandomBreadName1 = bread[ iRandom(0, bread.Count) ];
        string sRandomBreadName2 = bread[ iRandom(0, bread.Count) ];

        D_Order("BreadName_0", sRandomBreadName1);
        D_Order("BreadName_1", sRandomBreadName2);

        txtBreadNameA.text = L10N.Key( D_Order("BreadName_0") );
        txtBreadNameB.text = L10N.Key( D_Order("BreadName_1") );
        ReloadImage(imgBreadA, D_Order("BreadName_0") );
        ReloadImage(imgBreadB, D_Order("BreadName_1") );

        // A roll of 0 to 3 gives 5, 4 to 7 gives 10, and 8 to 9 gives 15, so the odds are 40, 40
        // and 20 percent.
        int iRandomBreadCount1 = iRandom(0, 10);
        if (iRandomBreadCount1 < 4) { iRandomBreadCount1 = 5;
        } else if (iRandomBreadCount1 < 8) { iRandomBreadCount1 = 10;
        } else { iRandomBreadCount1 = 15; }
        // パンの個数の決定
        int iRandomBreadCount2 = iRandom(0, 10);        
        if (iRandomBreadCount2 < 4) { iRandomBreadCount2 = 5;
        } else if (iRandomBreadCount2 < 8) { iRandomBreadCount2 = 10;
        } else { iRandomBreadCount2 = 15; }

        D_Order("BreadCount_0", iRandomBreadCount1.ToString());
        D_Order("BreadCount_1", iRandomBreadCount2.ToString());

        txtBreadCountA.text = "x"+ D_Order("BreadCount_0");
        txtBreadCountB.text = "x"+ D_Order("BreadCount_1");

        // The packed counts start at zero; OrderListShow.TapPack raises them toward BreadCount.
        D_Order("InBreadCount_0", "0");
        D_Order("InBreadCount_1", "0");

        // 個数
        if (bRandom || sRandomBreadName1 == sRandomBreadName2) {
            D_Order("OrderCount", "1");
            // Setting the second count to "0" keeps InBreadCount_1 equal to BreadCount_1, so a
            // single-bread order can still reach the delivery state, and the rewards below count
            // no second bread.
            D_Order("BreadCount_1", "0");
            iRandomBreadCount2 = 0;
        } else {
            D_Order("OrderCount", "2");
        }

        // 報酬決め
        string sRewardName1 =  "price";
        D_Order("RewardName_0", sRewardName1);
        // Coin reward is price times count for both breads, e.g. 5 of a 20-coin bread plus 10 of a
        // 30-coin bread gives 400.
        int iRewardCount1 = J_Bread.iValue( sRandomBreadName1, sRewardName1 ) * iRandomBreadCount1;
        iRewardCount1 += J_Bread.iValue( sRandomBreadName2, sRewardName1 ) * iRandomBreadCount2;
        D_Order("RewardCount_0", iRewardCount1.ToString());

        // iRandom(0, 2) returns 0 or 1, so heart and ticket are equally likely.
        string sRewardName2 = iRandom(0, 2) != 0 ? "heart" : "ticket";
        D_Order("RewardName_1", sRewardName2);
        // The second reward uses the second bread's rate times the average count, with integer
        // division. For example, a rate of 2 and counts 5 and 10 give 2 * 7 = 14. In a
        // single-bread order the count is halved, for example 10 becomes 5, while the rate still
        // comes from the second bread.
        int iRewardCount2 = J_Bread.iValue( sRandomBreadName2, sRewardName2 ) * ((iRandomBreadCount2+iRandomBreadCount1)/2);
        D_Order("RewardCount_1", iRewardCount2.ToString());

        // 演出
        iCoin = 0;
        iTicket = 0;
        iHeart = 0;

        gRewardCoin.SetActive( false );
        gRewardTicket.SetActive( false );
        gRewardHeart.SetActive( false );

        // The rewards are read back from the stored strings, so the preview matches what
        // OrderCompleteManager later pays.
        Reward( D_Order( "RewardName_0" ), int.Parse( D_Order( "RewardCount_0" ) ) );
        Reward( D_Order( "RewardName_1" ), int.Parse( D_Order( "RewardCount_1" ) ) );

        // The second bread row is shown only for a two-bread order.
        gBreadB.SetActive( D_Order( "OrderCount" ) == "2" );

        ReloadFashion();
    }
    private int iCoin, iTicket, iHeart;
    /// <summary>
    /// Any name other than "ticket" or "heart" counts as coins, and all three labels are rewritten
    /// after each call.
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

    // セリフを選択
    private void ReloadTalk( int _iTalkNumber ) {
        string sTalkX = L10N.Key( "Order_Call_"+ _iTalkNumber );
        tTalkText.GetComponent<SpeechSystem>().Send( sTalkX );
    }
    // パンの画像生成
    private void ReloadImage( Image _image, string _name ) {
        // Sprites come from the atlas under "bread_" plus the stored bread name, and SetNativeSize
        // resizes the Image to fit each one.
        _image.sprite = saBread.GetSprite("bread_"+ _name );
        _image.SetNativeSize();
    }
    
    // ファッション
    private void ReloadFashion(){
        // Both keys are stored as "" first, so a customer who wears nothing is saved that way, and
        // the list and completion screens hide that accessory.
        gHat.SetActive(false);
        gGlass.SetActive(false);
        D_Order("hat", "");
        D_Order("glass", "");

        int iHat = iRandom(0, 10);
        // A roll of 0 to 7 out of 10 means an 80 percent chance of a hat.
        if (iHat < 8) {
            gHat.SetActive(true);
            ShowFashion(gHat, "hat");
        }

        int iGlass = iRandom(0, 10);
        // A roll of 0 to 2 out of 10 means a 30 percent chance of glasses.
        if (iGlass < 3) {
            gGlass.SetActive(true);
            ShowFashion(gGlass, "glass");
        }

    }
    
    /// <summary>
    /// The texture names in Fashion/category are the choices. The loop redraws while it picks
    /// "default" or "cock_gold", so the folder needs at least one texture with another name.
    /// </summary>
    private void ShowFashion(GameObject _gFashion, string _sCategory) {
        string sLogName = "Fashion/"+_sCategory;
        Texture2D[] texture = Resources.LoadAll<Texture2D>(sLogName);

        int iTextureNumber = UnityEngine.Random.Range(0, texture.Length);

        while (texture[iTextureNumber].name == "default" || texture[iTextureNumber].name == "cock_gold"){
            iTextureNumber = UnityEngine.Random.Range(0, texture.Length);
        }

        Sprite[] sprites = Resources.LoadAll<Sprite>(sLogName +"/"+ texture[iTextureNumber].name);
        // Index 1 of the sprites under that texture's path is the same index the list and
        // completion screens use when they rebuild from the stored name.
        _gFashion.GetComponent<Image>().sprite = sprites[1];

        // Data
        D_Order( _sCategory , texture[iTextureNumber].name );
    }

    private int iRandom(int mini, int max){
        return UnityEngine.Random.Range(mini, max);
    }
    private bool bRandom => UnityEngine.Random.value > 0.5;

    #region Data
        private string sImportName = "";
        private string sOrderName = "";

        /// <summary>
        /// The getter first stores the key in sImportName, which the slot properties below then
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
