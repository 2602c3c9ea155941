/*
 * Confirmation popup for buying or upgrading one basket, whose key is read from PopSub.oData.
 * Reload shows the picture for the current level and reads the cost from J_InData under
 * "<basket>_Lv_<level>". Tapping upgrade checks coins and asks for confirmation. On accept it
 * pays, grants a default basket interior on first purchase, raises the level, refreshes every
 * basket in the hall group and the hall popup, and then closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpGradeBasket : MonoBehaviour {

	[SerializeField] Text txtCost;

	[SerializeField] GameObject gLevel0;
	[SerializeField] GameObject gLevel1;
	[SerializeField] GameObject gLevel2;
	[SerializeField] GameObject gHallBasket;
	[SerializeField] PopHallUpGrade scPopHallUpGrade;
	private int iBuyCost;

	private string xsName;
	private string xsBasket;

	private void Awake()
	{
	}

	private void OnEnable () {
		Reload();
	}

	private void Start () {
		
	}
	
	private void Update () {
		
	}

	private void OnDisable () {
		
	}

	public void TapUpGrade()
	{
		if (CoinCheck)
		{

            PopClass.PopCheck
                (
                () =>
                {
                    // Checked before the level rises, so "AddBasket" is logged only for the
                    // purchase from level 0.
                    if (D_Level == 0)
                    {
                        LogClass.Set("AddBasket");
                    }


                    D_Coin -= iBuyCost;
                    // Must come before the increment, because SetDefault acts only while the level
                    // is still 0.
                    SetDefault();

                    D_Level += 1;

					foreach (Transform tItem in gHallBasket.transform)
					{
						tItem.GetComponent<BasketSystem>().Reload();
					}
					scPopHallUpGrade.Reload();
					GetComponent<PopContents>().PopClose();
				},
                D_Level == 0 ? L10N.Key("AddBasket") : L10N.Key("WantUpgrade"),        //내용
                L10N.Key("Close"),                                           //닫기
                D_Level == 0 ? L10N.Key("btn_AddBasket") : L10N.Key("Upgrade")       //확인
                );


        }
		else
		{
			PopClass.PopCheck(
				L10N.Key("EnoughCoins"),            //내용
				L10N.Key("Close")                   //닫기
				);
		}
	}

	private void Reload()
	{
		AllHide();
		// The cast throws if PopSub.oData holds a non-string; the value keys every DB lookup in
		// this class.
		xsBasket = (string)PopSub.oData;
		xsName = xsBasket + "_Lv_" + D_Level;
		// BasketObject returns null for a level above 2, and this line then throws; PrefabBasket
		// opens this popup only below level 3.
		BasketObject(D_Level).SetActive(true);
		// For example, level 1 of Basket_2 reads the "cost" of "Basket_2_Lv_1"; int.Parse throws
		// if that entry is not an integer.
		iBuyCost = J_Data;
		txtCost.text = iBuyCost.ToString();
	}

	private void SetDefault()
	{
		if (D_Level != 0) return;

		D_InteriorHave += 1;
		// Puts the default basket into this basket's interior slot, matching the owned count just
		// raised.
		D_InteriorSet = "other@basket@default";
	}

	private GameObject BasketObject(int _iLevel)
	{
		switch (_iLevel)
		{
			case 0:
				return gLevel0;
			case 1:
				return gLevel1;
			case 2:
				return gLevel2;
		}

		return null;
	}

	private void AllHide()
	{
		if (gLevel0.activeSelf == true)
		{
			gLevel0.SetActive(false);
		}
		if (gLevel1.activeSelf == true)
		{
			gLevel1.SetActive(false);
		}
		if (gLevel2.activeSelf == true)
		{
			gLevel2.SetActive(false);
		}
	}

	private int BasketCost(string _sBasketName)
	{
		switch (_sBasketName)
		{
			case "Basket_1":
				return 2;
			case "Basket_2":
				return 3;
			case "Basket_3":
				return 4;
			case "Basket_4":
				return 5;
			case "Basket_5":
				return 6;
			case "Basket_6":
				return 7;
			case "Basket_7":
				return 8;
		}

		return 1;
	}

	/// <summary>
	/// Equal coins are enough; the cost is whatever Reload last read.
	/// </summary>
	private bool CoinCheck
	{
		get { return D_Coin >= iBuyCost; }
	}

	private int D_Level
	{
		get { return DB.Val(DB.D_Level, xsBasket); }
		set { DB.D_Level = DB.Val(DB.D_Level, xsBasket, value); }
	}

	private int J_Data
	{
		get { return int.Parse(J_InData.instance.Key(xsName, "cost")); }
	}

	private int D_Coin
	{
		get { return Count.Coin; }
		set { Count.Coin = value; }
	}

	private string D_InteriorSet
	{
		get { return DB.Val(DB.D_InteriorSet, xsBasket); }
		set { DB.D_InteriorSet = DB.Val(DB.D_InteriorSet, xsBasket, value); }
	}

	private int D_InteriorHave
	{
		get { return DB.Val(DB.D_InteriorHave, "other@basket@default"); }
		set { DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, "other@basket@default", value); }
	}

	private string J_Localize(string _sData)
	{
		return J_InLocalize.instance.Key(_sData, DB.D_Localize);
	}
}
