/*
 * Keeps game state as named keys in the Easy Save 3 (ES3) store, exposed as static properties.
 * Each getter and setter works out its storage key from its own accessor name by reflection. The
 * getter checks that the key exists, then either loads a value of the property's type or returns a
 * default. The setter passes the value to the eSave overload that matches its type. The Val
 * extension methods read dictionary entries with defaults and insert or update entries, so callers
 * can read a dictionary property, change it with Val and assign it back. Four getters store their
 * default on first read, and ResetData deletes stored data.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using UnityEngine;
using static System.Linq.Enumerable;

/// <summary>
/// Static and non-generic, which C# requires for a class that declares the Val extension methods
/// further down.
/// </summary>
public static class DB
{
    //==============================
    //  保存用変数
    //==============================
    public static int D_Coin
    {
        // Inside this getter, MethodBase.GetCurrentMethod().Name is "get_D_Coin" and Cut drops the
        // first four characters, so the ES3 key is "D_Coin". The name is computed twice per read,
        // once for the existence check and once for the load. When the key is absent, the default
        // 0 is returned but not stored. Renaming the property changes its key, so values saved
        // under the old name are no longer read.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        // Here the accessor name is "set_D_Coin", which Cut also turns into "D_Coin", so the
        // setter writes to the key the getter reads. The int overload of eSave is chosen because
        // value is an int.
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    } 
    //ハート
    public static int D_Heart
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
     //チケット
    public static int D_Ticket
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //スタンプ
    public static int D_Stamp
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //ゴールドチケット
    public static int D_GoldTicket
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    
    //レビュー評価=============================
    public static float D_Ratings
    {
        // Same key scheme with float loading. A missing key reads as 0f, which cannot be told
        // apart from a stored zero.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eF(Cut(MethodBase.GetCurrentMethod().Name)):0f; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }    
    //所持品=============================
    public static Dictionary<string,int> D_Inventory
    {
        // A missing key yields a fresh empty dictionary that is not stored. Changes to any
        // returned dictionary persist only when it is assigned back through the setter, e.g. var d
        // = DB.D_Inventory; d.Val("k", 1); DB.D_Inventory = d.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //お店レベル=============================
    public static Dictionary<string,int> D_Level
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //作ったパン=============================
    public static Dictionary<string,int> D_Bread
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //福引
    public static int D_LotterySix
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }    

    //ゲームバージョン
    public static string D_GameVersion
    {
        // Without a stored value this reads "1.0.0" on every call, and nothing is written until
        // the setter is used.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eS(Cut(MethodBase.GetCurrentMethod().Name)):"1.0.0"; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //服持ち
    public static Dictionary<string,bool> D_FashionHave
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elB(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,bool>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    //お客さん速く歩くよ
    public static bool D_CustomerSpeedUp
    {
        // A missing key reads as false, so a flag that was never set and one stored as false look
        // the same.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eB(Cut(MethodBase.GetCurrentMethod().Name)):false; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    
    //パンをトレに置いている数（セット用）
    public static Dictionary<string,int> D_TrayBread
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    //インテリアセット
    public static Dictionary<string,string> D_InteriorSet
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elS(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,string>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    //インテリア量
    public static Dictionary<string,int> D_InteriorHave
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }    
    //インテリアNEW
    public static Dictionary<string,int> D_InteriorNew
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }    

    //チケットショップ更新日
    public static DateTime D_TicketShopRefresh
    {
        // The default is DateTime.Now taken at the moment of the read and not stored, so two reads
        // with no saved value return different times.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eT(Cut(MethodBase.GetCurrentMethod().Name)):DateTime.Now; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //チケットショップ
    public static Dictionary<string,string> D_ShopInterior
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elS(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,string>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //オーブン生地
    public static string D_OvenDough
    {
        // A missing key reads as an empty string.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eS(Cut(MethodBase.GetCurrentMethod().Name)):""; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }  
    //オーブンで作っているパン
    public static Dictionary<string,string> D_OvenBread
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elS(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,string>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }  
    //オーブンの時間
    public static Dictionary<string,DateTime> D_OvenTime
    {
        // Loads a whole dictionary of times under one key. Individual missing entries read through
        // Val also fall back to DateTime.Now.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elT(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,DateTime>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    //保管棚のパンの量
    public static Dictionary<string,int> D_StorageBreadCount
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //バスケットのパンの情報
    public static Dictionary<string,int> D_BasketBreadCount
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //バスケットのパンの情報
    public static Dictionary<string,string> D_BasketBreadName
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elS(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,string>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //バスケットのパンの状態
    public static Dictionary<string,bool> D_BasketBreadBad
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elB(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,bool>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //バスケットのパンの時間
    public static Dictionary<string,DateTime> D_BasketBreadTime
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elT(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,DateTime>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    
    //ドリンクサーバーの初期値数
    public static Dictionary<string,int> D_DrinkServerCount
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //保管機
    public static int D_Machine
    {
        // Plain int counter with default 0, using the same key scheme as D_Coin.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //育つ終わる
    public static Dictionary<string,DateTime> D_GrowsCompleteTime
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elT(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,DateTime>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //育つ時間
    public static Dictionary<string,float> D_GrowsSecondsMax
    {
        // The only property loading a float-valued dictionary, through elF and the matching eSave
        // overload.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elF(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,float>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    //ワーク
    public static Dictionary<string,int> D_Todo
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //ワーク達成
    public static Dictionary<string,bool> D_Complete
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elB(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,bool>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //簡単ワーク名
    public static Dictionary<string,string> D_TodoEasyName
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elS(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,string>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //簡単ワークの必要数
    public static Dictionary<string,int> D_TodoEasyCount
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //簡単ワーク状態
    public static Dictionary<string,int> D_TodoEasyStatus
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //簡単ワーク更新日
    public static DateTime D_TodoEasyRefresh
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eT(Cut(MethodBase.GetCurrentMethod().Name)):DateTime.Now; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //毎日ワーク名
    public static Dictionary<string,string> D_TodoDailyName
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elS(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,string>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //実績スタート
    public static Dictionary<string,int> D_TodoDailyCountStart
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //毎日ワーク更新時間
    public static int D_TodoDailyGetTime
    {
        // Stored as a plain int. When nothing is saved it reads 0.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    

    //毎日ワーク報酬受け取ったか
    public static bool D_TodoDailyGetReward
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eB(Cut(MethodBase.GetCurrentMethod().Name)):false; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
        //イベントのチャレンジレベルリスト
    public static Dictionary<string,int> D_EventTodoLevel
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //容器
    public static Dictionary<string,string> D_OrderListA
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elS(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,string>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    /// <summary>
    /// Stored under its own key "D_OrderListB", separate from D_OrderListA, because each key comes
    /// from its own property name.
    /// </summary>
    public static Dictionary<string,string> D_OrderListB
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elS(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,string>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //次オーダー
    public static DateTime D_OrderTimeNext
    {
        // When no value exists, it computes now plus one minute and stores it through the setter
        // before returning it. The first read therefore fixes the time, and later reads return the
        // same stored moment instead of moving forward. Example: a first read at 12:00:00 stores
        // and returns 12:01:00, and a read at 12:00:30 still returns 12:01:00.
        get{ if(eExi(Cut(MethodBase.GetCurrentMethod().Name))){return eT(Cut(MethodBase.GetCurrentMethod().Name));}else{DateTime r = DateTime.Now.AddMinutes(1);D_OrderTimeNext = r;return r;} }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    //レシピ本ニューかどうか
    public static Dictionary<string,int> D_RecipeBookNew
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    //ログインボーナス報酬受け取ったか
    public static int D_LoginBonusGetTime
    {
        // Int with default 0, stored under "D_LoginBonusGetTime" like every other int property.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //今何回目かの受け取り
    public static int D_LoginBonusGetCount
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):0; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //今回の退化名
    public static Dictionary<string,string> D_LoginBonusName
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elS(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,string>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //次広告
    public static bool D_LoginBonusAd
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eB(Cut(MethodBase.GetCurrentMethod().Name)):false; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }



    //DB記録用
    public static Dictionary<string,int> D_LogInt
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }    
    public static Dictionary<string,int> D_Event
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }    
    public static Dictionary<string,int> D_Volume
    {
        // On first read it stores an empty dictionary through the setter, so the key exists
        // afterwards and later reads load from storage. A caller still has to assign the
        // dictionary back after adding entries.
        get{ if(eExi(Cut(MethodBase.GetCurrentMethod().Name))){return elI(Cut(MethodBase.GetCurrentMethod().Name));}else{var r = new Dictionary<string, int>();D_Volume=r;return r;} }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    } 
    
    public static string D_Localize
    {
        // If nothing is stored, the value is derived from the device language on every read and
        // never saved: Japanese gives "jp", Simplified Chinese "zh_cn", Traditional Chinese
        // "zh_tw", Korean "ko", and any other language "en". Until something assigns D_Localize, a
        // change of device language changes the result.
        get{  if(eExi(Cut(MethodBase.GetCurrentMethod().Name))){return eS(Cut(MethodBase.GetCurrentMethod().Name));}else{switch(Application.systemLanguage){case SystemLanguage.Japanese: return "jp";case SystemLanguage.ChineseSimplified: return "zh_cn";case SystemLanguage.ChineseTraditional: return "zh_tw";case SystemLanguage.Korean: return "ko"; default: return "en";}} }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    } 
    
    public static string D_BGM
    {
        // Falls back to a fixed track-name string when nothing is stored. The fallback is not
        // written.
        get{  return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eS(Cut(MethodBase.GetCurrentMethod().Name)):"FairyBakery"; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    } 

    //確認用
    public static string S_RemoteAppVersion
    {
        // With no stored value this returns Application.version, the running build's version
        // string, so an unset value matches the local app version.
        get{  return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eS(Cut(MethodBase.GetCurrentMethod().Name)):Application.version; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    } 
    public static DateTime S_UpdatePopTime
    {
        // The default is one day before the current time and is not stored, so an unset value
        // always reads as already in the past.
        get{  return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eT(Cut(MethodBase.GetCurrentMethod().Name)):DateTime.Now.AddDays(-1.0); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    } 

    //システムイベント発生フラグ
    public static Dictionary<string,bool> D_SystemEvent
    {
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elB(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,bool>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //=============
    //  広告関連
    //=============
    //次動画再生時間
    public static Dictionary<string,DateTime> D_AdTime
    {
        // One DateTime per string key, saved and loaded as a single dictionary.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elT(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,DateTime>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    public static Dictionary<string,int> Log_Event
    {
        // Cut only removes the accessor prefix, so the key is "Log_Event". Property prefixes such
        // as D_, S_, F_ and Log_ all stay part of the key.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?elI(Cut(MethodBase.GetCurrentMethod().Name)):new Dictionary<string,int>(); }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }

    //=============
    //  時刻調整
    //=============
    //UUID
    public static string F_UUID
    {
        // Guid format "N" gives 32 hex digits with no hyphens. The new id is stored on first read,
        // so later reads return it until the stored data is removed.
        get{ if(eExi(Cut(MethodBase.GetCurrentMethod().Name))){return eS(Cut(MethodBase.GetCurrentMethod().Name));}else{string r = System.Guid.NewGuid().ToString("N");F_UUID = r;return r;} }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //F_MiniID
    public static string F_MiniID
    {
        get{ if(eExi(Cut(MethodBase.GetCurrentMethod().Name))){return eS(Cut(MethodBase.GetCurrentMethod().Name));}
        
        // The alphabet has 62 characters: 10 digits, 26 lowercase letters and 26 uppercase
        // letters.
        string s = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        // UnityEngine.Random.Range with int arguments excludes the upper bound, so the index runs
        // from 0 to 61 and Substring(index, 1) takes a single character.
        var a = s.Substring(UnityEngine.Random.Range(0, 62), 1);
        var b = s.Substring(UnityEngine.Random.Range(0, 62), 1);
        // Two independent picks give 62 × 62 = 3844 possible ids, e.g. "aZ" or "07".
        var c = a + b;
        // Storing through the setter makes every later read return the same two characters instead
        // of drawing new ones.
        F_MiniID = c;
        return c; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }
    //ズレ時間
    public static int F_DifferenceTime
    {
        // Defaults to int.MinValue when nothing is stored, so a stored difference of 0 still counts as registered.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eI(Cut(MethodBase.GetCurrentMethod().Name)):int.MinValue; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    } 
    
    //タイムトラベラーフラグ
    public static bool F_TimeTraveler
    {
        // A missing key reads as false.
        get{ return eExi(Cut(MethodBase.GetCurrentMethod().Name))?eB(Cut(MethodBase.GetCurrentMethod().Name)):false; }
        set{ eSave(Cut(MethodBase.GetCurrentMethod().Name), value); }
    }  
    
    

    
    
    
    //=============
    //  システム
    //=============
    private static string Cut(string _name)
    {
        // Called only with accessor names that start with "get_" or "set_", four characters long.
        // A name shorter than four characters would make Substring throw
        // ArgumentOutOfRangeException.
        return _name.Substring(4);
    }

    //存在チェック
    private static bool eExi(string str)
    {
        // Every getter calls this before loading, so a missing key goes to the default branch
        // instead of reaching ES3.Load.
        return ES3.KeyExists(str);
    }
    
    //保存読み込み
    private static bool   eB(string str){return ES3.Load<bool> (str);}
    /// <summary>
    /// Each typed loader wraps ES3.Load&lt;T&gt;. T must match the type written for that key, which
    /// the shared property type guarantees as long as the getter and setter agree.
    /// </summary>
    private static int    eI(string str){return ES3.Load<int>  (str);}
    private static float  eF(string str){return ES3.Load<float>(str);}
    private static string eS(string str){return ES3.Load<string>(str);}
    private static DateTime  eT(string str){return ES3.Load<DateTime>(str);}
    private static object eO(string str){return ES3.Load<object>(str);}

    /// <summary>
    /// Dictionary loaders paired with the dictionary eSave overloads. The key and value types of
    /// each must match the saved type.
    /// </summary>
    private static Dictionary<string,bool>   elB(string str){return ES3.Load<Dictionary<string,bool>>  (str);}
    private static Dictionary<string,int>    elI(string str){return ES3.Load<Dictionary<string,int>>  (str);}
    private static Dictionary<string,float>  elF(string str){return ES3.Load<Dictionary<string,float>>(str);}
    private static Dictionary<string,string> elS(string str){return ES3.Load<Dictionary<string,string>>(str);}
    private static Dictionary<string,DateTime>  elT(string str){return ES3.Load<Dictionary<string,DateTime>>(str);}
    private static Dictionary<string,List<object>> eslO(string str){return ES3.Load<Dictionary<string,List<object>>>(str);}

    private static List<bool>   listB(string str){return ES3.Load<List<bool>>  (str);}
    private static List<int>    listI(string str){return ES3.Load<List<int>>  (str);}
    private static List<float>  listF(string str){return ES3.Load<List<float>>(str);}
    private static List<string> listS(string str){return ES3.Load<List<string>>(str);}
    private static List<DateTime> listT(string str){return ES3.Load<List<DateTime>>(str);}
    private static List<object> listO(string str){return ES3.Load<List<object>>(str);}

    //書きこみ処理
    private static void eSave(string str, bool b)
    {
        // C# picks the eSave overload from the static type of the setter's value, so a property's
        // declared type decides what ES3 writes. Changing a property's type changes both the
        // loader and the overload used for its existing key.
        ES3.Save<bool>(str, b);
    }
    private static void eSave(string str, int i)
    {
        ES3.Save<int>(str, i);
    }
    private static void eSave(string str, float f)
    {
        ES3.Save<float>(str, f);
    }
    private static void eSave(string str, string str2)
    {
        ES3.Save<string>(str, str2);
    }
    private static void eSave(string str, DateTime dt)
    {
        ES3.Save<DateTime>(str, dt);
    }

    private static void eSave(string str, Dictionary<string,bool>   dic)
    {
        // Writes the whole dictionary under one key. Saving it again replaces the earlier
        // dictionary rather than merging with it.
        ES3.Save<Dictionary<string,bool    >>(str, dic);
    }
    private static void eSave(string str, Dictionary<string,int>    dic)
    {
        ES3.Save<Dictionary<string,int     >>(str, dic);
    }
    private static void eSave(string str, Dictionary<string,float>  dic)
    {
        ES3.Save<Dictionary<string,float   >>(str, dic);
    }
    private static void eSave(string str, Dictionary<string,string> dic)
    {
        ES3.Save<Dictionary<string,string  >>(str, dic);
    }
    private static void eSave(string str, Dictionary<string,DateTime> dic)
    {
        ES3.Save<Dictionary<string,DateTime>>(str, dic);
    }

    private static void eSave(string str, Dictionary<string,List<object>> dic)
    {
        ES3.Save<Dictionary<string,List<object>       >>(str, dic);
    }


    //Dictionaryをチェック
    public static bool Val(this Dictionary<string,bool> _List, string _Key)
    {
        // Two lookups, ContainsKey and then the indexer. A missing key returns false instead of
        // throwing KeyNotFoundException.
        if(_List.ContainsKey(_Key))
            return _List[_Key];
        else
            return false;
    }
    public static int Val(this Dictionary<string,int> _List, string _Key)
    {
        // A missing key returns 0, so a count that was never recorded reads as zero.
        if(_List.ContainsKey(_Key))
            return _List[_Key];
        else
            return 0;
    }
    public static float Val(this Dictionary<string,float> _List, string _Key)
    {
        // A missing key returns 0f.
        if(_List.ContainsKey(_Key))
            return _List[_Key];
        else
            return 0f;
    }
    public static string Val(this Dictionary<string,string> _List, string _Key)
    {
        // A missing key returns an empty string rather than null.
        if(_List.ContainsKey(_Key))
            return _List[_Key];
        else
            return "";
    }

    public static DateTime Val(this Dictionary<string,DateTime> _List, string _Key)
    {
        // A missing key returns the current time, matching the default of the single DateTime
        // properties.
        if(_List.ContainsKey(_Key))
            return _List[_Key];
        else
            return DateTime.Now;
    }
    
    /// <summary>
    /// Insert-or-update that returns the same dictionary instance, so calls can be chained and the
    /// result assigned back to a property. The value arrives as object and is unboxed with a direct
    /// cast, so it must be boxed as exactly bool or the cast throws InvalidCastException.
    /// </summary>
    public static Dictionary<string,bool>  Val(this Dictionary<string,bool> _List, string _Key, object _value)
    {
        if(_List.ContainsKey(_Key))
            _List[_Key] = (bool)_value;
        else
            _List.Add(_Key,(bool)_value);
        return _List;
    }
    /// <summary>
    /// Unboxing needs the exact type: d.Val("k", 5) stores 5, but d.Val("k", 5L) or d.Val("k", 5f)
    /// throws InvalidCastException, because a boxed long or float cannot be unboxed as int.
    /// </summary>
    public static Dictionary<string,int>  Val(this Dictionary<string,int> _List, string _Key, object _value)
    {
        if(_List.ContainsKey(_Key))
            _List[_Key] = (int)_value;
        else
            _List.Add(_Key,(int)_value);
        return _List;
    }
    public static Dictionary<string,float>  Val(this Dictionary<string,float> _List, string _Key, object _value)
    {
        // A boxed double such as 1.5 throws here, so float literals need the f suffix, e.g. 1.5f.
        if(_List.ContainsKey(_Key))
            _List[_Key] = (float)_value;
        else
            _List.Add(_Key,(float)_value);
        return _List;
    }
    public static Dictionary<string,string>  Val(this Dictionary<string,string> _List, string _Key, object _value)
    {
        // A null value passes the string cast and is stored as null. Any non-string value throws
        // InvalidCastException.
        if(_List.ContainsKey(_Key))
            _List[_Key] = (string)_value;
        else
            _List.Add(_Key,(string)_value);
        return _List;
    }
    public static Dictionary<string,DateTime>  Val(this Dictionary<string,DateTime> _List, string _Key, object _value)
    {
        // The value must be a boxed DateTime. Any other type throws InvalidCastException.
        if(_List.ContainsKey(_Key))
            _List[_Key] = (DateTime)_value;
        else
            _List.Add(_Key,(DateTime)_value);
        return _List;
    }




    //元に戻す
    public static void ResetData()
    {
        // Deletes the ES3 file named "SaveFile.es3". Once the stored keys are gone, getters return
        // their defaults again, and the self-storing ones (order time, volume, UUID, MiniID)
        // create and save fresh values on their next read.
        ES3.DeleteFile("SaveFile.es3");
        // Removes the directory named "Unity" through ES3 as the second step of the reset.
        ES3.DeleteDirectory("Unity");
    }
}
