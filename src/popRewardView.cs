/*
 * Shows and grants one reward each time this popup is enabled, driven by the string in
 * PopSub.oData. Reload splits it on '@': the first part picks the kind and the text after the last
 * '@' is the amount or id. For "other" items the second and third parts give a category and an
 * item name. It sets the description, thumbnail and "+amount" label, then GetReward writes the
 * reward into DB or plays a Count effect. D_InteriorHave and D_Level take their key from
 * xInteriorHave and xLevelName, which are set just before each use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class popRewardView : MonoBehaviour
{
	#region MEMBER VARIABLES
	[SerializeField]
	private UnityEngine.U2D.SpriteAtlas saRewardImage;
	[SerializeField]
	private Image	imgThumbnail;
	[SerializeField]
	private Text	txtDescription;
	[SerializeField]
	private Text	txtReward;
    [SerializeField]
    private AudioClip acGet;
    #endregion

    #region PROPERTIES
    private string sReward;
	private string sRewardItem;
	private string xInteriorHave;
	private string xLevelName;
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
	}

	#endregion
	#endregion
	#region METHODS
	public void Reload()
	{
		sReward = (string)PopSub.oData;
		// Every string needs at least two parts, because aSplit[1] is read even when unused.
		// "coin@50" gives sFirst coin and sLast 50; "other@chair@oak@2" gives sLast 2.
		string[] aSplit = sReward.Split('@');
		string sFirst = aSplit[0];
		string sSecound = aSplit[1];
		string sLast = sReward.Substring(sReward.LastIndexOf("@") + 1);

		// Only hats get their own text; every other "other" category uses the furniture text.
		if		( sFirst == "other" )
		{
			string sCategory = aSplit[1];
			if(sCategory == "hat")
			{
				txtDescription.text = L10N.Key("Gethat");
			}
			else
			{
				txtDescription.text = L10N.Key("GetFurniture");
			}
		}
		else
		{
			DescriptionReload( sFirst );
		}
		ImageReload( sFirst, sReward	);

		ValueReload ( sFirst, sLast );

		GetReward	( sFirst, sLast );
	}
	private void DescriptionReload( string _sName )
	{
		switch (_sName)
		{
			case "shopRank":
				txtDescription.text = L10N.Key("ShopRankUp");
				break;
			case "eatRank":
				txtDescription.text	= L10N.Key("EatRankUp");
				break;
			case "recipe":
				txtDescription.text	= L10N.Key("GetRecipe");
				break;
			case "ticket":
				txtDescription.text	= L10N.Key("GetTicket");
				break;
			case "heart":
				txtDescription.text	= L10N.Key("GetHeart");
				break;
			case "coin":
				txtDescription.text	= L10N.Key("GetCoin");
				break;
			default:
				txtDescription.text	= "";
				break;
		}
	}

	private void ImageReload( string _sFirst, string _sReward )
	{
		Sprite sImage;
		Vector3 vSize = new Vector3( 2.0f, 2.0f, 2.0f );
        if ( _sFirst == "other" )
		{
			// Reads the sReward field that Reload just set, not the _sReward parameter; both hold
			// the same string. "other" rewards need at least three parts.
			string[] aSplit = sReward.Split('@');
			string sFirst = aSplit[0];
			string sSecound = aSplit[1];
			string sThired = aSplit[2];

			string sReadName = "";

			if( sSecound == "hat" )
			{
				// For "other@hat@cap" the sprite loads from Resources at Fashion/hat_tmb/cap.
				sReadName = "Fashion/hat_tmb/"+sThired;
			}
			else if( sSecound == "eat_counter" || sSecound == "eat_screen" )
			{
				sReadName = "interior_other/"+sSecound + "_tmb"+ "/" + sThired;

			}
			else
            {
				if(sSecound == "mat")
                {
					// Mats alone are shown smaller at 0.7; the other categories keep the default
					// scale of 2.
					vSize = new Vector3(0.7f, 0.7f, 0.7f);
				}
				sReadName = "interior_other/"+sSecound +"/" + sThired;
			}
			
            sImage = Resources.Load<Sprite>(sReadName);
		}
		else
		{
			// Non-"other" kinds use the atlas sprite for their kind, e.g. reward_tmb_coin, at
			// scale 2.5.
			sImage = saRewardImage.GetSprite("reward_tmb_" + _sFirst );
			vSize = new Vector3(2.5f, 2.5f, 2.5f);
		}
        imgThumbnail.GetComponent<Image>().sprite = sImage;
		imgThumbnail.GetComponent<Image>().SetNativeSize();
        imgThumbnail.transform.localScale = vSize;
     }

     private void ValueReload(string _sFirst, string _sLast)
	{
		txtReward.text = "";
		
		// Kinds without a countable amount show an empty label; the rest show "+" and the text
		// after the last '@'.
		if (_sFirst == "other")
		{
			return;
		}
		else if (_sFirst == "shopRank")
		{
			return;
		}
	    else if (_sFirst == "eatRank")
		{
			return;
		}
		else if(_sFirst == "recipe")
		{
			return;
		}
		else
		{
			txtReward.text
			= "+" + _sLast;
		}
	}

		private void GetReward( string _sName, string _sReward )
		{
			switch (_sName)
			{
				case "shopRank":
				// The parsed value is stored as the new level; it is not added to the current one.
				S_Level(_sName, int.Parse(_sReward));
					break;

				case "eatRank":
					S_Level(_sName, int.Parse(_sReward));
				// Runs after S_Level, so R_Level inside it reads the new eat rank.
				EatInUnlock();
					break;

				case "recipe":
					D_Bread(_sReward);
					break;

				case "ticket":
					Count.TicketFX(int.Parse(_sReward));
                	break;

				case "heart":
					Count.HeartFX(int.Parse(_sReward));
                	break;

				case "coin":
					Count.CoinFX(int.Parse(_sReward));
					break;
				case "other":
					string[] aSplit = sReward.Split('@');
					string sFirst = aSplit[0];
					string sSecound = aSplit[1];
					string sThired = aSplit[2];

					if(	sSecound == "hat"	)
					{
						Dictionary<string,bool> D_FashionHaveNew;
						D_FashionHaveNew = DB.D_FashionHave;
						if (!D_FashionHaveNew.ContainsKey( "other@hat@"+sThired ))
						{
							// New fashion items are added as false, and an existing key is left as
							// is, so a duplicate grant changes nothing.
							D_FashionHaveNew.Add( "other@hat@"+sThired, false );
						}
						DB.D_FashionHave = D_FashionHaveNew;
					}
					else if( sSecound == "glass"	)
					{
						Dictionary<string,bool> D_FashionHaveNew;
						D_FashionHaveNew = DB.D_FashionHave;
						if (!D_FashionHaveNew.ContainsKey( "other@glass@"+sThired ))
						{
							D_FashionHaveNew.Add( "other@glass@"+sThired, false );
						}
						DB.D_FashionHave = D_FashionHaveNew;
					}
					else
					{
						// For "other@chair@oak@2" the name is "other@chair@oak", and 2 is added to
						// its owned count.
						string sName = sReward.Substring(0, sReward.LastIndexOf("@"));
						int iCount = int.Parse(sReward.Substring(sReward.LastIndexOf("@") + 1));
						S_InteriorHave(sName, iCount);
					}
					break;
			}
		}

		private void EatInUnlock()
		{
			// Each rank places only the seats listed for it. Rank 2 adds two chairs, ranks 3 to 5
			// add two chairs and a table each, and other ranks place nothing.
			switch( R_Level("eatRank") )
			{
				case 1:
					D_InteriorSet("Chair_0_C", "other@chair@default");
					S_InteriorHave( "other@chair@default", 1);
					break;
				case 2:
					D_InteriorSet("Chair_1_C", "other@chair@default");
					S_InteriorHave( "other@chair@default", 1);
					D_InteriorSet("Chair_2_C", "other@chair@default");
					S_InteriorHave( "other@chair@default", 1);
					break;
				case 3:
					D_InteriorSet("Chair_0_R", "other@chair@default");
					D_InteriorSet("Chair_0_L", "other@chair@default");
					D_InteriorSet("Table_0", "other@table@default");
					S_InteriorHave("other@chair@default", 2);
					S_InteriorHave("other@table@default", 1);
					break;
				case 4:
					D_InteriorSet("Chair_1_R", "other@chair@default");
					D_InteriorSet("Chair_1_L", "other@chair@default");
					D_InteriorSet("Table_1", "other@table@default");
					S_InteriorHave("other@chair@default", 2);
					S_InteriorHave("other@table@default", 1);
					break;
				case 5:
					D_InteriorSet("Chair_2_R", "other@chair@default");
					D_InteriorSet("Chair_2_L", "other@chair@default");
					D_InteriorSet("Table_2", "other@table@default");
					S_InteriorHave("other@chair@default", 2);
					S_InteriorHave("other@table@default", 1);
					break;
			}
		}

		private void D_Bread( string _sRecipe )
		{
			// Marks the recipe with value 1; the three-argument DB.Val result is assigned back to
			// DB.D_Bread.
			DB.D_Bread = DB.Val( DB.D_Bread, _sRecipe, 1 );
		}

		// D_InteriorHave
		private int D_InteriorHave
		{
			get { return DB.Val(DB.D_InteriorHave, xInteriorHave); }
			set { DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, xInteriorHave, value); }
		}

		// S_InteriorHave
		private void S_InteriorHave(string _sName, int _iCount)
		{
			xInteriorHave = _sName;
			// += reads the count for the key set on the line above and writes back the sum, so the
			// key must be set first.
			D_InteriorHave += _iCount;
		}

		// D_Level
		private int D_Level
		{
			get { return DB.Val(DB.D_Level, xLevelName); }
			set { DB.D_Level = DB.Val(DB.D_Level, xLevelName, value); }
		}

		// R_Level
		private int R_Level(string s)
		{
			xLevelName = s;
			return D_Level;
		}

		// S_Level
		private void S_Level(string s, int i)
		{
			xLevelName = s;
			D_Level = i;
		}

		// D_InteriorSet
		private void D_InteriorSet(string s, string ss)
		{
			// Assigns item id ss to placement slot s, e.g. slot Chair_0_C to other@chair@default.
			DB.D_InteriorSet = DB.Val(DB.D_InteriorSet, s, ss);
		}
		#endregion
	}
