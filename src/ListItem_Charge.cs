/*
 * Drives one purchasable charge entry whose game object name is its product key. Start reads the
 * count and bonus from J_Data, then fills in the icon, the texts and the price from that key.
 * GetContents raises a filter and buys through GameIAPManager. On success it passes name@count to
 * PopSub before opening the result popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Managers;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.U2D;

public class ListItem_Charge : MonoBehaviour {

    [SerializeField]
    GameObject Filter;
    [SerializeField]
	string Contents;

    [SerializeField]
    SpriteAtlas saIcon;
    [SerializeField]
    GameObject imgIcon;

	GameObject txtCount;
	GameObject txtService;
    GameObject txtPrice;

	int iCount;
	int iService;

	void Awake()
	{
		txtCount = transform.Find("txt_Count").gameObject;
		txtPrice = transform.Find("btn_Buy/txtPrice").gameObject;
		txtService = transform.Find("panel_discount/txtService").gameObject;
	}

	void OnEnable()
	{
	}

	void Start () {
		StartReload();
	}

	void Update () {
	}

	void OnDisable()
	{
	}

    void StartReload()
    {
        // J_Data "cost" is shown as the total count, and "value" as the bonus part of that total.
        iCount = J_Data.iValue(name, "cost");
		iService = J_Data.iValue(name, "value");
        ReloadSprite();
		Count();
        Price();
    }

	public void GetContents()
	{
        Filter.SetActive(true);

        GameIAPManager.BuyItem(name ,
            s =>
            {
                Filter.SetActive(false);
                PopSub.oData = name + "@" + iCount;
                PopSub.Open("popPurchasingResult");
            },
            e =>
            {
                // On failure the filter stays up until PopClose lifts it 8 seconds later.
                Invoke("PopClose", 8.0f );
            });
	}

	void PopClose()
	{
        Filter.SetActive(false);
	}

    void Price()
    {
        txtPrice.GetComponent<Text>().text = IAPProductstTable.GetItem(name).CurrencyType  + IAPProductstTable.GetItem(name).Price;
    }

	void Count()
	{
		string iconName = name;
		if(iconName.StartsWith("coin_")) iconName = "Coin";
		if(iconName.StartsWith("heart_")) iconName = "Heart";
		if(iconName.StartsWith("ticket_")) iconName = "Ticket";
		if(iconName.StartsWith("stamp_")) iconName = "Stamp";

		txtCount.GetComponent<Text>().text =  L10N.Key(iconName)+ "x" + iCount;
		// Splits the total into base and bonus, so cost 120 with value 20 reads "100+20 Bonus".
		txtService.GetComponent<Text>().text =  (iCount - iService) + "+" + iService + " Bonus";
	}

    void ReloadSprite()
    {
        // The atlas needs a sprite named icon_ plus the object name, such as icon_coin_s.
        Sprite _icon1 = saIcon.GetSprite("icon_" + name);
        imgIcon.GetComponent<Image>().sprite = _icon1;
    }
	
}
