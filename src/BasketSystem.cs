/*
 * Shows a basket's status on the UI: the size object that matches its level, the bread count, and
 * bad, shine and star markers. Data comes through DB.Val keyed by this object's own name, and
 * Reload runs on every enable. StatusCheck also writes the bad flag back as it goes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasketSystem : MonoBehaviour
{
    [SerializeField] private GameObject Size_L;
    [SerializeField] private GameObject Size_M;
    [SerializeField] private GameObject Size_S;

    [SerializeField] private GameObject g_Bad;
    [SerializeField] private GameObject txt_Count;
    [SerializeField] private GameObject gr_Shine;

    [SerializeField] private GameObject icon_Star;

    //---------------------------------------------------------
    private string sBasketName = "";

    //---------------------------------------------------------
    void Awake()
    {
        sBasketName = name;
    }
    void OnEnable()
    {
        Reload();
    }
    void Start() { }
    void Update() { }
    void OnDisable() { }

    //---------------------------------------------------------
    public void Reload()
    {
        // All size objects are hidden first, so after a level change only the one for the current
        // level stays shown.
        if (Basket(1).activeSelf == true)
        {
            Basket(1).SetActive(false);
        }
        if (Basket(2).activeSelf == true)
        {
            Basket(2).SetActive(false);
        }
        if (Basket(3).activeSelf == true)
        {
            Basket(3).SetActive(false);
        }

        txt_Count.SetActive(false);

        StatusCheck();

        // D_Level must be 0 to 3, because Basket has no object for other values. Level 0 means no
        // basket, so only the cleared markers and hidden count remain.
        if (D_Level != 0)
        {
            Basket(D_Level).SetActive(true);

            txt_Count.SetActive(true);
            txt_Count.GetComponent<Text>().text = D_BasketBreadCount.ToString();
        }
    }
    void StatusCheck()
    {
        g_Bad.SetActive(false);
        gr_Shine.SetActive(false);
        icon_Star.SetActive(false);

        // A basket at level 0 or with no bread returns here with all three markers hidden, before
        // the star check runs.
        if (D_Level == 0 || D_BasketBreadCount == 0)
        {
            return;
        }
        else if (System.DateTime.Compare(D_BasketBreadTime, System.DateTime.Now) <= 0)
        {
            D_BasketBreadBad = true;
            g_Bad.SetActive(true);
        }
        else
        {
            D_BasketBreadBad = false;

            if (D_BasketBreadName.Contains("@good"))
            {
                gr_Shine.SetActive(true);
            }
        }

        icon_Star.SetActive(D_BasketBreadName.Contains("@good"));
    }
    /// <summary>
    /// Maps level to size: 1 is small, 2 is medium and 3 is large; any other value gives null.
    /// </summary>
    GameObject Basket(int iLevel)
    {
        switch (iLevel)
        {
            case 1: return Size_S;
            case 2: return Size_M;
            case 3: return Size_L;
        }

        return null;
    }

    //---------------------------------------------------------
    //-- Data
    int D_Level
    {
        get { return DB.Val(DB.D_Level, sBasketName); }
        set { DB.D_Level = DB.Val(DB.D_Level, sBasketName, value); }
    }
    int D_BasketBreadCount
    {
        get { return DB.Val(DB.D_BasketBreadCount, sBasketName); }
        set { DB.D_BasketBreadCount = DB.Val(DB.D_BasketBreadCount, sBasketName, value); }
    }
    string D_BasketBreadName
    {
        get { return DB.Val(DB.D_BasketBreadName, sBasketName); }
        set { DB.D_BasketBreadName = DB.Val(DB.D_BasketBreadName, sBasketName, value); }
    }
    System.DateTime D_BasketBreadTime
    {
        get { return DB.Val(DB.D_BasketBreadTime, sBasketName); }
        set { DB.D_BasketBreadTime = DB.Val(DB.D_BasketBreadTime, sBasketName, value); }
    }
    bool D_BasketBreadBad
    {
        get { return DB.Val(DB.D_BasketBreadBad, sBasketName); }
        set { DB.D_BasketBreadBad = DB.Val(DB.D_BasketBreadBad, sBasketName, value); }
    }
}
