/*
 * Shows the ingredients a recipe needs and starts cooking it. Send takes a bread name, which every
 * J_ helper uses as the row key into J_InBread. It then enables the cooking button only when stock
 * covers every cost, and lays out the flour, milk and egg counts plus up to three extra ingredient
 * slots a, b and c. Tap_CookingMode looks for a free oven, records the recipe in
 * CD.C_SelectRecipe, subtracts each cost from the saved inventory and closes the popup. Stock is
 * read from DB.D_Inventory by item name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// クイックポップレシピ
/// </summary>
public class QuickPopRecipe : MonoBehaviour
{
	[SerializeField] private GameObject gSub;			// レシピ詳細のサブ
	[SerializeField] private GameObject gFlour;			// 小麦
	[SerializeField] private GameObject gMilk;			// ミルク
	[SerializeField] private GameObject gEgg;			// 卵
	[SerializeField] private GameObject gSugar;			// お砂糖
	[SerializeField] private GameObject gChocolate;		// チョコ
	[SerializeField] private GameObject gCream;			// クリーム
	[SerializeField] private GameObject gCheese;		// チーズ
	[SerializeField] private GameObject gFruit;			// フルーツ
	[SerializeField] private GameObject gVegetable;		// 野菜
	[SerializeField] private GameObject gMeat;			// お肉
	[SerializeField] private GameObject gRoux;			// ルウー
	[SerializeField] private GameObject gFlavor;		// 香辛料
	[SerializeField] private GameObject gCoffee;		// コーヒー
	[SerializeField] private Button btn_Cooking;		// クッキングボタン(お材料足りなくて使えないとき用)
    /// <summary>
    /// Send must set this before any J_ helper runs, since every one of them looks up data by it.
    /// </summary>
    private string sBreadName = ""; 					// パンの名前
	/// <summary>
	/// Holds the item that D_Inventory reads and writes; UseStuff sets it just before each
	/// subtraction.
	/// </summary>
	private string sItemName = "";						// 倉庫の保管してる材料の名前(アイテム名)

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
        Debug.Log("sBreadName ：" + sBreadName);
        Debug.Log("sItemName ：" + sItemName);
	}
    
    void OnDisable()
    {
        
    }

    // 外からパン名を受け取る
    public void Send(string _sBreadName)
    {
        // Stored first because every call below reads it.
        sBreadName = _sBreadName;
        CheckStuffCost();
		ReloadDefault();
		// Slots a, b and c are filled independently; a slot whose name is empty is left as it was.
		ReloadStuff("a");
		ReloadStuff("b");
		ReloadStuff("c");
    }

    /// <summary>
    /// タップイベント(クッキング詳細)
    /// </summary>
    public void Tap_Recipe()
    {
        PopSub.Open("popBreadCheck", sBreadName);
    }

	/// <summary>
	/// クッキングボタン
	/// </summary>
	public void Tap_CookingMode()
	{
		// Counts the ovens that cannot take a new bake. Oven_0 counts only while it holds a bread,
		// while Oven_1 to Oven_3 also count when their saved level is 0. For example, Oven_0
		// baking and the other three at level 0 gives 4, which means no oven is free.
		int busyOven = 0;
		if(D_OvenBread("Oven_0") != "") ++busyOven;
		if(R_Level("Oven_1") == 0 || D_OvenBread("Oven_1") != "") ++busyOven;
		if(R_Level("Oven_2") == 0 || D_OvenBread("Oven_2") != "") ++busyOven;
		if(R_Level("Oven_3") == 0 || D_OvenBread("Oven_3") != "") ++busyOven;
		if(busyOven == 4)
		{
			PopClass.PopCheck(L10N.Key("NotOvenEmpty"), L10N.Key("Close"));
		}
		else
		{
			// The mode switch, the recipe selection and the use of stock all happen only in this
			// branch, so a blocked tap changes nothing.
			GameObject.Find("Event").gameObject.transform.GetComponent<UI_Manager>().SwitchCoking();
			// 作りたいレシピを紐付けて材料を使う
			CD.C_SelectRecipe = sBreadName;
			// UsedItem reads sBreadName, not CD.C_SelectRecipe, so both name the same recipe here.
			UsedItem();
			// クイック画面を閉じる
			PopMain.Close();
		}
	}
		

	/// <summary>
	/// クッキングするときの材料表示
	/// </summary>
	private void ReloadDefault()
	{
		// 材料a
		int iBuy = J_iStuff("flour_cost");
		// The count text is written even when the cost is 0, although the icon is then hidden.
		gFlour.transform.Find("Text").gameObject.GetComponent<Text>().text = "x" + iBuy;
		// コスト 0以外のときだけ表示
		if(iBuy != 0)
		{
			gFlour.SetActive(true);
			// コスト足りてるかチェック
			if(iBuy > R_Inventory("i_flour"))
			{
				// Red when the cost exceeds stock, brown otherwise: a cost of 3 against 2 in stock
				// is red, and 3 against 3 is brown.
				gFlour.transform.Find("Text").gameObject.GetComponent<TextSetColor>().ColorRed();
			}
			else
			{
				gFlour.transform.Find("Text").gameObject.GetComponent<TextSetColor>().ColorBrown();
			}
		}
		else
		{
			gFlour.SetActive(false);
		}
		// 材料b
		iBuy = J_iStuff("milk_cost");
		gMilk.transform.Find("Text").gameObject.GetComponent<Text>().text = "x" + iBuy;
		if(iBuy != 0)
		{
			gMilk.SetActive(true);
			// コスト足りてるかチェック
			if(iBuy > R_Inventory("i_milk"))
			{
				gMilk.transform.Find("Text").gameObject.GetComponent<TextSetColor>().ColorRed();
			}
			else
			{
				gMilk.transform.Find("Text").gameObject.GetComponent<TextSetColor>().ColorBrown();
			}
		}
		else
		{
			gMilk.SetActive(false);
		}
		// 材料c
		iBuy = J_iStuff("egg_cost");
		gEgg.transform.Find("Text").gameObject.GetComponent<Text>().text = "x" + iBuy;
		if(iBuy != 0)
		{
			gEgg.SetActive(true);
			// コスト足りてるかチェック
			if(iBuy > R_Inventory("i_egg"))
			{
				gEgg.transform.Find("Text").gameObject.GetComponent<TextSetColor>().ColorRed();
			}
			else
			{
				gEgg.transform.Find("Text").gameObject.GetComponent<TextSetColor>().ColorBrown();
			}
		}
		else
		{
			gEgg.SetActive(false);
		}
	}

	/// <summary>
	/// クッキングするときのstuff材料
	/// </summary>
    private void ReloadStuff(string key)
    {
		// 対象の材料名が無い時
		if(J_sStuff("stuff_" + key + "_name") == "") return;
		// Only these ten item names have an icon; any other name passes through and nothing is
		// shown.
		switch(J_sStuff("stuff_" + key + "_name"))
		{
			case "i_sugar":
				StuffCheck(key, gSugar);
				break;
			case "i_chocolate":
				StuffCheck(key, gChocolate);
				break;
			case "i_cream":
				StuffCheck(key, gCream);
				break;
			case "i_cheese":
				StuffCheck(key, gCheese);
				break;
			case "i_fruit":
				StuffCheck(key, gFruit);
				break;
			case "i_vegetable":
				StuffCheck(key, gVegetable);
				break;
			case "i_meat":
				StuffCheck(key, gMeat);
				break;
			case "i_roux":
				StuffCheck(key, gRoux);
				break;
			case "i_flavor":
				StuffCheck(key, gFlavor);
				break;
			case "i_coffee":
				StuffCheck(key, gCoffee);
				break;
		}
    }

	/// <summary>
	/// 保有材料使用
	/// </summary>
	private void UsedItem()
	{
		// 基本３つを先に使う
		UseStuff("i_flour", "flour_cost");
		// もしミルク、卵が0でなければ
		if(J_iStuff("milk_cost") != 0) UseStuff("i_milk", "milk_cost");
		// Flour is always deducted, while milk and egg are deducted only when their cost is
		// nonzero.
		if(J_iStuff("egg_cost") != 0) UseStuff("i_egg", "egg_cost");
		// 追加材料があれば使う
		if(J_sStuff("stuff_a_name") != "") UseStuff(J_sStuff("stuff_a_name"), "stuff_a_cost");
		if(J_sStuff("stuff_b_name") != "") UseStuff(J_sStuff("stuff_b_name"), "stuff_b_cost");
		if(J_sStuff("stuff_c_name") != "") UseStuff(J_sStuff("stuff_c_name"), "stuff_c_cost");
	}


	/// <summary>
	/// 実際に対象を減らす処理
	/// </summary>
	/// <param name="_StorageItemName"></param>
	/// <param name="_JsonCostName"></param>
	private void UseStuff(string _StorageItemName, string _JsonCostName)
	{
		// sItemName must be set before the subtraction, because D_Inventory uses it as the key for
		// both the read and the write back. The line reads the stock, subtracts the cost and
		// stores the result.
		sItemName = _StorageItemName;
		D_Inventory -= J_iStuff(_JsonCostName);
	}

	/// <summary>
	/// クッキングモードのボタンチェック
	/// </summary>
	private void CheckStuffCost()
	{
		// 一旦リセット
		btn_Cooking.interactable = false;
		// 材料が足りるかチェック
		// 小麦の量が少ない
		if(R_Inventory("i_flour") < J_iStuff("flour_cost")) return;
		// ミルクの量が少ない
		if(J_iStuff("milk_cost") > 0 && R_Inventory("i_milk") < J_iStuff("milk_cost")) return;
		// 玉子の量が少ない
		if(J_iStuff("egg_cost") > 0 && R_Inventory("i_egg") < J_iStuff("egg_cost")) return;
		// Ａつめの量が少ない
		if(J_iStuff("stuff_a_cost") > 0 && R_Inventory(J_sStuff("stuff_a_name")) < J_iStuff("stuff_a_cost")) return;
		// B詰めの量が少ない
		if(J_iStuff("stuff_b_cost") > 0 && R_Inventory(J_sStuff("stuff_b_name")) < J_iStuff("stuff_b_cost")) return;
		// C積めの量が少ない
		if(J_iStuff("stuff_c_cost") > 0 && R_Inventory(J_sStuff("stuff_c_name")) < J_iStuff("stuff_c_cost")) return;
		// 上記チェック抜けたら材料が足りてるのでボタン有効
		btn_Cooking.interactable = true;
	}
		

	/// <summary>
	/// ストック材料がコスト分あるか
	/// </summary>
	/// <param name="key"></param>
	/// <param name="obj"></param>
	private void StuffCheck(string key, GameObject obj)
	{
		// 中身がある＝こっちのパンは材料使う仕様
		gSub.SetActive(true);
		// Every matched slot also turns on gSub, so the sub panel shows whenever at least one
		// extra slot is filled.
		obj.SetActive(true);
		// The cost is shown as the raw string from the data, without parsing, so it appears
		// exactly as stored.
		obj.transform.Find("Text").gameObject.GetComponent<Text>().text = "x" + J_sStuff("stuff_" + key + "_cost");
		// もしストックの保管量が足りなかったら赤文字表示
		if(CostCheck(key)) obj.transform.Find("Text").gameObject.GetComponent<TextSetColor>().ColorRed();
	}

	/// <summary>
	/// ストック材料を対象の名前と量と照らし合わせる
	/// </summary>
	private bool CostCheck(string key)
	{
		// ストック対象の現在の量と必要量を比べる
		int iStock = R_Inventory(J_sStuff("stuff_" + key + "_name"));
		// True means there is not enough: a cost of 4 with 1 in stock returns true, and the text
		// turns red.
		return J_iStuff("stuff_" + key + "_cost") > iStock;
	}

	//---------------------------------------------------------------
	// オーブンのレベルを確認する用
	private int R_Level(string sName)
	{
		// Takes the oven name as a parameter; Tap_CookingMode uses a level of 0 here to mean an
		// oven that cannot bake.
		return DB.Val(DB.D_Level, sName);
	}

	// 対象アイテムのレベル
	private int D_Level
	{
		get{ return DB.Val(DB.D_Level, sItemName); }
		set{ DB.D_Level = DB.Val(DB.D_Level, sItemName, value); }
	}

	// 材料の所持確認用
	private int R_Inventory(string stuff)
	{
		// Unlike D_Inventory, this takes the item name as a parameter and leaves sItemName
		// untouched.
		return DB.Val(DB.D_Inventory, stuff);
	}

	// 材料の所持数
	private int D_Inventory
	{
		get{ return DB.Val(DB.D_Inventory, sItemName); }
		set{ DB.D_Inventory = DB.Val(DB.D_Inventory, sItemName, value); }
	}

	private int D_Bread
	{
		get{ return DB.Val(DB.D_Bread, sBreadName); }
		set{ DB.D_Bread = DB.Val(DB.D_Bread, sBreadName, value); }
	}

	/// <summary>
	/// 送られてきたパン名から対象JSONの値を返す
	/// </summary>
	/// <param name="_sKey"></param>
	/// <returns></returns>
	private int J_iStuff(string _sKey)
	{
		// int.Parse throws if the entry is missing, empty or not a number; CheckStuffCost parses
		// all six cost keys, so each of them must hold a number.
		return int.Parse(J_InBread.instance.Key(sBreadName, _sKey));
	}

	/// <summary>
	/// 送られてきたパン名から対象JSONの値を返す
	/// </summary>
	/// <param name="_sKey"></param>
	/// <returns></returns>
	private string J_sStuff(string _sKey)
	{
		return J_InBread.instance.Key(sBreadName, _sKey);
	}
	// オーブンが焼いてるパンを探す用
	private string D_OvenBread(string _sOvenName)
	{
		// Tap_CookingMode treats an empty string as an oven that is not baking.
		return DB.Val(DB.D_OvenBread, _sOvenName);
	}
}
