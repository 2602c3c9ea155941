using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using DG.Tweening;

/// <summary>
/// ポップオーブンBG
/// </summary>
public class PopOvenBg : MonoBehaviour
{
    [SerializeField] private string OvenName; //オーブン名
	[SerializeField] private GameObject g_btnUpgrade; //アップグレードボタン
	[SerializeField] private GameObject g_Lv0; //Lv0のオーブン
	[SerializeField] private GameObject g_Lv1; //Lv1のオーブン
	[SerializeField] private GameObject g_Lv2; //Lv2のオーブン
	[SerializeField] private GameObject g_Lv3; //Lv3のオーブン
	[SerializeField] private GameObject g_Lv4; //Lv4のオーブン
    [SerializeField] private PopContents popContents; //Getで親を参照
    [SerializeField] private AllObjectShow scAllShow; //オーブン数でグレードアップUI表示

    /// <summary>
    /// 初期化
    /// </summary>
    void Awake()
    {
        
    }

    void OnEnable()
    {
        Reload();
    }

    void Start()
    {
        
    }
    
    /// <summary>
    /// アップデート
    /// </summary>
    void Update()
    {
        
    }
    
    /// <summary>
    /// ゲームクローズ
    /// </summary>
    void OnDisable()
    {
        
    }

    /// <summary>
    /// レベルによきオーブン表示
    /// </summary>
    private void Reload()
    {
        // 一旦リセット
        AllShow(false);
        // Any level outside 1..4, including 0 or a value above 4, shows the Lv0 object through the
        // default branch.
        LevelObject(D_Level).SetActive(true);
        // 最大レベル以下の時はupgradeを表示
        if(D_Level != 4)
        {
            // The button's cost text and enabled state are refreshed on every enable, so coin
            // changes made while closed show up on reopen.
            g_btnUpgrade.SetActive(true);
            // ボタンのテキストアップデート
            g_btnUpgrade.transform.Find("txt_coin").GetComponent<Text>().text = Json_Cost.ToString();
            // コイン足りるかチェックしてボタンの有効化
            g_btnUpgrade.GetComponent<Button>().interactable = CoinCheck;
        }
    }

    // UpgradeボタンタップでLvUPする
    public void Tap_LevelUp()
    {
        // お金を減らす
        D_Coin -= Json_Cost;
        // Coins are taken before the level rises, because Json_Cost reads the row of the current
        // level.
        ++D_Level;
        // 親を更新
        popContents.Reload();
        // 子供をグレードアップ処理させる
        scAllShow.Reload();
    }

    /// <summary>
    /// 一括表示
    /// </summary>
    /// <param name="bool"></param>
    private void AllShow(bool b)
    {
        g_btnUpgrade.SetActive(b);
        g_Lv0.SetActive(b);
        g_Lv1.SetActive(b);
        g_Lv2.SetActive(b);
        g_Lv3.SetActive(b);
        g_Lv4.SetActive(b);
    }

    /// <summary>
    /// ボタンアクティブ化用
    /// </summary>
    /// <returns></returns>
    private bool CoinCheck
    {
        get { return D_Coin >= Json_Cost; }
    }

    /// <summary>
    /// レベル毎の対象レベルオブジェクト返す
    /// </summary>
    /// <param name="iLevel"></param>
    /// <returns></returns>
    private GameObject LevelObject(int iLevel)
    {
        switch(iLevel)
        {
            case 4:
                return g_Lv4;
            case 3:
                return g_Lv3;
            case 2:
                return g_Lv2;
            case 1:
                return g_Lv1;
            default:
                return g_Lv0;
        }
    }

    //-----------------------------------保存データ
    // レベル
    private int D_Level
    {
        // The level is saved per oven under OvenName, so each PopOvenBg needs a distinct name in
        // the inspector.
        get { return DB.Val(DB.D_Level, OvenName); }
        set { DB.D_Level = DB.Val(DB.D_Level, OvenName, value); }
    }

    // コイン
    private int D_Coin
    {
        get { return Count.Coin; }
        set { Count.Coin = value; }
    }

    // 次のレベルへのアップグレード費用
    private int Json_Cost
    {
        // The key looks like "<OvenName>_Lv_<level>", as in the other upgrade panels; at level 2 it
        // reads the "_Lv_2" cost of going to level 3.
        // int.Parse throws if the entry is missing or not a number.
        get { return int.Parse(J_InData.instance.Key(OvenName + "_Lv_" + D_Level, "cost")); }
    }
}
