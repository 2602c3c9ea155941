/*
 * Plays a reward popup each time the object is enabled. Reload clears the text and hides the
 * effects, waits half a second, then turns the effects on, plays a sound and draws one of three
 * rewards at random. That single reward name then drives the description text, the atlas sprite,
 * the count label and the call that grants the amount through Count, so all four stay matched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;



public class popInterstitialReward : MonoBehaviour {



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

        // Runs again on every enable. Disabling the object during the 0.5 s wait stops the
        // coroutine before anything is shown or granted.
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

        // Random.Range with int arguments excludes the upper bound, so the result is 0, 1 or 2. A
        // 1 gives Heart, a 2 gives Coin and a 0 falls to default as Ticket, each about one time in
        // three.
        switch (Random.Range(0, 3))
        {
            case 1:
                _sReward = "Heart";
                break;

            case 2:
                _sReward = "Coin";
                break;

            default:
                _sReward = "Ticket";
                break;
        }

        // The same name goes through all four steps in this order; the grant comes last, after the
        // popup already shows the reward.
        DescriptionReload(_sReward);
        ImageReload(_sReward);
        ValueReload(_sReward);
        GetReward(_sReward);
    }



    private void DescriptionReload(string _sName)
    {
        string _sText;

        // Note and Powder share the Get_Item_Text key, and any name without its own case shows the
        // GetFurniture text.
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
        // The sprite is looked up by the reward string itself, so the atlas entry must carry that
        // exact name; SetNativeSize then sizes the image to the sprite.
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
                // String concatenation turns these into "+3", "+10" and "+100"; names without an
                // amount leave the count empty.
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
            // The amounts match the ones ValueReload displays; a name other than Ticket, Heart or
            // Coin grants nothing here.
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
