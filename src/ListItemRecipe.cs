/*
 * Drives one recipe row of the heart shop. On enable, Reload shows the atlas icon, the localized
 * label, the regular and sale prices, and either the buy button or the owned text with a count of
 * 1 or 0. Sale mode follows EventDayCheck.isEvent, and Cost picks the "_bread_sale" or "_bread"
 * entry from J_InData to match. ClickBuyRecipe compares Count.Heart with that cost and opens
 * either a not-enough popup or a confirm popup. The confirm callback plays a sound, shows flow
 * text, logs and subtracts the cost, sets this recipe's D_Bread to 1 and reloads the row.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

/// <summary>
/// 【レシピリスト】
/// =====================================
/// 個別アイテムの管理
/// -------------------------------------
/// ・Attach：Asset/Table/Recipe/ACTIVE/Content/UI_RecipeList
/// =====================================
/// </summary>
public class ListItemRecipe : MonoBehaviour
{
	/// <summary>
	/// RecipeName is used to build every key here: the sprite "recipe_"+name, the label
	/// name+"_shop_recipe", and the cost entries "m_recipe_"+name+"_bread" and "_bread_sale".
	/// </summary>
	[SerializeField] string RecipeName = "";

	[SerializeField] UnityEngine.U2D.SpriteAtlas saIconRecipe;	// SpriteAtlas：アイコン画像

	[SerializeField] AudioClip acLes;							// SoundEffect

	[SerializeField] GameObject CostText;						// 値段通常
	[SerializeField] GameObject SaleCostText;					// セール値段
	[SerializeField] GameObject LabelText;						// レシピ名表示
	[SerializeField] GameObject imgCostLine;					// 値段取り消し線
	[SerializeField] GameObject imgIcon;						// レシピアイコン
	[SerializeField] GameObject SaleText;						// セール表示
	[SerializeField] GameObject InventoryText;					// 所持数
	[SerializeField] GameObject BuyButton;						// 購入ボタン
	[SerializeField] GameObject BuyText;						// 所持中表記

	[SerializeField] GameObject PopItem;						// ポップアップ（店内に１つ）表示用

	[SerializeField] FlowText csFlowText;                       // cloner FlowText


	#region ▶virtual
	void Awake(){
	}

	void OnEnable(){
		this.Reload();
	}

	void Start(){}

	void Update(){}

	void OnDisable(){}
	#endregion

	#region レシピ表示の更新
	void Reload(){
		// Any positive D_Bread counts as owned, and the row then displays 1 rather than the stored
		// number.
		bool show = D_Bread > 0 ? true : false;
		ShowIcon(this.saIconRecipe, this.RecipeName);
		ShowLabel(this.RecipeName);
		ShowCost(IsSale);
		ShowBuyButton(show);
		ShowInventory(show);
	}
	#endregion

	#region ボタンで操作
	// レシピの購入ボタン
	public void ClickBuyRecipe(){
        // 所持チェック //
        bool buy = this.D_Heart >= this.Cost(this.IsSale) ? true : false;
		Debug.Log(string.Format("所持数 ：{0} / 値段{1}", this.D_Heart, this.Cost(this.IsSale)));
        // ポップアップ //
        PopBuyCheck(buy);
    }

	// >>アイテムビューポップアップ表示
	public void ClickItemViewPopup(){
		this.PopItem.SetActive(true);
		this.PopItem.GetComponent<PopItemView>().Send(
			this.saIconRecipe.GetSprite("recipe_" + this.RecipeName),
			L10N.Key("Recipe"),
			L10N.Key(this.RecipeName)
			);	// アイコン画像・タイトル・解説文
	}
	#endregion

	#region サブ処理
	bool IsSale{
		get{ return EventDayCheck.isEvent;}
	}

	int Cost(bool sale){
		if(sale){
			return J_DataCost("m_recipe_" + this.RecipeName + "_bread_sale");
		}else{
			return J_DataCost("m_recipe_" + this.RecipeName + "_bread");
		}
	}

	// PopUpチェック
	void PopBuyCheck(bool buy){
		if(!buy){
			PopClass.PopCheck(L10N.Key("EnoughHeart"), L10N.Key("Close"));
		} else {
			// When the purchase is confirmed, the cost is computed again using IsSale at that
			// moment, and that amount is what gets logged and charged.
			PopClass.PopCheck(() => {
				// 再生：sound //
				SE.Play(this.acLes);
				// 表示：flow //
				this.csFlowText.Send(L10N.Key("Shop_Heart_Buy_0"));
				// LogClass //
				int i_Cost = this.Cost(this.IsSale);
				LogClass.Set("UseHeart", i_Cost);
				// ハート支払い //
				this.D_Heart = this.D_Heart - i_Cost;
				// 購入処理（レシピリストに追加）//
				this.D_Bread = 1;
				// 表示reload //
				this.Reload();
			}, L10N.Key("WantBuy"), L10N.Key("Cancel"), L10N.Key("Purchase"));
		}
	}

	void ShowIcon(SpriteAtlas sa, string data){
		this.imgIcon.GetComponent<Image>().sprite = sa.GetSprite("recipe_" + data);
		this.imgIcon.GetComponent<Image>().SetNativeSize();
	}

	void ShowLabel(string data){
		this.LabelText.GetComponent<Text>().text = L10N.Key(data + "_shop_recipe");
	}

	void ShowCost(bool sale){
		// The regular price is always shown. During a sale, the strike line, sale price and sale
		// label are turned on alongside it.
		this.CostText.GetComponent<Text>().text = J_DataCost("m_recipe_" + this.RecipeName + "_bread").ToString();
		this.imgCostLine.SetActive(sale);
		this.SaleCostText.SetActive(sale);
		// The sale price is read and parsed even when no sale is running, so the "_bread_sale"
		// cost entry is needed in every case.
		this.SaleCostText.GetComponent<Text>().text = J_DataCost("m_recipe_" + this.RecipeName + "_bread_sale").ToString();
		this.SaleText.SetActive(sale);
		this.SaleText.GetComponent<Text>().text = L10N.Key("recipe_event_sale_label");
	}

	void ShowBuyButton(bool show){
		// show is true when the recipe is owned, which hides the buy button and shows the owned
		// label instead.
		this.BuyButton.SetActive(!show);
		this.BuyText.SetActive(show);
	}

	void ShowInventory(bool show){
		int inv = show ? 1 : 0;
		this.InventoryText.GetComponent<Text>().text = inv.ToString();	// 所持数
	}
    #endregion

    #region JsonDataBase用

    // >> Jsonデータ cost 参照 //
    int J_DataCost(string s)
    {
        // int.Parse throws if the stored "cost" value is not an integer string.
        return int.Parse(J_InData.instance.Key(s, "cost"));
    }
    #endregion

    #region セーブデータ
    // >>ハートの所持数 //
    int D_Heart
    {
        get { return Count.Heart; }
        set { Count.Heart = value; }
    }

    // >>LogInt参照 //
    int D_LogInt(string s)
    {
        return DB.Val(DB.D_LogInt, s);
    }

    // >>レシピ所持数 //
    int D_Bread
    {
        // Ownership is stored per recipe name in DB.D_Bread. The setter writes the result of
        // DB.Val back into that property.
        get { return DB.Val(DB.D_Bread, this.RecipeName); }
        set { DB.D_Bread = DB.Val(DB.D_Bread, this.RecipeName, value); }
    }
    #endregion
}
