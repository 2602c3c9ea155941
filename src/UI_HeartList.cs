/*
 * Runs one row of the heart shop, keyed by the GameObject's own name. Reload stores that name in
 * ItemName and shows the localized title, the J_Data "cost", the atlas sprite and the stored
 * inventory count, clamped to 0 or more. SetBuy opens a not-enough-hearts popup when Count.Heart
 * is below the cached cost. Otherwise it opens a confirm popup whose callback charges the cost,
 * adds one to this item's D_Inventory and reloads every sibling row. Push_PopOpen sends the
 * sprite, the title and the name+"_text" description to a shared item popup.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;


/**
 * 《施設モーダル》
 *  ================================
 *  ◆施設アイテム
 *  --------------------------------
 *  ・Attach：Asset/Table/ShopHeart/UI_ShopHeartList/UI_施設
 */
public class UI_HeartList : MonoBehaviour
{
	[SerializeField] SpriteAtlas sa_Icon;	// SpriteAtlas：アイコン画像

	[SerializeField] Image img_Icon;        // label Icon画像
	[SerializeField] Text txt_Name;         // label 商品名
	[SerializeField] Text txt_Cost;         // label 値段
	[SerializeField] Text txt_Inventory;    // label 所持数

	[SerializeField] GameObject g_PopItem;	// ポップアップ（店内に１つ）表示用

	[SerializeField] FlowText csFlowText;                       // cloner FlowText
	[SerializeField] AudioClip acLes;                           // sound お買い上げ


	// local //
	string ItemName;							// 自身の名前を格納しておく
	/// <summary>
	/// Set by Reload. SetBuy compares against this cached value, so Reload must have run before the
	/// first purchase; OnEnable makes sure it does.
	/// </summary>
	int iCost;									// 値段キャッシュ

	#region StartChecks
	void Awake(){}

	void OnEnable()
	{
		this.Reload();
	}

	void Start(){}

	void Update(){}

	void OnDisable()
	{
	}
	#endregion

	#region Buy(購入ボタン)
	// 購入ボタン処理 //
	public void SetBuy()
	{
        // 持ち金チェック //
        if (this.D_Heart < this.iCost)
		{
            // 不足表示 //
            PopClass.PopCheck(L10N.Key("EnoughHeart"), L10N.Key("Close"));
            return;
        }

		// 条件満たした場合 //
		this.SendPopCheck();
	}

	// リロード //
	public void Reload()
	{
        // name is the GameObject's name, so renaming the object in the scene changes every key
        // used for this item.
        this.ItemName = name;				// 自分のName取得
        this.txt_Name.text = L10N.Key(this.ItemName);   // アイテム名表示
        // 金額をJson参照し表示
		this.iCost = J_Data.iValue(this.ItemName, "cost");  // 金額をcost変数に格納する
		this.txt_Cost.text = iCost.ToString();

		// spriteをロードし画像表示 //
		ReloadSprite();

        // 無効な値なら0に補正して保存 //
        this.D_Inventory = this.D_Inventory < 0 ? 0 : this.D_Inventory;
        // 所持数反映 //
        this.txt_Inventory.text = this.D_Inventory.ToString();
    }

    // 説明見るボタン押下 //
    public void Push_PopOpen()
    {
        // 施設＠ポップアップを表示する //
        this.g_PopItem.SetActive(true);
        // 施設＠ポップアップに情報送る //
        this.g_PopItem.GetComponent<PopItemView>().Send(
            this.sa_Icon.GetSprite(this.ItemName),      // 画像はAtlasから
            L10N.Key(this.ItemName),                    // タイトル
            L10N.Key(this.ItemName + "_text")           // 解説文言
            );  // アイコン画像・タイトル・解説文
    }
    #endregion

    #region 小タスク
    // ポップアップチェック //
    void SendPopCheck()
	{
		PopClass.PopCheck(() => {
			// 購入確定 //
			// soudの再生 //
            if (acLes)
            {
                SE.Play(this.acLes);
            }
            // フラッシュ表示 //
            this.csFlowText.Send(L10N.Key("Shop_Heart_Buy_0"));
            // Log Set! //
            int i_Cost = J_Data.iValue(this.ItemName, "cost");
            // The cost is read again from J_Data at confirmation instead of using iCost, and this
            // value is what gets logged and charged.
            LogClass.Set("UseHeart", i_Cost);
			// ハート支払い引く //
			this.D_Heart = this.D_Heart - i_Cost;

			// 次は所持数増やす //
			int add = this.D_Inventory + 1;                  // 所持数＋１
			// Example: a stored count of 2 becomes 3 and is written back through D_Inventory's
			// setter.
			this.D_Inventory = add;
			// リストボタンリロード //
			ReloadButtons();
		}, L10N.Key("WantBuy"), L10N.Key("Cancel"), L10N.Key("Purchase"));
	}

	// 画像のロード //
	void ReloadSprite()
	{
		this.img_Icon.sprite = this.sa_Icon.GetSprite(this.ItemName);
	}

	// 購入レベルに応じてボタンリロードする //
	void ReloadButtons()
	{
		// Every child of the parent is expected to carry UI_HeartList. Reloading all siblings, not
		// only this row, redraws every row after a purchase.
		foreach (Transform child in this.transform.parent.gameObject.gameObject.transform){
			child.GetComponent<UI_HeartList>().Reload();
		}
	}

	#endregion
    #region PlayerData
    // ハートの所持数 //
    int D_Heart
	{
		get { return Count.Heart; }
		set { Count.Heart = value; }
	}

	// 所持数 //
	int D_Inventory
	{
		// Counts are kept per item name in DB.D_Inventory, the same dictionary that
		// UI_ShopCoinTotal.InventoryAdd adds to.
		get { return DB.Val(DB.D_Inventory, this.ItemName); }
		set { DB.D_Inventory = DB.Val(DB.D_Inventory, this.ItemName, value); }
	}
	#endregion
}
