/*
 * Drives the upgrade board for the storage and three ovens. ReloadObject selects one item, shows
 * the art for its current level and shows the buy button with its cost. TapLevelUp spends coins to
 * raise that level after a confirmation popup. The level and cost properties read xsData, the
 * level key, and xsObject, the cost record key, so ReloadObject must run before TapLevelUp.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeBoard : MonoBehaviour
{
    [SerializeField] private Text txtCost;
    [SerializeField] private GameObject btnStorage;
    [SerializeField] private GameObject btnOven0;
    [SerializeField] private GameObject btnOven1;
    [SerializeField] private GameObject btnOven2;
    [SerializeField] private GameObject gr_Storage;
    [SerializeField] private GameObject gr_Oven;
    [SerializeField] private GameObject btn_Buy;
    [SerializeField] private AllObjectShow scAllObjectShow;

    /// <summary>
    /// Holds the selected item's index so the purchase callback can refresh the same item.
    /// </summary>
    private int iNowNumber;
    private string xsData;
    private string xsObject;
    void Awake()
    {

    }

    void OnEnable()
    {

    }

    void Start()
    {
        AllHide();
    }

    void Update()
    {

    }

    void OnDisable()
    {

    }

    /// <summary>
    /// Index 0 picks Storage, 1 picks Oven_0, 2 picks Oven_1 and any other value picks Oven_2. For
    /// Oven_1 at level 2, the cost record is Oven_1_Lv_2 and the child gr_Lv_2 is shown.
    /// </summary>
    public void ReloadObject(int _iNumber)
    {
        iNowNumber = _iNumber;
        AllHide();
        if (_iNumber == 0)
        {
            xsData = "Storage";
            xsObject = ("Storage_Lv_" + D_Level);
            gr_Storage.transform.Find("gr_Lv_" + D_Level).gameObject.SetActive(true);

        }
        else
        {
            if (_iNumber == 1)
            {
                xsData = "Oven_0";

            }
            else if (_iNumber == 2)
            {
                xsData = "Oven_1";
            }
            else
            {
                xsData = "Oven_2";
            }

            xsObject = (xsData + "_Lv_" + D_Level);

            gr_Oven.transform.Find("gr_Lv_" + D_Level).gameObject.SetActive(true);
        }

        // A cost of 0 hides the buy button. Otherwise the button is shown with the cost as its
        // text.
        int i = J_Data;
        if (i != 0)
        {
            if (!btn_Buy.activeSelf)
                btn_Buy.SetActive(true);

            txtCost.text = i.ToString();
        }
        else
        {
            if (btn_Buy.activeSelf)
                btn_Buy.SetActive(false);
        }
    }

    public void TapLevelUp()
    {
        if (CoinCheck)
        {
            System.Action okClick = () =>
                {
                    Debug.Log("処理");
                    // The cost is taken before the level rises, so the price paid is the current
                    // level's price. Swapping these two steps would charge the next level's price.
                    D_Coin -= J_Data;
                    if (D_Level == 0)
                    {
                        LogClass.Set("AddOven");
                    }
                    D_Level += 1;
                    ReloadObject(iNowNumber);
                    ButtonReload();
                    scAllObjectShow.Reload();
                };

            PopSub.Open("popUpGradeCheck");

            GameObject.Find("PopSub").transform.Find("popUpGradeCheck").gameObject.GetComponent<PopUpGradeCheck>()
                .SendCheck(okClick, L10N.Key("WantUpgrade"), J_Data);
        }
        else
        {
            PopClass.PopCheck(L10N.Key("EnoughCoins"), L10N.Key("Close"));
        }
    }

    void AllHide()
    {
        foreach (Transform t in gr_Storage.transform)
        {
            t.gameObject.SetActive(false);
        }

        foreach (Transform t in gr_Oven.transform)
        {
            t.gameObject.SetActive(false);
        }
    }

    void ButtonReload()
    {

        // Deactivating and then reactivating each button runs its components' OnDisable and
        // OnEnable again.
        btnStorage.SetActive(false);
        btnOven0.SetActive(false);
        btnOven1.SetActive(false);
        btnOven2.SetActive(false);

        btnStorage.SetActive(true);
        btnOven0.SetActive(true);
        btnOven1.SetActive(true);
        btnOven2.SetActive(true);

    }

    private bool CoinCheck
    {
        get { return (D_Coin >= J_Data); }
    }

    private int D_Coin
    {
        get { return Count.Coin; }
        set { Count.Coin = value; }
    }

    private int D_Level
    {
        get { return DB.Val(DB.D_Level, xsData); }
        set { DB.D_Level = DB.Val(DB.D_Level, xsData, value); }
    }

    private int J_Data
    {
        get { return int.Parse(J_InData.instance.Key(xsObject, "cost")); }
    }
}
