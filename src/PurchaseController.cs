/*
 * Turns a purchased product ID into a reward string and shows it. GetPurchase maps each known ID
 * to its kind and looks up the amount with J_Data.iValue under the key "cost". It stores
 * "Kind@amount" in the shared PopSub.oData, then asks the popLoginBonusResult component to Reload.
 * Unknown IDs do nothing.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseController : MonoBehaviour
{
	#region MEMBER VARIABLES
	[SerializeField]
	private	GameObject		popLoginBonusResult;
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
	}

	#endregion
	#endregion

	#region METHODS
	public void GetPurchase( string _IDName )
	{
		// The size suffix only picks the looked-up row, and the prefix comes from the family:
		// heart_m with a cost entry of 5 yields "Heart@5".
		switch (_IDName)
		{
			case "coin_s":
				GetContents( "Coin@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "coin_m":
				GetContents( "Coin@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "coin_l":
				GetContents( "Coin@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "heart_s":
				GetContents( "Heart@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "heart_m":
				GetContents( "Heart@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "heart_l":
				GetContents( "Heart@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "ticket_s":
				GetContents( "Ticket@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "ticket_m":
				GetContents( "Ticket@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "ticket_l":
				GetContents( "Ticket@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "stamp_s":
				GetContents( "Stamp@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "stamp_m":
				GetContents( "Stamp@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "stamp_l":
				GetContents( "Stamp@" + J_Data.iValue(_IDName, "cost") );
				break;
			case "stamp_xl":
				GetContents( "Stamp@" + J_Data.iValue(_IDName, "cost") );
				break;
		}
	}

	private void GetContents( string str )
	{
		// The shared value is written before Reload is called. The GameObject held in
		// popLoginBonusResult must carry a component of the same-named type.
		PopSub.oData = str;
		popLoginBonusResult.GetComponent<popLoginBonusResult>().Reload();
	}
	#endregion
}
