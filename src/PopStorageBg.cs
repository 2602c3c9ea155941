using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using DG.Tweening;

/// <summary>
/// ポップストレージBG
/// </summary>
public class PopStorageBg : MonoBehaviour
{
	[SerializeField]private GameObject g_btnUpgrade; //アップグレードボタン
	[SerializeField]private GameObject g_Lv1; //lv1のストレージ
	[SerializeField]private GameObject g_Lv2; //lv2のストレージ
	[SerializeField]private GameObject g_Lv3; //lv3のストレージ
	[SerializeField]private PopContents popContents; //Getで親を参照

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
    
    void Update()
    {
        
    }
    
    void OnDisable()
    {
        
    }

    /// <summary>
    /// レベルによる表示を一括更新
    /// </summary>
    private void Reload()
    {
		// 一旦リセット
		AllShow(false);
		// Level 1 and any unexpected level show the Lv1 object through the default branch.
		LevelObject(D_Level).SetActive(true);
		// 最大レベル以下の時はupgradeを表示
		if(D_Level < 3)
		{
			// The upgrade button appears only below level 3; at level 3 or past it AllShow leaves it hidden.
			g_btnUpgrade.SetActive(true);
			g_btnUpgrade.GetComponent<Button>().interactable = CoinCheck;
		}
    }

	// upgradeボタンタップでlevel up
	public void Tap_LevelUp()
	{
		// お金を減らす
		D_Coin -= Json_Cost;
		// Coins are taken before the level rises, because Json_Cost reads the row of the current level.
		++D_Level;
		// BG更新
		popContents.Reload();
	}

	/// <summary>
	/// ボタンアクティブ化用
	/// </summary>
	/// <returns></returns>
	private bool CoinCheck
	{
		get{ return D_Coin >= Json_Cost; }
	}

	/// <summary>
	/// 一括表示を
	/// </summary>
	/// <param name="bool"></param>
	private void AllShow(bool b)
	{
		g_btnUpgrade.SetActive(b);
		g_Lv1.SetActive(b);
		g_Lv2.SetActive(b);
		g_Lv3.SetActive(b);
	}
		
	/// <summary>
	/// レベル毎に対象表示
	/// </summary>
	/// <param name="iLevel"></param>
	/// <returns></returns>
	private GameObject LevelObject(int iLevel)
	{
		switch(iLevel)
		{
			case 3:
				return g_Lv3;
			case 2:
				return g_Lv2;
			default:
				return g_Lv1;
		}
	}

	//-----------------------------------

	// 共通
	private int D_Coin
	{
		get{ return Count.Coin; }
		set{ Count.Coin = value; }
	}

	private int D_Level
	{
		get{ return DB.Val(DB.D_Level, "Storage"); }
		set{ DB.D_Level = DB.Val(DB.D_Level, "Storage", value); }
	}

	// 次のレベルへのアップグレード費用
	private int Json_Cost
	{
		// At level 1 this reads the "Storage_Lv_1" cost of going to level 2; int.Parse throws if the
		// entry is missing or not numeric.
		get{ return int.Parse(J_InData.instance.Key("Storage_Lv_" + D_Level, "cost")); }
	}
}
