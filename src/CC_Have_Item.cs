/*
 * Chooses which held object a customer shows, using CC_Manager's state, on each enable or Reload
 * call. The four children are looked up by name in Awake, so they must exist under exactly these
 * names. SelectHaveItem hides the tray, eating tray and pack, then shows the one named by sHave.
 * SelectDrink shows the drink holder whenever sDrink is set.
 */
using UnityEngine;

public class CC_Have_Item : MonoBehaviour
{
    [SerializeField] private CC_Manager sc_CC_Manager;

    private GameObject g_Tray;
    private GameObject g_eTray;
    private GameObject g_Pack;
    private GameObject g_Drink;

    void Awake()
    {
        g_Tray = transform.Find("Tray").gameObject;
        g_eTray = transform.Find("eTray").gameObject;
        g_Pack = transform.Find("Pack").gameObject;
        g_Drink = transform.Find("Drink").gameObject;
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






    public void Reload()
    {
        SelectHaveItem();
        SelectDrink();
    }

    private void SelectHaveItem()
    {
        if (g_Tray.activeSelf) g_Tray.SetActive(false);
        if (g_eTray.activeSelf) g_eTray.SetActive(false);
        if (g_Pack.activeSelf) g_Pack.SetActive(false);

        switch (sc_CC_Manager.sHave)
        {
            case "Hall":
                g_Tray.SetActive(true);
                break;
            case "Eat":
                g_eTray.SetActive(true);
                break;
            case "Pack":
                g_Pack.SetActive(true);
                break;
            // Empty and "Out" are valid states that show nothing; any other unknown value is
            // logged as an error.
            case "":
                break;
            case "Out":
                break;
            default:
                Debug.LogError("指定がない");
                break;
        }
    }

    private void SelectDrink()
    {
        string sDrink = sc_CC_Manager.sDrink;
        if (sDrink == "" || sDrink == null) return;
        g_Drink.SetActive(true);
    }

}
