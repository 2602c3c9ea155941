/*
 * Result popup for a login-bonus reward whose name arrives in PopSub.oData. Each enable plays a
 * sound, shows the description, image and amount, and then grants the reward. Note and Powder add
 * one inventory item; Ticket, Heart and Coin add currency through Count; any other name is counted
 * as an owned interior item.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class popLoginBonusResult : MonoBehaviour
{
    string sRewardItem;
    [SerializeField] SpriteAtlas saRewardImage;
    [SerializeField] Image imgThumbnail;
    [SerializeField] Text txtDescription;
    [SerializeField] Text txtCount;
    [SerializeField] AudioClip acGet;

    private string xInventoryName = "";
    private string xInteriorName = "";

    void Awake()
    {

    }

    void OnEnable()
    {
        SE.Play(acGet);
        Reload();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {

    }

    public void Reload()
    {
        // The cast throws InvalidCastException if oData holds something other than a string.
        string _sReward = (string)PopSub.oData;

        DescriptionReload(_sReward);
        ImageReload(_sReward);
        ValueReload(_sReward);
        // Granting happens on each Reload, so enabling the popup again with the same data grants
        // the reward again.
        GetReward(_sReward);
    }

    void DescriptionReload(string _sName)
    {
        string _sText = "";

        switch (_sName)
        {
            case "Note" : _sText = L10N.Key("Get_Item_Text"); break;
            case "Powder" : _sText = L10N.Key("Get_Item_Text"); break;
            case "Ticket" : _sText = L10N.Key("GetTicket"); break;
            case "Heart" : _sText = L10N.Key("GetHeart"); break;
            case "Coin" : _sText = L10N.Key("GetCoin"); break;
            default : _sText = L10N.Key("GetFurniture"); break;
        }

        txtDescription.text = _sText;
    }

    void ImageReload(string _sReward)
    {
        Sprite _sp;
        Vector3 _scale = new Vector3(2f,2f,2f);
        if(!_sReward.StartsWith("shop@"))
        {
            _sp = saRewardImage.GetSprite(_sReward);
        }
        else
        {
            // Shop rewards are split on @ into shop, a folder part and a sprite name; the folder
            // part plus the tmb value from J_Interior forms the Resources folder under
            // interior_shop.
            string[] _spriteName = _sReward.Split('@');
            _sp = Resources.Load<Sprite>("interior_shop/" + _spriteName[1] + J_Interior.sValue(_sReward, "tmb") + "/" + _spriteName[2]);

            // Items in the mat folder are shown at 0.7 scale instead of the default 2.
            if(_spriteName[1] == "mat"){
                _scale = new Vector3(0.7f,0.7f,0.7f);
            }
        }
        
        imgThumbnail.GetComponent<Image>().sprite = _sp;
        // Native size is applied before scaling, so the scale multiplies the sprite's own pixel
        // size.
        imgThumbnail.GetComponent<Image>().SetNativeSize();
        imgThumbnail.transform.localScale = _scale;
    }

    void ValueReload(string _sReward)
    {
        txtCount.text = "";
        string _sText = "";

        switch (_sReward)
        {
            case "Note" : _sText = ""; break;
            case "Powder" : _sText = ""; break;
            // These labels match what GetReward grants: 20 tickets, 20 hearts and 50 coins.
            case "Ticket" : _sText = "+" + 20; break;
            case "Heart" : _sText = "+" + 20; break;
            case "Coin" : _sText = "+" + 50; break;
            default : _sText = ""; break;
        }

        txtCount.text = _sText;
    }

    void GetReward(string _sReward)
    {
        switch (_sReward)
        {
            // xInventoryName and xInteriorName are set before the increment because the D_
            // properties are keyed by them.
            case "Note" : xInventoryName = "m_notes"; D_Inventory++; break;
            case "Powder" : xInventoryName = "m_miracle"; D_Inventory++; break;
            case "Ticket" : Count.TicketFX(20); break;
            case "Heart" : Count.HeartFX(20); break;
            case "Coin" : Count.CoinFX(50); break;
            default : xInteriorName = _sReward; D_InteriorHave++; break;
        }
    }

    int D_Inventory{
		get{ return DB.Val(DB.D_Inventory,xInventoryName); }
		set{ DB.D_Inventory = DB.Val(DB.D_Inventory,xInventoryName,value); }
	}

    int D_InteriorHave{
		get{ return DB.Val(DB.D_InteriorHave,xInteriorName); }
		set{ DB.D_InteriorHave = DB.Val(DB.D_InteriorHave,xInteriorName,value); }
	}

}
