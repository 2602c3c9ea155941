/*
 * Every five seconds, once the "Tutorial" flag is true and the screen is not "Cook", this turns on
 * indicator objects on the main buttons. gMake comes on when any of three ovens holds bread whose
 * finish time has passed, and gField comes on when no growing plot still has time left. The tap
 * handlers hide their indicator and set the timer to 3, so the next check runs two seconds later.
 * CheckMake sets the shared xOven field before each read, and the D_OvenBread and D_OvenTime
 * properties use it as the key into the oven tables.
 */
using System;
using UnityEngine;

public class Batch_MainButton : MonoBehaviour
{
    [SerializeField] private GameObject gField;
    [SerializeField] private GameObject gMake;
    [SerializeField] private GameObject gShop;
    [SerializeField] private GameObject gHall;
    /// <summary>
    /// Accumulates Time.deltaTime; Update acts only once it reaches 5.
    /// </summary>
    private float xTime;
    /// <summary>
    /// Oven key read by D_OvenBread and D_OvenTime, so it must be set before either property is
    /// used.
    /// </summary>
    private string xOven;

        /// <summary>
        /// オブジェクトが初期化される際に呼ばれます
        /// </summary>
    private void Awake()
    {
    }


    /// <summary>
    /// オブジェクトが有効になった際に呼ばれます
    /// </summary>
    private void OnEnable()
    {
    }
    private void Start()
    {
    }
    private void Update()
    {
        xTime += Time.deltaTime;
        if( xTime < 5f ) return;
        xTime = 0f;

        if( EventClass.GetBool("Tutorial") != true ) return;
            
        if( CD.C_ScreenName == "Cook" ) return;
        CheckMake();
        CheckField();
    }





    /// <summary>
    /// オブジェクトが無効になった際に呼ばれます
    /// </summary>
    private void OnDisable()
    {
    }


    public void TapHall()
    {
        // Leaves both indicators as they are and only shortens the wait before the next check.
        xTime = 3f;
    }
    public void TapMake()
    {
        gMake.SetActive( false );
        xTime = 3f;
    }
    public void TapField()
    {
        gField.SetActive( false );
        xTime = 3f;
    }

    void CheckMake()
    {
        if( CD.C_ScreenName == "Make" ) return;
        if( gMake.activeSelf == true ) return;

        xOven = "Oven_0";
        if( D_OvenBread != "" )
        {
            bool b = System.DateTime.Compare( System.DateTime.Now, D_OvenTime ) > 0;
            // ORing with the current state means an oven that is still baking cannot turn off an
            // indicator that an earlier oven turned on.
            gMake.SetActive( gMake.activeSelf || b );
        }

        xOven = "Oven_1";
        if( D_OvenBread != "" )
        {
            bool b = System.DateTime.Compare( System.DateTime.Now, D_OvenTime ) > 0;
            gMake.SetActive( gMake.activeSelf || b );
        }

        xOven = "Oven_2";
        if( D_OvenBread != "" )
        {
            bool b = System.DateTime.Compare( System.DateTime.Now, D_OvenTime ) > 0;
            gMake.SetActive( gMake.activeSelf || b );
        }
    }
    void CheckField()
    {
        if( CD.C_ScreenName == "Field" ) return;
        if( gField.activeSelf == true ) return;

        foreach( var T in DB.D_GrowsCompleteTime )
        {
            TimeSpan ts = T.Value - System.DateTime.Now;
            // Any plot whose completion time is still ahead ends the check with the indicator off;
            // with no plots at all the loop is skipped and the indicator turns on.
            if( ts.TotalSeconds > 0 ) return;
        }
        gField.SetActive( true );
    }
    string D_OvenBread
    {
        get{ return DB.Val( DB.D_OvenBread, xOven ); }
        set{ DB.D_OvenBread = DB.Val( DB.D_OvenBread, xOven, value ); }
    }
    System.DateTime D_OvenTime
    {
        get{ return DB.Val( DB.D_OvenTime, xOven ); }
        set{ DB.D_OvenTime = DB.Val( DB.D_OvenTime, xOven, value ); }
    }




}
