/*
 * Each time the object is enabled, this settles the bread tray. For each tray entry with a count
 * of at least 1, it adds that bread's price from the bread data to the coin total, raising the
 * price for "@good" entries, and logs the sale; then it empties the tray. The "@good" suffix is
 * removed for the price lookup and turned into "Good" for the per-bread log key.
 */
using System.Collections.Generic;
using DG.Tweening;//DOTween
using UnityEngine;

public class EventTrayBread : MonoBehaviour
{
    private void Awake()
    {
    }

    private void OnEnable()
    {
        CheckTray();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnDisable()
    {
    }
    //=================================================
    //試験を行い支払いグッズを取得
    private void CheckTray()
    {
        int total = 0;
        foreach( var tray in DB.D_TrayBread )
        {
            if( tray.Value >= 1 )//------ 個数チェック
            {
                string sName = tray.Key;
                D_TrayBread( sName, -1 );
                
                float f = Json_Price( sName.Replace( "@good", "" ) );
                // Good bread pays 20% more, rounded up per item: a price of 25 pays 30, a price of
                // 26 pays 32 (31.2 rounded up).
                // Times 6 over 5 keeps a whole result whole, where times 1.2f makes 25 into 30.000001.
                if( sName.Contains( "@good" ) ) f = f * 6f / 5f;//===== グッド補正
                
                total += (int)Mathf.Ceil( f );
                LogBuyName( sName );
            }
        }
        // Coins and the sales log receive one total after the loop, and Clear leaves the tray
        // empty for the next settlement.
        Count.Coin += total;
        LogClass.Set( "SalesMoney", total );
        DB.D_TrayBread.Clear();
    }
    private void LogBuyName( string _Name )
    {
        LogClass.Set( "SellBread" );
        LogClass.Set( "Sell" + _Name.Replace("@good","") );
        if( _Name.Contains("@good") ) 
        {
            LogClass.Set( "SellGoodBread" );
            LogClass.Set( "Sell" + _Name.Replace("@good","Good") );
        }
    }    
    //-------------
    private void D_TrayBread( string _bread, int _count )
    {
        Dictionary<string, int> d = DB.D_TrayBread;
        if( d.ContainsKey( _bread ) )   d[_bread] += _count;
        else                            d.Add(_bread, _count);
        DB.D_TrayBread = d;
    }
    private int Json_Price( string _sBreadName )
    {
        // int.Parse throws if the price field is not a whole number.
        return int.Parse( J_InBread.instance.Key( _sBreadName, "price" ) );
    }



}
