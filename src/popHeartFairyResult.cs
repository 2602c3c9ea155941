/*
 * Runs the heart fairy reward popup. Each time the popup is enabled, a coroutine resets the
 * display, plays a timed box-opening sequence with sounds and effects, then picks a reward, shows
 * it and grants it. The reward name drives four steps in turn: the description text, the atlas
 * sprite, the count label and the grant itself. A new reward therefore needs a matching case or
 * sprite in each step. Unity stops coroutines when the object is deactivated, so deactivating it
 * before the sequence ends grants nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class popHeartFairyResult : MonoBehaviour
{
    string sRewardItem;

    [SerializeField] SpriteAtlas saRewardImage;
    [SerializeField] GameObject imgThumbnail;
    [SerializeField] Text txtDescription;
    [SerializeField] Text txtCount;
    [SerializeField] AudioClip acGet;
    [SerializeField] AudioClip acOpen;

    [SerializeField] GameObject Box_OFF;
    [SerializeField] GameObject Box_ON;
    [SerializeField] GameObject FX_Shine;
    [SerializeField] GameObject gr_Glitter;
    [SerializeField] GameObject fxSpark;
    [SerializeField] GameObject fx_Smoke;

    void Awake()
    {

    }

    void OnEnable()
    {
        StartCoroutine(Reload());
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

    public IEnumerator Reload()
    {
        string sReward = "";

        // Clears the text and hides the effects first, so a reopened popup does not show the
        // previous reward while the box animates.
        txtDescription.text = "";
        txtCount.text = "";

        fx_Smoke.SetActive(false);
        imgThumbnail.SetActive(false);

        FX_Shine.SetActive(false);
        gr_Glitter.SetActive(false);
        fxSpark.SetActive(false);

        Box_OFF.SetActive(true);
        Box_ON.SetActive(false);

        // The timeline runs as follows: 1 second of the closed box, then the open sound, then 0.1
        // seconds later the box opens. After another 0.5 seconds the effects, the get sound and
        // the thumbnail appear, about 1.6 seconds in total.
        yield return new WaitForSeconds(1f);
        SE.Play(acOpen);
        yield return new WaitForSeconds(0.1f);
        Box_OFF.SetActive(false);
        Box_ON.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        fx_Smoke.SetActive(true);
        SE.Play(acGet);
        FX_Shine.SetActive(true);
        gr_Glitter.SetActive(true);
        fxSpark.SetActive(true);
        Box_ON.SetActive(false);
        imgThumbnail.SetActive(true);

        // The int overload of Range excludes the maximum, so iRand is 0 or 1 with equal odds. A 1
        // gives Ticket and a 0 gives Coin.
        int iRand = UnityEngine.Random.Range(0, 2);

        if (iRand == 1)
        {
            sReward = "Ticket";
        }
        else
        {
            sReward = "Coin";
        }

        DescriptionReload(sReward);
        ImageReload(sReward);
        ValueReload(sReward);
        GetReward(sReward);
    }

    /// <summary>
    /// Note and Powder share one text, and any name without its own case is treated as furniture.
    /// </summary>
    void DescriptionReload(string _sName)
    {
        string sDescription;
        switch (_sName)
        {
            case "Note":
                sDescription = L10N.Key("Get_Item_Text");
                break;
            case "Powder":
                sDescription = L10N.Key("Get_Item_Text");
                break;
            case "Ticket":
                sDescription = L10N.Key("GetTicket");
                break;
            case "Heart":
                sDescription = L10N.Key("GetHeart");
                break;
            case "Coin":
                sDescription = L10N.Key("GetCoin");
                break;
            default:
                sDescription = L10N.Key("GetFurniture");
                break;
        }
        txtDescription.text = sDescription;
    }

    void ImageReload(string _sReward)
    {
        Sprite sprite = saRewardImage.GetSprite(_sReward);
        imgThumbnail.GetComponent<Image>().sprite = sprite;
        imgThumbnail.GetComponent<Image>().SetNativeSize();
    }

    /// <summary>
    /// Ticket and Heart show +10 and Coin shows +100, matching the amounts granted in GetReward.
    /// Other rewards show no count.
    /// </summary>
    void ValueReload(string _sReward)
    {
        txtCount.text = "";
        string sValue;
        switch (_sReward)
        {
            case "Note":
                sValue = "";
                break;
            case "Powder":
                sValue = "";
                break;
            case "Ticket":
                sValue = "+" + 10;
                break;
            case "Heart":
                sValue = "+" + 10;
                break;
            case "Coin":
                sValue = "+" + 100;
                break;
            default:
                sValue = "";
                break;
        }
        txtCount.text = sValue;
    }

    /// <summary>
    /// Note and Powder set the inventory key before incrementing, because the D_Inventory property
    /// reads and writes DB.D_Inventory under that key. Unmatched names are added to the owned
    /// interior items under their own name.
    /// </summary>
    void GetReward(string _sReward)
    {
        switch (_sReward)
        {
            case "Note":
                xInventoryName = "m_notes";
                D_Inventory += 1;
                break;
            case "Powder":
                xInventoryName = "m_miracle";
                D_Inventory += 1;
                break;
            case "Ticket":
                Count.TicketFX(10);
                break;
            case "Heart":
                Count.HeartFX(10);
                break;
            case "Coin":
                Count.CoinFX(100);
                break;
            default:
                xInteriorName = _sReward;
                D_InteriorHave += 1;
                break;
        }
    }

    private int D_Inventory
    {
        get { return DB.Val(DB.D_Inventory, xInventoryName); }
        set { DB.D_Inventory = DB.Val(DB.D_Inventory, xInventoryName, value); }
    }
    string xInventoryName = "";

    private int D_InteriorHave
    {
        get { return DB.Val(DB.D_InteriorHave, xInteriorName); }
        set { DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, xInteriorName, value); }
    }
    string xInteriorName = "";
}
