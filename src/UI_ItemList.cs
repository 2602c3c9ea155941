/*
 * Shows one coin-shop row for the item named after this GameObject: localized name, cost from
 * J_Data, bag count, icon and inventory. The bag count is kept per item in CD.C_ShopBag and
 * changed through CountSet. CountSet then has UI_ShopCoinTotal recompute the total. Disabling the
 * row resets the bag to 0. Push_PopOpen opens the item detail popup with the icon and localized
 * texts.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.U2D;

public class UI_ItemList : MonoBehaviour
{

    [SerializeField]
    private SpriteAtlas sa_Icon;
    [SerializeField]
    private Image img_Icon;
    [SerializeField]
    private Text txt_Name;
    [SerializeField]
    private Text txt_Cost;
    [SerializeField]
    private Text txt_Count;
    [SerializeField]
    private Text txt_Inventory;
    [SerializeField]
    private UI_ShopCoinTotal ui_ShopCoinTotal;

    [SerializeField]
    private GameObject g_PopItem;

    private string ItemName;

    void Awake()
    {
        ItemName = this.name;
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
        // Resetting on disable means a closed shop keeps nothing in the bag.
        BagCount = 0;
    }

    public void CountSet(int i)
    {
        // The total is reloaded after the count changes, so it reads the new bag value.
        CountBag(i);
        ui_ShopCoinTotal.Reload();
    }




    public void Push_PopOpen()
    {
        g_PopItem.SetActive(true);
        g_PopItem.GetComponent<PopItemView>().Send(sa_Icon.GetSprite(ItemName),L10N.Key(ItemName), L10N.Key(ItemName + "_text"));
        

    }




    void Reload()
    {
        txt_Name.text = L10N.Key(ItemName);
        // The cost string from J_Data is shown as is, without parsing.
        txt_Cost.text = J_Data.sValue(ItemName, "cost");

        txt_Count.text = BagCount.ToString();
        ReloadSprite();
        txt_Inventory.text = D_Inventory.ToString();
    }



    void CountBag(int i)
    {
        // Steps are ignored at the edges: with 0 in the bag, i = -1 leaves 0; with 99, i = 1
        // leaves 99; with 5, i = -1 gives 4.
        if (i != 1 && BagCount == 0) i = 0;
        if (i == 1 && BagCount == 99) i = 0;
        BagCount = BagCount + i;
        txt_Count.text = BagCount.ToString();
    }

    void ReloadSprite()
    {
        img_Icon.sprite = sa_Icon.GetSprite(ItemName);
    }




    int BagCount
    {
        get { return DB.Val(CD.C_ShopBag, ItemName); }
        set { CD.C_ShopBag = DB.Val(CD.C_ShopBag, ItemName, value); }
    }

    int D_Inventory
    {
        get { return DB.Val(DB.D_Inventory, ItemName); }
        set { DB.D_Inventory = DB.Val(DB.D_Inventory, ItemName, value); }
    }



}
