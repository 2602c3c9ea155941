/*
 * Drives the incoming order call on the hall telephone. Every 60 seconds, Update decides from
 * DB.D_OrderTimeNext whether to show the ringing gCall object, and SetNextOrderTime picks the next
 * call time and schedules a push notification. Tap_Telephone opens the call popup while ringing
 * and the order list otherwise; ReloadShowMemo shows one memo for each filled order slot.
 */
using System;
using UnityEngine;

public class TapPopTelephone : MonoBehaviour
{
    [SerializeField] private GameObject g_PopCall;
    [SerializeField] private GameObject g_PopList;
    [SerializeField] private GameObject gMemo_0;
    [SerializeField] private GameObject gMemo_1;
    [SerializeField] private GameObject gCall;
    [SerializeField] private AudioClip acCall;
    private float xTime;

        /// <summary>
        /// オブジェクトが初期化される際に呼ばれます
        /// </summary>
    private void Awake()
    {
    }


    private void Start()
    {
        gCall.SetActive( false );
        ReloadShowMemo();
    }
    private void Update()
    {
        xTime += Time.deltaTime;
        if( xTime < 60f ) return;
        xTime = 0;
        // No calls come before the "SellToast" log count reaches 1, or while CD.C_AdShowEvent is
        // set.
        if( DB.Val( DB.D_LogInt, "SellToast" ) < 1 ) return;
        if( CD.C_AdShowEvent ) return;

        // A call still showing at the next check was left unanswered; it is dropped and a new time
        // is drawn.
        if( gCall.activeSelf )
        {
            gCall.SetActive( false );
            SetNextOrderTime();
            return;
        }

        TimeSpan ts = DB.D_OrderTimeNext - System.DateTime.Now;
        double TotalMinute = ts.TotalMinutes;
        
        if( TotalMinute > 0 ) return;

        // This branch runs once the scheduled time is more than 60 minutes past. Between 0 and 60
        // minutes past, the phone rings only if an order slot is empty; otherwise the time is
        // redrawn.
        if( TotalMinute < -60 )//----- 残り時間60分切った
        {
            if( gCall.activeSelf ) return;
            SE.Play( acCall );
            gCall.SetActive( true );
            return;
        }

        //---------- もし、鳴ってないのに注文ボックスが処理されていなかった場合
        if( D_OrderListA_Name == "" || D_OrderListB_Name == "" )
        {
            SE.Play( acCall );
            gCall.SetActive( true );
            return;
        }
        SetNextOrderTime();
    }


    /// <summary>
    /// UIのタップイベント用
    /// </summary>
    public void Tap_Telephone()
    {
        if( CD.C_ScreenName != "Hall" ) return;//============== Hallのみ
        if( gCall.activeSelf )
        {
            g_PopCall.SetActive( true );
            gCall.SetActive( false );
        }
        else g_PopList.SetActive( true );
    }


    /// <summary>
    /// 受注確認
    /// </summary>
    public void ReloadShowMemo()
    {
        gMemo_0.SetActive( D_OrderListA_Name != "" );
        gMemo_1.SetActive( D_OrderListB_Name != "" );
    }


    /// <summary>
    /// 次の電話の時間をセット
    /// </summary>
    void SetNextOrderTime()
    {
        int MinMin = J_Data.iValue( "NextOrderMin", "value" );
        int MaxMin = J_Data.iValue( "NextOrderMax", "value" );

        // Random.Range with ints excludes the max: with a min of 30 and a max of 60, the delay is
        // 30 to 59 minutes.
        int random = UnityEngine.Random.Range( MinMin, MaxMin );
        System.DateTime dt = System.DateTime.Now.AddMinutes( random );
        DB.D_OrderTimeNext = dt;
        SetPushTime( dt );
    }
    /// <summary>
    /// フレーバープッシュ
    /// </summary>
    /// <param name="_dt"></param>
    void SetPushTime(System.DateTime _dt )
    {
        // The push fires one hour after the call time, the same delay after which Update rings
        // whatever the order slots hold.
        _dt = _dt.AddHours( 1 );
        string Title = L10N.Key( "App_Title" );
        string Text = L10N.Key( "Push_Call_Text" );
        M_Notification.instance.SetEntry( _dt, Title, Text );  
    }
    string D_OrderListA_Name => DB.Val( DB.D_OrderListA, "CustomerName" );  
    string D_OrderListB_Name => DB.Val( DB.D_OrderListB, "CustomerName" );  
}
