/*
 * Runs one bread slot of the storage view. Bread sets the bread name, and Reload then shows the
 * saved count, the sprite and the good-bread effects, or deletes the entry once the count reaches
 * 0. A tap waits briefly, then reads PopMain.oData to learn what opened the storage. In delete
 * mode, or when opened from gr_Storage, it opens a QuickPopStorage detail popup; otherwise it
 * treats the value as a basket name and moves as many breads as fit into that basket. Counts,
 * basket contents and finish times live in DB dictionaries keyed by bread or basket name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.U2D;
using DG.Tweening;
using UniRx.Async;

/// <summary>
/// ストレージブレッド
/// </summary>
public class StorageBread : MonoBehaviour
{
    [SerializeField] private GameObject pf_QuickPopStorage;     // パンの詳細を表示するプレハブ
    [SerializeField] private SpriteAtlas sa_Bread;              // パン画像のアトラス
    [SerializeField] private GameObject g_imgBread;             // パンの画像
    [SerializeField] private GameObject g_txtCount;             // パンの個数
    [SerializeField] private GameObject g_Button;               // Buttonタグ
    [SerializeField] private GameObject g_FX;                   // パンエフェクト
	[SerializeField] private GameObject g_Star;                 // キラキラ
    [SerializeField] private GameObject g_PopPos;               // ポップの生成位置
    /// <summary>
    /// Overwritten from PopMain.oData on each tap; the basket properties below use it as their key,
    /// so it must be set before they are read.
    /// </summary>
    private string sBasketName = "Null_Basket";                 // 小窓パンが入ったカゴの名前

    private string sBreadName;                                  // パン名
    
    /// <summary>
    /// 初期化
    /// </summary>
    void Awake()
    {
        
    }
    
    void OnEnable()
    {
        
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
    /// ホーム画面でスプライトを読み込む際に参照
    /// </summary>
    /// <param name="_breadName"></param>
    public void Bread(string _breadName)
    {
        // Set before Reload, since every count lookup reads it.
        sBreadName = _breadName;
        Reload();
    }

    /// <summary>
    /// ボタンイベント
    /// </summary>
    public async void Tap_QuickPopShow()
    {
        // 少し待つ
        await UniTask.Delay(100);

        // ポップメインの送り先を参照
        sBasketName = PopMain.oData.ToString();

        // 削除モードだったらその場にQuickPopStorageを生成
        if(CD.C_DeleteOnly)
        {
            // Delete mode is checked first, so it overrides where the storage was opened from.
            CreateQuickPop(pf_QuickPopStorage);
            return;
        }

        // ストレージ画面から開いていたらQuickpopをだす
        if(sBasketName == "gr_Storage")
        {
            // 生成処理
            CreateQuickPop(pf_QuickPopStorage);
        }
        // それ以外（カゴが開いている時）はカゴにパンをしまう
        else
        {
            Tap_PutBreadInBasket();
        }
    }

    /// <summary>
    /// リロード
    /// </summary>
    public void Reload()
    {
        // ボタンを消す
        g_Button.SetActive(false);
        // Every piece is hidden first, so a count of 0 leaves the slot empty after its entry is
        // deleted.
        g_txtCount.SetActive(false);
        g_imgBread.SetActive(false);
        g_FX.SetActive(false);
        g_Star.SetActive(false);

        // 保管数が0個でなければ以下処理開始
        if(D_StorageBreadCount != 0)
        {
            // ボタンを有効化
            g_Button.SetActive(true);
            // チェック開始
            CheckBread(sBreadName, D_StorageBreadCount);
        }
        else
        {
            // 保管数が0個なのでデータ削除
            BreadDelete();
        }
    }

	/// <summary>
	/// カゴが開いている時に使えるボタン
	/// </summary>
	public void Tap_PutBreadInBasket()
	{
		// ポップの親
		sBasketName = PopMain.oData.ToString();
		// カゴに入れるパンの名前
		D_BasketBreadName = sBreadName;

		// カゴの中にパンが入る処理
		int C_MaxNum = J_Data.iValue(sBasketName + "_Lv_" + D_Level_Basket, "value");
		// Stock counts are read once into locals, so the loop below works on fixed values.
		// Capacity comes from the J_Data row named after the basket and its current level.
		int BasketNum = D_BasketBreadCount;
		int StorageNum = D_StorageBreadCount;

		// カゴの中にまだパンを入れれる？
		int SelectNum = C_MaxNum - BasketNum;

		// The loop sets num to the smaller of the free space and the stored count, or 0 when the
		// basket is already full. For example, capacity 10 with 7 in the basket and 2 stored gives
		// SelectNum 3; the loop stops at i = 2, so num is 2.
		int num = 0;
		for(int i = 0;i < SelectNum; i ++)
		{
			if(i >= StorageNum)
			{
				break;
			}
			num++;
		}

		// カゴの中にパン投入！
		D_BasketBreadCount += num;
		// 保存庫からパンの出庫
        D_StorageBreadCount -= num;

		// hoursとしてbasketingにコンプリートするまでの時間を渡す
		D_BasketBreadTime = System.DateTime.Now.AddHours (12);

		// リロード
		Reload ();

		// BucketBasketの詰めパン追加開始！
		GameObject.Find ("Event").GetComponent<Event_Bucket>().BasketReload(sBasketName);

		// ストレージのポップを閉じる
		GameObject.Find ("PopMain").GetComponent<PopManager> ().Close ("popStorage");
	}

	/// <summary>
	/// 画像を貼り付ける
	/// </summary>
    private void CheckBread(string breadName, int breadCount)
    {
        // 保管数を表示
        g_txtCount.SetActive(true);
        g_txtCount.GetComponent<Text>().text = "x" + breadCount.ToString();
        // パンの画像表示
        g_imgBread.SetActive(true);
        // goodかどうか
        g_FX.SetActive(breadName.Contains("@good"));
        // The @good check runs on the tagged name, before the tag is stripped for the sprite key.
        g_Star.SetActive(breadName.Contains("@good"));
        // 付加記号を除去
        breadName = breadName.Replace("@good", "");
        // The atlas key is "bread_" plus the untagged name, so a good bread and a plain bread
        // share one sprite.
        g_imgBread.GetComponent<Image>().sprite = sa_Bread.GetSprite("bread_" + breadName);
    }

    /// <summary>
    /// クイックポップのプレハブ生成
    /// </summary>
    private void CreateQuickPop(GameObject xObj)
    {
        // プレハブ生成
        xObj = Instantiate(xObj, Vector3.one, Quaternion.identity); // 生成
        // The parent is found by looking up a scene object named PopQuick, which must exist when a
        // tap arrives.
        xObj.name = "QuickPopStorage"; // 名前変更
        xObj.transform.SetParent(GameObject.Find("PopQuick").gameObject.transform); // 配置先
        // Scale is reset after reparenting, because SetParent keeps the world transform by default
        // and the local scale would otherwise change.
        xObj.transform.localScale = Vector3.one; // 大きさ
        // The world position is copied from g_PopPos, so the popup opens over this slot.
        xObj.transform.position = g_PopPos.transform.position; // ポジション合わせ

        // 送り
        xObj.GetComponent<QuickStorageBread>().Send(sBreadName, gameObject);
    }

    /// <summary>
    /// 保管数が0になった時に対象の情報削除
    /// </summary>
    private void BreadDelete()
    {
        // Removing an absent key does nothing; the edited dictionary is then assigned back through
        // the DB setter.
        Dictionary<string, int> breadCount = DB.D_StorageBreadCount;
        breadCount.Remove(sBreadName);
        DB.D_StorageBreadCount = breadCount;
    }

    /// <summary>
    /// 保管庫に保管してる数
    /// </summary>
    /// <value></value>
    private int D_StorageBreadCount
    {
        // Keyed by the full bread name with its tag, so a good bread and a plain bread keep
        // separate counts.
        get { return DB.Val(DB.D_StorageBreadCount, sBreadName); }
        set { DB.D_StorageBreadCount = DB.Val(DB.D_StorageBreadCount, sBreadName, value); }
    }

    /// <summary>
    /// 保管庫Lv
    /// </summary>
    /// <value></value>
    private int D_Level
    {
        get { return DB.Val(DB.D_Level, "Storage"); }
        set { DB.D_Level = DB.Val(DB.D_Level, "Storage", value); }
    }

	/// <summary>
	/// 対象のカゴLv
	/// </summary>
	/// <value></value>
	private int D_Level_Basket
	{
		// This is the level of the basket named in sBasketName, not the storage level, and it is
		// read-only here.
		get{ return DB.Val(DB.D_Level, sBasketName); }
	}

	/// <summary>
	/// カゴの中にある同じパン
	/// </summary>
	/// <value></value>
	private int D_BasketBreadCount
	{
		// One count per basket, keyed by basket name and not by bread.
		get{ return DB.Val(DB.D_BasketBreadCount, sBasketName); }
		set{ DB.D_BasketBreadCount = DB.Val(DB.D_BasketBreadCount, sBasketName, value); }
	}

	/// <summary>
	/// カゴの中にある同じパンの名前
	/// </summary>
	/// <value></value>
	private string D_BasketBreadName
	{
		get{ return DB.Val(DB.D_BasketBreadName, sBasketName); }
		set{ DB.D_BasketBreadName = DB.Val(DB.D_BasketBreadName, sBasketName, value); }
	}

	/// <summary>
	/// カゴの完成時刻
	/// </summary>
	/// <value></value>
	private System.DateTime D_BasketBreadTime
	{
		// Tap_PutBreadInBasket writes this as the current time plus 12 hours on every fill.
		get{ return DB.Val(DB.D_BasketBreadTime, sBasketName); }
		set{ DB.D_BasketBreadTime = DB.Val(DB.D_BasketBreadTime, sBasketName, value); }
	}
}
