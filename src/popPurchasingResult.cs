/*
 * Shows and grants a purchase reward each time the popup is enabled. It plays acGet, then Reload
 * splits the shared PopSub.oData string "name@count" and fills the icon, the localized description
 * and the "+count" label before granting the reward. Names come in families such as coin_s or
 * stamp_xl. GetPurchase folds each family into one kind, and GetReward hands the count to Count's
 * effects or, for stamps, to the stamp counter. When the popup is disabled, the stamp card button
 * reloads.
 */
using UnityEngine;
using UnityEngine.UI;

public class popPurchasingResult : MonoBehaviour
{
	#region PROPERTIES
	private string sRewardItem;
	private string xInventoryName = "";
    #endregion

    #region MEMBER VARIABLES
    [SerializeField]
	private	    IconStampCard	        btn_StampCard;
	[SerializeField]
	private UnityEngine.U2D.SpriteAtlas saRewardImage;
	[SerializeField]
	private Image	imgThumbnail;
	[SerializeField]
	private Text	txtDescription;
	[SerializeField]
	private Text	txtCount;
    [SerializeField]
    private AudioClip acGet;
    [SerializeField]
    GameObject scStamp;
    #endregion

    #region MONOBEHAVIIOUR
    #region Awake
    private void Awake()
	{
		
	}
	#endregion
	#region OnEnable
	private void OnEnable()
	{
        SE.Play(acGet);
        Reload();
    }

    #endregion
    #region Start

    private void Start()
	{
		
	}
	#endregion
	#region Update
	private void Update()
	{
	}

	#endregion
	#region OnDisable
	private void OnDisable()
	{
		btn_StampCard.Reload();
	}

	#endregion
	#endregion
	#region METHODS
	public void Reload()
	{
		// "@"[0] is the char '@'. The string needs at least two parts and a numeric count; the
		// labels are set before int.Parse, so a bad count throws after the display has already
		// changed.
		string[] aReward = ((string)PopSub.oData).Split("@"[0]);

		ImageReload(		aReward[0]				);
		DescriptionReload	(aReward[0]				);
		ValueReload			(aReward[1]				);
		int iValue = int.Parse(aReward[1]);
		GetPurchase			(aReward[0] , iValue	);
	}
	private void ImageReload( string _sReward )
	{
		
		// The atlas sprite is "icon_" plus the full reward name, e.g. icon_coin_m; SetNativeSize
		// then resizes the image to that sprite.
		imgThumbnail.GetComponent<Image>().sprite = saRewardImage.GetSprite("icon_" + _sReward );
		imgThumbnail.GetComponent<Image>().SetNativeSize();
	}
	private void DescriptionReload( string _sName )
	{
		string sDesctiption;

		switch (_sName)
		{
			case "coin_s":
				sDesctiption	= L10N.Key("GetCoin");
				break;
			case "coin_m":
				sDesctiption	= L10N.Key("GetCoin");
				break;
			case "coin_l":
				sDesctiption	= L10N.Key("GetCoin");
				break;
			case "heart_s":
				sDesctiption	= L10N.Key("GetHeart");
				break;
			case "heart_m":
				sDesctiption 	= L10N.Key("GetHeart");
				break;
			case "heart_l":
				sDesctiption	= L10N.Key("GetHeart");
				break;
			case "ticket_s":
				sDesctiption	= L10N.Key("GetTicket");
				break;
			case "ticket_m":
				sDesctiption	= L10N.Key("GetTicket");
				break;
			case "ticket_l":
				sDesctiption	= L10N.Key("GetTicket");
				break;
			case "stamp_s":
				sDesctiption	= L10N.Key("GetStampCard");
				break;
			case "stamp_m":
				sDesctiption	= L10N.Key("GetStampCard");
				break;
			case "stamp_l":
				sDesctiption	= L10N.Key("GetStampCard");
				break;
			case "stamp_xl":
				sDesctiption	= L10N.Key("GetStampCard");
				break;
			default:
				sDesctiption	= "";
				break;
		}
		txtDescription.text	= sDesctiption;
	}

	private void ValueReload( string _sReward)
	{
		txtCount.text = "+" + _sReward;
	}

	private void GetPurchase(string _sReward, int _iReward)
	{
		// Names outside these cases match nothing, so nothing is granted.
		switch (_sReward)
		{
			case "coin_s":
				GetReward("Coin" , _iReward);
				break;
			case "coin_m":
				GetReward("Coin", _iReward);
				break;
			case "coin_l":
				GetReward("Coin", _iReward);
				break;
			case "heart_s":
				GetReward("Heart" , _iReward);
				break;
			case "heart_m":
				GetReward("Heart", _iReward);
				break;
			case "heart_l":
				GetReward("Heart", _iReward);
				break;
			case "ticket_s":
				GetReward("Ticket" , _iReward);
				break;
			case "ticket_m":
				GetReward("Ticket", _iReward);
				break;
			case "ticket_l":
				GetReward("Ticket", _iReward);
				break;
			case "stamp_s":
				GetReward("Stamp" , _iReward);
				break;
			case "stamp_m":
				GetReward("Stamp", _iReward);
				break;
			case "stamp_l":
				GetReward("Stamp", _iReward);
				break;
			case "stamp_xl":
				GetReward("Stamp", _iReward);
				break;
		}
	}

	private void GetReward( string _sReward, int _iReward )
	{
		switch (_sReward)
		{
			case "Ticket":
					Count.TicketFX(_iReward);
				break;

			case "Heart":
					Count.HeartFX(_iReward);
				break;

			case "Coin":
					Count.CoinFX(_iReward);
				break;

			case "Stamp":
                scStamp.SetActive(true);
				// Stamps drop three per counted unit: a count of 4 drops 12. The counter object is
				// activated before Drop is called.
				scStamp.GetComponent<CountController_Stamp>().Drop(_iReward * 3);
				break;
		}
	}

	    /// <summary>
	    /// Reads the entry named by xInventoryName from DB.D_Inventory. The setter assigns the
	    /// three-argument DB.Val result back, so xInventoryName must be set before either access.
	    /// </summary>
	    private int D_Inventory
    {
        get { return DB.Val(DB.D_Inventory, xInventoryName);}
        set { DB.D_Inventory = DB.Val(DB.D_Inventory, xInventoryName, value);}
    }
	#endregion
}
