/*
 * Runs the ticket-exchange popup for one interior item, identified by PopSub.oData as three
 * '@'-separated parts. Reload splits that string into location, category and item. It reads max
 * and cost from J_Interior using the whole string, shows owned/max and the cost, and loads the
 * thumbnail. Tap_Buy compares tickets with the cost and asks for confirmation. On confirm it logs
 * and deducts the cost, adds one owned item, rebuilds the ticket list and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopShopBuyTicket : MonoBehaviour
{

    [SerializeField]
    private GameObject g_Thumbnail;
    [SerializeField]
    private Text txt_cost;
    private string sData;
    private string sDirectly;
    private string sCategory;
    private string sItem;

    [SerializeField]
    private Text txt_count;
    private int iMax;
    private int iCost;

    [SerializeField]
    private Ticket_List_Create c_Ticket_ListCreate;

    [SerializeField]
    private FlowText scFlowText;

    [SerializeField]
    private AudioClip acLes;


    void Awake()
    {

    }

    void OnEnable()
    {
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

    void Reload()
    {
        sData = PopSub.oData.ToString();
        // A string with fewer than three parts throws at s[1] or s[2]; "A@B@C" gives sDirectly
        // "A", sCategory "B", sItem "C".
        string[] s = sData.Split('@');
        sDirectly = s[0];
        sCategory = s[1];
        sItem = s[2];
        // The max, cost and owned-count lookups are all keyed by the full, unsplit string.
        iMax = J_Interior.iValue(sData, "max");
        iCost = J_Interior.iValue(sData, "cost");
        txt_count.text = D_InteriorHave + "/" + iMax;
        txt_cost.text = iCost.ToString();
        ReloadSprite();
    }

    public void Tap_Buy()
    {
        // TicketCheck reads the cost again from J_Interior rather than using the cached iCost.
        if (TicketCheck)
        {
            PopClass.PopCheck(() => {
                Debug.Log("購入したよ:");
                if (acLes) SE.Play(acLes);
                scFlowText.Send(L10N.Key("Shop_Ticket_Buy_0"));
                // All changes happen inside the confirm callback, so Cancel leaves tickets and
                // ownership untouched.
                LogClass.Set("UseTicket", iCost);
                D_Ticket -= iCost;
                D_InteriorHave++;
                // Rebuilt after the counts change so the list shows the new values.
                c_Ticket_ListCreate.Reload();
                this.GetComponent<PopContents>().PopClose();
            }, L10N.Key("ExchangeTicket"), L10N.Key("Cancel"), L10N.Key("Use"));
        }
        else
        {
            PopClass.PopCheck(L10N.Key("NotTicket"), L10N.Key("Close"));
        }
    }



    void ReloadSprite()
    {
        // The view field joins the category without a separator, so category "B", view "V" and
        // item "C" give "interior_shop/BV/C".
        Sprite st = Resources.Load<Sprite>("interior_shop/" + sCategory + J_Interior.sValue(sData,"view") + "/"+sItem);
        g_Thumbnail.GetComponent<Image>().sprite = st;
        g_Thumbnail.GetComponent<Image>().SetNativeSize();
        // 1.5 is the scale after SetNativeSize for any category; "mat" then overrides it to 0.45,
        // and "floor" and "wall" override it to 1.
        g_Thumbnail.GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);
        Debug.Log("sCategory ：" + sCategory);
        if (sCategory == "mat")
        {
            g_Thumbnail.GetComponent<RectTransform>().localScale = new Vector2(0.45f, 0.45f);
        }
        if (sCategory == "floor")
        {
            g_Thumbnail.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
        }
        if (sCategory == "wall")
        {
            g_Thumbnail.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
        }
    }

    bool TicketCheck { get { return D_Ticket >= J_Interior.iValue(sData, "cost"); } }


    int D_Ticket
    {
        get { return Count.Ticket; }
        set { Count.Ticket = value; }
    }


    int D_InteriorHave
    {
        get { return DB.Val(DB.D_InteriorHave, sData); }
        set { DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, sData, value); }
    }

}
