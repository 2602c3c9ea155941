/*
 * Quick popup for one basket's bread. Show picks the basket, then displays one of four states (no
 * bread, empty with a remembered bread, stocked, or expired) and the arrow side. The tap handlers
 * move bread between the basket and storage, throw it away, or spend an "m_miracle" inventory item
 * to restart the expiry. Each change tells Event_Bucket to reload that basket. DB properties are
 * keyed by sBasketName, and storage counts by the basket's current bread name, so Show must run
 * before any tap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;


public class QuickBasket : MonoBehaviour {


    [SerializeField] GameObject gArrowL;
	[SerializeField] GameObject gArrowR;

	[SerializeField] GameObject gNull;
	[SerializeField] GameObject gEmpty;
	[SerializeField] GameObject gExist;
	[SerializeField] GameObject gBad;

	[SerializeField] SpriteAtlas sa_Bread;

	[SerializeField] Image img_Empty;
	[SerializeField] Image img_Exist;
	[SerializeField] AudioClip acPowder;
	[SerializeField] AudioClip acTrash;
    /// <summary>
    /// Key used until Show sets the real basket.
    /// </summary>
    private string sBasketName = "Null_Basket";
    private string sItemName;
	private void Awake()
	{

	}

	private void OnEnable () {
		CD.C_DeleteOnly = false;
	}

	private void Start () {
		
	}
	
	private void Update () {
		
	}

	private void OnDisable () {
		
	}

	public void Show(string _sBasketName)
	{
        sBasketName = _sBasketName;
		gNull.SetActive(false);
		gEmpty.SetActive(false);
		gExist.SetActive(false);
		gBad.SetActive(false);

        // Order of checks: empty name shows the null view; a count of 0 shows the empty view with
        // the remembered bread's sprite; an expiry at or before now shows the bad view; anything
        // else shows the stocked view.
        if (D_BasketBreadName != "")
		{
			if (D_BasketBreadCount != 0)
			{
				if (DateTime.Compare(D_BasketBreadTime, DateTime.Now) <= 0)
				{
					gBad.SetActive(true);
				}
				else
				{
					gExist.SetActive(true);
					// "@good" is removed to build the sprite key, e.g. "x@good" becomes "bread_x".
					var tValue = D_BasketBreadName.Replace("@good", "");
					img_Exist.sprite = sa_Bread.GetSprite("bread_" + tValue);
				}
			}
			else
			{
				gEmpty.SetActive(true);	
				var tValue = D_BasketBreadName.Replace("@good", "");
				img_Empty.sprite = sa_Bread.GetSprite("bread_" + tValue);
			}
		}
		else
		{
			gNull.SetActive(true);
		}

		ArrowShow(sBasketName);
	}

	public void Tap_destruction()
    {
		PopClass.PopCheck(
			() =>
			{
				if(acTrash) SE.Play(acTrash);

				// Both count and name are cleared, so the next Show picks the null view.
				D_BasketBreadCount = 0;
				D_BasketBreadName = "";        
				GameObject.Find("Event").GetComponent<Event_Bucket>().BasketReload(sBasketName);
				GetComponent<PopQuickContents>().popClose(false);
			},
			L10N.Key("BreadDelete"),                        //내용
			L10N.Key("Cancel"),                                   //취소
			L10N.Key("Delete")                              //삭제
		);

	}

	private void CallBackDelete()
	{
	}

	public void Tap_Add()
	{
		if (D_StorageBreadCount > 0)
		{
			var r_BasketMax = Json_Basket_Max(sBasketName + "_Lv_" + D_Level);
			var t_BasketCount = D_BasketBreadCount;
			var t_StorageCount = D_StorageBreadCount;
			// Moves the smaller of the free space and the stock. Example: max 10, basket 4,
			// storage 3 gives a gap of 6; the loop stops at i = 3, so 3 move and storage reaches
			// 0. With a gap of 0 or less nothing moves, but the timer below still restarts.
			var r_Gap = r_BasketMax - t_BasketCount;
			var r_BeNeeded = 0;

			for (int i = 0; i < r_Gap; i++)
			{
				if(i >= t_StorageCount)
				{
					break;
				}

				r_BeNeeded++;
			}
			D_BasketBreadCount += r_BeNeeded;
			D_StorageBreadCount -= r_BeNeeded;
			// An emptied storage entry is removed instead of kept at zero, which lowers the number
			// of kinds that Tap_PutBreadInStorage compares with the storage maximum.
			if (D_StorageBreadCount < 1)
			{
				Dictionary<string, int> storage = DB.D_StorageBreadCount;
				storage.Remove(D_BasketBreadName);

				DB.D_StorageBreadCount = storage;
			}

			var r_TimerTime = Json_Data("BasketTime");
			// Each add restarts the expiry at now plus "BasketTime" minutes.
			D_BasketBreadTime = DateTime.Now.AddMinutes(r_TimerTime);        
			GameObject.Find("Event").GetComponent<Event_Bucket>().BasketReload(sBasketName);

        }
        else
        {
			PopClass.PopCheck(
				L10N.Key("NoStock"),        //내용
				L10N.Key("Close")           //닫기
				);
        }
	}

	public void Tap_Storage()
	{
		PopMain.Open("popStorage", sBasketName);
	}


	public void Tap_Powder()
	{
		// Sets the key D_Inventory uses, so it must come before the stock check.
		sItemName = "m_miracle";

		if (D_Inventory < 1)
        {
			PopClass.PopCheck(
				L10N.Key("NotStockPowder"),        //내용
				L10N.Key("Close")           //닫기
				);
			return;
		}

		PopClass.PopCheck(
			() =>
			{
				if (acPowder) SE.Play(acPowder);

				// Spends one item and restarts the expiry; the bread count is unchanged.
				D_Inventory -= 1;
				var r_TimerTime = Json_Data("BasketTime");
				D_BasketBreadTime = DateTime.Now.AddMinutes(r_TimerTime);

				GameObject.Find("Event").GetComponent<Event_Bucket>().BasketReload(sBasketName);
				GetComponent<PopQuickContents>().popClose(false);
			},
			L10N.Key("BadBreadUsePowder"),          //내용
			L10N.Key("Cancel"),                     //취소
			L10N.Key("Use")                         //사용하기   
		);

	}

	public void Tap_PutBreadInStorage()
	{
		// Capacity is compared with the number of bread kinds in storage (dictionary entries), not
		// with the loaf total.
		var R_StorageMax = Json_Data("Storage_Lv_" + R_StorageLevel);
		var R_StorageCount = DB.D_StorageBreadCount.Count;
		
		// A bread that already has a storage entry is merged whatever the capacity; a new kind is
		// added only while the number of kinds differs from the storage maximum.
		if (D_StorageBreadCount != 0)
		{
			// Storage is keyed by D_BasketBreadName, so it must be updated before the name is
			// cleared two lines below.
			D_StorageBreadCount += D_BasketBreadCount;
			D_BasketBreadCount = 0;
			D_BasketBreadName = "";
			GameObject.Find("Event").GetComponent<Event_Bucket>().BasketReload(sBasketName);
		}
		else
		{
			if (R_StorageCount != R_StorageMax)
			{
				D_StorageBreadCount += D_BasketBreadCount;
				D_BasketBreadCount = 0;
				D_BasketBreadName = "";
				GameObject.Find("Event").GetComponent<Event_Bucket>().BasketReload(sBasketName);
			}
			else
			{
				PopClass.PopCheck(
				L10N.Key("FullStorage"),      //내용
				L10N.Key("Close")                   //닫기
				);
			}
			
		}
	}

	private void ArrowShow(string str)
	{
		// Basket_2, Basket_5 and Basket_7 show the right arrow; every other key, including the
		// default, shows the left one.
		var check = str == "Basket_2" || str == "Basket_5" || str == "Basket_7";
		gArrowL.SetActive(!check);
		gArrowR.SetActive(check);
	}

	private int D_Inventory
	{
		get { return DB.Val(DB.D_Inventory, sItemName); }
		set { DB.D_Inventory = DB.Val(DB.D_Inventory, sItemName, value); }
	}

	private int D_BasketBreadCount
	{
		get { return DB.Val(DB.D_BasketBreadCount, sBasketName); }
		set { DB.D_BasketBreadCount = DB.Val(DB.D_BasketBreadCount, sBasketName, value); }
	}

	private string D_BasketBreadName
	{
		get { return DB.Val(DB.D_BasketBreadName, sBasketName); }
		set { DB.D_BasketBreadName = DB.Val(DB.D_BasketBreadName, sBasketName, value); }
	}

	private DateTime D_BasketBreadTime
	{
		get { return DB.Val(DB.D_BasketBreadTime, sBasketName); }
		set { DB.D_BasketBreadTime = DB.Val(DB.D_BasketBreadTime, sBasketName, value); }
	}

	private int D_Level
	{
		get { return DB.Val(DB.D_Level, sBasketName); }
		set { DB.D_Level = DB.Val(DB.D_Level, sBasketName, value); }
	}

	private int R_StorageLevel
	{
		get { return DB.Val(DB.D_Level, "Storage"); }
	}

	private int D_StorageBreadCount
	{
		get {

			// Looks up storage by the bread currently in this basket, so its value changes as soon
			// as D_BasketBreadName changes.
			return DB.Val(DB.D_StorageBreadCount, D_BasketBreadName);
		}
		set { DB.D_StorageBreadCount = DB.Val(DB.D_StorageBreadCount, D_BasketBreadName, value); }
	}

	private int Json_Basket_Max(string str)
	{
		// Both helpers parse the "value" field of a J_InData entry; int.Parse throws if it is not
		// numeric.
		return int.Parse(J_InData.instance.Key(str, "value"));
	}
	private int Json_Data(string str)
	{
		return int.Parse(J_InData.instance.Key(str, "value"));
	}
}
