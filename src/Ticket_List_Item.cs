/*
 * Fills one ticket-shop list entry and handles taps on it. Status must be called before any click.
 * It stores the interior key and rank, splits the object name, reads max and cost from J_Interior,
 * and shows owned/max, the sprite, the sold-out mark and the new badge. Owned counts and badge
 * state come from DB dictionaries keyed by the interior key.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class Ticket_List_Item : MonoBehaviour
{
	[SerializeField] private Text		txt_cost			= null;
	[SerializeField] private Text		txt_count			= null;
	[SerializeField] private GameObject g_soldout			= null;
	[SerializeField] private GameObject txt_New				= null;

	private	string						sData;
	private string						sDirectly;
	private string						sCategory;
	private string						sItem;

	private int							iHaveCount;
	private int							iMax;
	private int							iCost;
	private int							iRank;

	int D_InteriorNew		{ get { return DB.Val( DB.D_InteriorNew,	sData	);	}	set { DB.D_InteriorNew	= DB.Val(DB.D_InteriorNew,	sData,	value);}}
	int D_InteriorHave		{ get { return DB.Val( DB.D_InteriorHave,	sData	);	}	set { DB.D_InteriorHave	= DB.Val(DB.D_InteriorHave,	sData,	value);}}
	int D_Level				{ get { return DB.Val( DB.D_Level,			"shopRank");}	set { DB.D_Level		= DB.Val(DB.D_Level,		"shopRank",	value);}}


    private void	Awake()
    {
        if( GetComponent<Button>() != null )
            GetComponent<Button>().onClick.AddListener( PointerClick );
    }

    void	OnEnable()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void	OnDisable()
    {
        // Disabling the entry destroys it, so hiding the list discards all of its entries.
        Destroy(gameObject);
    }

    public void	Status( string _Key, int _iRank)
    {
        sData = _Key;
        iRank = _iRank;

        // The name needs at least three '@'-separated parts, or indexing throws. For example,
        // "x@y@z" gives direct "x", category "y" and item "z".
        string[]	sIDs		= name.Split('@');
        sDirectly				= sIDs[0];
        sCategory				= sIDs[1];
        sItem					= sIDs[2];

        iMax					= J_Interior.iValue(sData, "max");
        iCost					= J_Interior.iValue(sData, "cost");
        // For example, 2 owned of max 3 shows "2/3"; the entry counts as sold out once the owned
        // count reaches max.
        txt_count.text			= D_InteriorHave + "/" + iMax;
        txt_cost.text			= iCost.ToString();
        ReloadSprite(sItem);
        bool soldout			= D_InteriorHave >= iMax;
        g_soldout.SetActive( soldout );
        BatchCheck();
    }


    void	PointerClick()
    {
        if( D_InteriorHave >= iMax)
        {
            PopClass.PopCheck( L10N.Key("MaxInventory"), L10N.Key("Close") );
        }
        else
        {
            PopSub.Open( "popShopBuyTicket", name );
        }

        if( !txt_New.activeSelf ) return;
        Debug.Log("既読にする");
        // Storing rank + 1 makes BatchCheck's "iRank >= D_InteriorNew" test false from then on, so
        // the badge stays off.
        D_InteriorNew		= iRank + 1;
        txt_New.SetActive( false );
    }

    void	BatchCheck()
    {
        // For example, rank 2 at shop level 2 with a stored value of 0 shows the badge; after a
        // tap the stored value is 3 and the badge no longer shows.
        if( iRank == D_Level && iRank >= D_InteriorNew )
            txt_New.SetActive( true );
    }

    int		HaveCount()
    {
        int	iTmp		= D_InteriorHave;
        foreach( KeyValuePair<string, string> pair in DB.D_InteriorSet )
        {
            if( pair.Value != name ) 
                continue;

            iTmp--;
        }
        return	iTmp;
    }

    void	ReloadSprite( string _sItem )
    {
        // The path is "interior_shop/" + category + the "tmb" value + "/" + item.
        Sprite	sp		= Resources.Load<Sprite>("interior_shop/" +sCategory + J_Interior.sValue( sData, "tmb") + "/" +_sItem);
        transform.Find("img_object").GetComponent<Image>().sprite	= sp;
    }
}
