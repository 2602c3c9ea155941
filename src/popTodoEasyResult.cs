/*
 * Shows a fixed reward popup each time the object is enabled. Reload clears the text and hides the
 * effects, waits half a second, then turns the effects on and plays a sound. It then always picks
 * the Ticket reward and passes it through the same description, sprite, count and grant steps as
 * popInterstitialReward, so each enable grants 3 tickets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;



public class popTodoEasyResult : MonoBehaviour {



    // --------------------------------------------------



    private string sRewardItem;

    [SerializeField] private SpriteAtlas saRewardImage;
    [SerializeField] private GameObject imgThumbnail;
    [SerializeField] private Text txtDescription;
    [SerializeField] private Text txtCount;
    [SerializeField] private AudioClip acGet;

    [SerializeField] private GameObject FX_Shine;
    [SerializeField] private GameObject gr_Glitter;
    [SerializeField] private GameObject fxSpark;
    [SerializeField] private GameObject fx_Smoke;



    // --------------------------------------------------



    void Awake(){
    
    
    }
    void OnEnable(){

        // Runs again on every enable, so reopening the popup grants another 3 tickets. Disabling
        // the object during the 0.5 s wait stops the coroutine before anything is granted.
        StartCoroutine(Reload());

    }
    void Start(){
    
    
    }
    void Update(){
    
    
    }
    void OnDisable(){
    
    
    }



    public IEnumerator Reload()
    {
        string _sReward = "";

        txtDescription.text = "";
        txtCount.text = "";

        fx_Smoke.SetActive(false);
        imgThumbnail.SetActive(false);
        FX_Shine.SetActive(false);
        gr_Glitter.SetActive(false);
        fxSpark.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        fx_Smoke.SetActive(true);
        SE.Play(acGet);
        FX_Shine.SetActive(true);
        gr_Glitter.SetActive(true);
        fxSpark.SetActive(true);
        imgThumbnail.SetActive(true);

        // The reward is fixed, so this shows the GetTicket text and "+3" and calls
        // Count.TicketFX(3).
        _sReward = "Ticket";

        DescriptionReload(_sReward);
        ImageReload(_sReward);
        ValueReload(_sReward);
        GetReward(_sReward);
    }



    private void DescriptionReload(string _sName)
    {
        string _sText;

        // Maps a reward name to a localization key. Note and Powder share Get_Item_Text, and names
        // without their own case fall back to GetFurniture.
        switch (_sName)
        {
            case "Note":
                _sText = L10N.Key("Get_Item_Text");
                break;

            case "Powder":
                _sText = L10N.Key("Get_Item_Text");
                break;

            case "Ticket":
                _sText = L10N.Key("GetTicket");
                break;

            case "Heart":
                _sText = L10N.Key("GetHeart");
                break;

            case "Coin":
                _sText = L10N.Key("GetCoin");
                break;

            default:
                _sText = L10N.Key("GetFurniture");
                break;
        }

        txtDescription.text = _sText;
    }
    private void ImageReload(string _sReward)
    {
        // The sprite is looked up by the reward string, so the atlas needs an entry named
        // "Ticket"; SetNativeSize then sizes the image to it.
        Sprite _sprite = saRewardImage.GetSprite(_sReward);

        imgThumbnail.GetComponent<Image>().sprite = _sprite;
        imgThumbnail.GetComponent<Image>().SetNativeSize();
    }
    private void ValueReload(string _sReward)
    {
        txtCount.text = "";

        string _sText;

        switch (_sReward)
        {
            case "Note":
                _sText = "";
                break;

            case "Powder":
                _sText = "";
                break;

            case "Ticket":
                // String concatenation yields "+3", the same amount that GetReward grants.
                _sText = "+" + 3;
                break;

            case "Heart":
                _sText = "+" + 10;
                break;

            case "Coin":
                _sText = "+" + 100;
                break;

            default:
                _sText = "";
                break;
        }

        txtCount.text = _sText;
    }
    private void GetReward(string _sReward)
    {
        if (_sReward == "Ticket")
        {
            // The amounts are the ones ValueReload shows, as in popInterstitialReward.
            Count.TicketFX(3);
        }
        else if (_sReward == "Heart")
        {
            Count.HeartFX(10);
        }
        else if (_sReward == "Coin")
        {
            Count.CoinFX(100);
        }
    }



    // --------------------------------------------------



    private int D_Inventory
    {
        get { return DB.Val(DB.D_Inventory, xInventoryName); }
        set { DB.D_Inventory = DB.Val(DB.D_Inventory, xInventoryName, value); }
    }
    private string xInventoryName = "";
}
