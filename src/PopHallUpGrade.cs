/*
 * Shows the hall's basket slots by level. Slots 0 to 2 always appear, and slots 3 to 7 appear only
 * when DB holds a level above zero for Basket_2 to Basket_6 in turn. Reload runs on each enable
 * and is also called after a basket purchase, so buying a basket unlocks the next slot at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopHallUpGrade : MonoBehaviour {

	[SerializeField] GameObject gBasket0;
	[SerializeField] GameObject gBasket1;
	[SerializeField] GameObject gBasket2;
	[SerializeField] GameObject gBasket3;
	[SerializeField] GameObject gBasket4;
	[SerializeField] GameObject gBasket5;
	[SerializeField] GameObject gBasket6;
	[SerializeField] GameObject gBasket7;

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

	public void Reload()
	{
		// Everything is hidden first, so a slot whose condition no longer holds does not stay
		// visible.
		AllHide();
		gBasket0.SetActive(true);
		gBasket1.SetActive(true);
		gBasket2.SetActive(true);

		if (BasketLevel("Basket_2"))
		{
			gBasket3.SetActive(true);
		}
		if (BasketLevel("Basket_3"))
		{
			gBasket4.SetActive(true);
		}
		if (BasketLevel("Basket_4"))
		{
			gBasket5.SetActive(true);
		}
		if (BasketLevel("Basket_5"))
		{
			gBasket6.SetActive(true);
		}
		if (BasketLevel("Basket_6"))
		{
			gBasket7.SetActive(true);
		}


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
		if (gBasket4.activeSelf == true)
		{
			gBasket4.SetActive(false);
		}
		if (gBasket5.activeSelf == true)
		{
			gBasket5.SetActive(false);
		}
		if (gBasket6.activeSelf == true)
		{
			gBasket6.SetActive(false);
		}
		if (gBasket7.activeSelf == true)
		{
			gBasket7.SetActive(false);
		}
	}

	/// <summary>
	/// Sets xsBasket as a side effect so D_Level reads this basket's level; each call overwrites
	/// the key from the previous call.
	/// </summary>
	private bool BasketLevel(string _sName)
	{
		xsBasket = _sName;
		return D_Level > 0;
	}

	private int D_Level
	{
		get { return DB.Val(DB.D_Level, xsBasket); }
		set { DB.D_Level = DB.Val(DB.D_Level, xsBasket, value); }
	}
}
