/*
 * Totals the coin cost of everything in the shopping bag CD.C_ShopBag and buys it all at once.
 * CoinTotal multiplies each bag entry's count by its J_InData "cost". TextCountAnimation disables
 * the buy button when the total is 0 or exceeds DB.D_Coin, turning the total red and shaking it;
 * otherwise it enables the button. On confirm, the total is logged and subtracted from Count.Coin.
 * InventoryAdd then merges the bag into DB.D_Inventory and empties it, and finally this view and
 * every row under g_Content are refreshed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// 《ショップ》
/// =============================
/// ◆コイン合計をクラスとして作成
/// -----------------------------
/// ・Attach：Reference/InstantObject/ShopButton/UI_ShopCoinTotal.g
/// =============================
public class UI_ShopCoinTotal : MonoBehaviour
{
    [SerializeField] GameObject g_txt_TotalCoin;        // label totalコイン数
    [SerializeField] Button btn_Buy;                    // label 購入ボタン

    [SerializeField] FlowText scFlowText;               // cloner FlowText

    Text txt_TotalCoin;                                 // text totalコイン数


    [SerializeField] AudioClip acBuy;                   // sound 購入

    [SerializeField] GameObject g_Content;      // label all list

    #region StartCheck
    void Awake()
    {
        // TextComponent補填 //
        this.txt_TotalCoin = this.g_txt_TotalCoin.GetComponent<Text>();
    }

    /// <summary>
    /// On enable the label is reset to "0" and not recomputed here. Only Reload writes the real
    /// total into the text.
    /// </summary>
    void OnEnable()
    {
        // 表示reset //
        this.txt_TotalCoin.text = "0";

        // 購入ボタン非表示 //
        this.btn_Buy.interactable = false;

        this.TextCountAnimation();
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
    #endregion

    #region Reload
    // reload //
    public void Reload()
    {
        int i_CoinTotal = this.CoinTotal;
        this.txt_TotalCoin.text = i_CoinTotal.ToString();
        this.TextCountAnimation();
    }
    #endregion

    #region Purchase
    // push 購入 //
    public void Push_Buy()
    {
        this.SendPopCheck();
    }
    #endregion

    #region Local
    // >>Animation : TextCount
    void TextCountAnimation()
    {
        // 小麦金が0の時反応しない //
        if (this.CoinTotal == 0)
        {
            // 購入ボタン非表示 //
            this.btn_Buy.interactable = false;
            return;
        }

        // 条件チェック //
        if (this.CoinCheck)
        {
            // 購入ボタン非表示 //
            this.btn_Buy.interactable = false;

            // 表示color change //
            this.txt_TotalCoin.color = new Color32(255, 0, 0, 255);

            // Animation //
            var seq = DOTween.Sequence();
            // The three steps run one after another, 0.1 s each, moving the label's anchored x to
            // 8, then 4, then 6. These values are absolute positions, not offsets.
            seq.Append(g_txt_TotalCoin.GetComponent<RectTransform>().DOAnchorPosX(+8, 0.1f));
            seq.Append(g_txt_TotalCoin.GetComponent<RectTransform>().DOAnchorPosX(+4, 0.1f));
            seq.Append(g_txt_TotalCoin.GetComponent<RectTransform>().DOAnchorPosX(+6, 0.1f));
        }
        else
        {
            // 購入ボタン表示 //
            this.btn_Buy.interactable = true;

            // 表示color change //
            this.txt_TotalCoin.color = new Color32(100, 60, 20, 255);
        }
    }

    // >>popup表示
    void SendPopCheck()
    {
        // Order matters inside the callback: CoinTotal is read for the log and the payment before
        // InventoryAdd empties the bag, after which the total is 0.
        PopClass.PopCheck(() =>
        {
            Debug.Log("購入決定");
            // sound 再生 //
            SE.Play(this.acBuy);

            // send message flow //
            this.scFlowText.Send(L10N.Key("Shop_Coin_Buy_0"));

            // Log Set //
            LogClass.Set("UseCoin", this.CoinTotal);

            // 小麦金支払い //
            this.D_Coin = this.D_Coin - this.CoinTotal;

            // inventoryに追加 //
            this.InventoryAdd();

            // 表示reload //
            this.Reload();

            // リロードリストコール //
            this.ListReload();

        }, L10N.Key("WantBuy"), L10N.Key("Cancel"), L10N.Key("Purchase"));
    }
    #endregion
    #region PlayerData
    // 小麦金の所持数 //
    int D_Coin
    {
        get { return Count.Coin; }
        set { Count.Coin = value; }
    }
    #endregion
    #region Check系
    // >>小麦金合計 //
    int CoinTotal
    {
        get
        {
            int result = 0;
            // Example: a bag of {A: 2, B: 1} with costs 50 and 30 gives 2×50 + 1×30 = 130. An
            // empty bag gives 0.
            foreach (KeyValuePair<string, int> data in CD.C_ShopBag)
            {
                int cost = int.Parse(J_InData.instance.Key(data.Key, "cost"));
                result += (cost * data.Value);
            }
            return result;
        }
    }

    // >>小麦金チェック //
    bool CoinCheck
    {
        get
        {
            int bag = DB.D_Coin;
            int cost = this.CoinTotal;
            // true means the purchase is blocked, either because the coins are fewer than the
            // total or because there are none at all.
            if (bag < cost || bag == 0)
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 購入品Inventoryに追加
    // 購入品InventoryにPlayerDataをAddで保存
    void InventoryAdd()
    {
        Dictionary<string, int> bag = CD.C_ShopBag;
        Dictionary<string, int> dicDataBase = DB.D_Inventory;
        foreach (KeyValuePair<string, int> data in bag)
        {
            // Items already owned have the bag count added to their stored count, and new items
            // are added with the bag count.
            if (dicDataBase.ContainsKey(data.Key))
            {
                dicDataBase[data.Key] += data.Value;
            }
            else
            {
                dicDataBase.Add(data.Key, data.Value);
            }
        }
        // The bag is cleared in place and then reassigned, so later CoinTotal reads return 0.
        bag.Clear();
        CD.C_ShopBag = bag;
        DB.D_Inventory = dicDataBase;
    }

    #endregion

    #region リストリロード
    // リストリロード
    void ListReload()
    {
        foreach (Transform child in this.g_Content.gameObject.transform)
        {
            // Turning each row off and on again re-runs its OnEnable, which redraws the row
            // without calling it directly.
            child.gameObject.SetActive(false);
            child.gameObject.SetActive(true);
        }
    }
    #endregion
}
