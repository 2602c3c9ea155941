/*
 * Shows one inventory entry whose item key is the GameObject's name: its localized name, its
 * stored count and its atlas icon. Clicking it opens the item popup with the icon, the name and
 * the localized "_text" description. The entry hides itself whenever its stored count is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class InventoryList : MonoBehaviour
{
    string ItemName;
    [SerializeField] SpriteAtlas sa_Icon;
    [SerializeField] Image img_Icon;
    [SerializeField] Text txt_Name;
    [SerializeField] Text txt_Count;
    [SerializeField] GameObject g_PopItem;
    private void Awake()
    {
        if (gameObject.GetComponent<Button>() != null)
        {
            gameObject.GetComponent<Button>().onClick.AddListener(Push_PopOpen);
        }

        ItemName = this.name;
    }

    private void OnEnable()
    {
        // A negative stored count is clamped to zero and written back to DB before the zero check.
        D_Inventory = D_Inventory < 0 ? 0 : D_Inventory;
        // Reload still runs after this, so a hidden entry's text and icon are refreshed anyway.
        if (D_Inventory == 0)
            gameObject.SetActive(false);

        Reload();
    }

    private void Start()
    {

    }

    private void Update()
    {

    }

    private void OnDisable()
    {

    }

    public void Push_PopOpen()
    {
        g_PopItem.SetActive(true);
        g_PopItem.GetComponent<PopItemView>().Send
                    (
                        sa_Icon.GetSprite(ItemName),
                        L10N.Key(ItemName),
                        L10N.Key(ItemName + "_text")
                    );
    }

    public void Reload()
    {
        txt_Name.text = L10N.Key(ItemName);
        txt_Count.text = D_Inventory.ToString();
        ReloadSprite();

    }

    private void ReloadSprite()
    {

        img_Icon.sprite = sa_Icon.GetSprite(ItemName);
        img_Icon.SetNativeSize();
    }

    private void SendPopCheck()
    {
    }

    /// <summary>
    /// Reads and writes this item's entry in DB.D_Inventory under ItemName, which Awake sets before
    /// the first OnEnable.
    /// </summary>
    private int D_Inventory
    {
        get { return DB.Val(DB.D_Inventory, ItemName); }
        set { DB.D_Inventory = DB.Val(DB.D_Inventory, ItemName, value); }
    }
}
