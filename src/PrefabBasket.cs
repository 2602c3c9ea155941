/*
 * One hall basket button whose number comes from its GameObject name after '@' (e.g. "x@3" gives 3
 * and the key "Basket_3"). Reload runs on each enable and shows the picture for the stored level 0
 * to 3, with either the next cost and an "Lv" label or "Max" at level 3. Tapping opens the upgrade
 * popup unless the basket is at level 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrefabBasket : MonoBehaviour {

    [SerializeField] GameObject txtLevel;
    [SerializeField] GameObject txtCost;
    [SerializeField] GameObject iconArrow;

    [SerializeField] GameObject gBasket0;
	[SerializeField] GameObject gBasket1;
	[SerializeField] GameObject gBasket2;
	[SerializeField] GameObject gBasket3;
	private int iBasketNumber;

	private string xsName;
	private string xsBasket;

	private void Awake()
	{
        iBasketNumber = GetName();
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

	public void TapBasket()
	{
		if (D_Level == 3)
		{
			PopClass.PopCheck(
				L10N.Key("MaxLevel"),        //내용
				L10N.Key("Close")                   //닫기
				);
			return;
		}
		// Passes xsBasket, which Reload set on enable, as the upgrade popup's argument.
		PopSub.Open("popUpGradeBasket", xsBasket);
	}

	private void Reload()
	{
		AllHide();
		// Both keys must be set before D_Level is read, since D_Level looks up xsBasket.
		xsBasket = "Basket_" + iBasketNumber;
		xsName = "Basket_" + iBasketNumber + "_Lv_" + D_Level;

		if (D_Level == 3)
		{
			iconArrow.SetActive(false);
			txtCost.SetActive(false);
			txtLevel.GetComponent<Text>().text = "Max";
		}
		else
		{
			var iValue = J_Data;
			txtCost.GetComponent<Text>().text = iValue.ToString();
			txtLevel.GetComponent<Text>().text = "Lv" + D_Level;
		}

		// This runs after the branch above, so at level 0 the arrow is hidden even though the cost
		// is shown; at level 3 it stays hidden as the branch left it.
		iconArrow.SetActive(D_Level != 0 && D_Level != 3);
		// BasketObject covers levels 0 to 3; any other stored level returns null and this throws.
		BasketObject(D_Level).SetActive(true);
	}
    private int GetName()
    {
        // Throws if the name has no '@' or if the text after the first '@' is not an integer; text
        // after a second '@' is ignored.
        string[] Sname = name.Split('@');
        return int.Parse(Sname[1]);
    }

    private GameObject BasketObject(int _iLevel)
	{
		switch (_iLevel)
		{
			case 0:
				return gBasket0;
			case 1:
				return gBasket1;
			case 2:
				return gBasket2;
			case 3:
				return gBasket3;
		}

		return null;
	}

	private void AllHide()
	{
		if (gBasket0.activeSelf == true)
		{
			gBasket0.SetActive(false);
		}
		if (gBasket1.activeSelf == true)
		{
			gBasket1.SetActive(false);
		}
		if (gBasket2.activeSelf == true)
		{
			gBasket2.SetActive(false);
		}
		if (gBasket3.activeSelf == true)
		{
			gBasket3.SetActive(false);
		}
	}

	private int D_Level
	{
		get { return DB.Val(DB.D_Level, xsBasket); }
		set { DB.D_Level = DB.Val(DB.D_Level, xsBasket, value); }
	}

	private int J_Data
	{
		// Reads the cost for xsName, which holds the current level; int.Parse throws if the entry
		// is missing or not numeric.
		get { return int.Parse(J_InData.instance.Key(xsName, "cost")); }
	}

}
