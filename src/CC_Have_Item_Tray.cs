/*
 * Fills a tray with up to three bread slots from CC_Manager's sBread_1 to sBread_3 each time it is
 * enabled. With no first bread, all slots are hidden. Otherwise TrayBread walks slots 1 to 3 and
 * switches on each hidden slot whose bread name is not empty, stopping at the first empty name.
 * BreadObject and BreadName map a slot number to its object and its name, falling back to slot 1.
 */
using UnityEngine;

public class CC_Have_Item_Tray : MonoBehaviour
{
    [SerializeField] private CC_Manager sc_CC_Manager;

    private GameObject g_Bread_1;
    private GameObject g_Bread_2;
    private GameObject g_Bread_3;
    private GameObject g_Coffee;
    private GameObject g_Water;

    void Awake()
    {
        g_Bread_1 = transform.Find("bread_1").gameObject;
        g_Bread_2 = transform.Find("bread_2").gameObject;
        g_Bread_3 = transform.Find("bread_3").gameObject;
    }

    void OnEnable()
    {
        if (sc_CC_Manager.sBread_1 == "")
        {
            g_Bread_1.SetActive(false);
            g_Bread_2.SetActive(false);
            g_Bread_3.SetActive(false);
        } else
        {
            TrayBread();
        }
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

    private void TrayBread()
    {
        for (int i = 1; i < 4; i++)
        {
            // Slots that are already active are skipped without checking their name. For example,
            // breads "A", "B", "" show slots 1 and 2, then stop at slot 3.
            if (BreadObject(i).activeSelf == false)
            {
                if (BreadName(i) != "") BreadObject(i).SetActive(true);
                else break;
            }
        }
    }

    private GameObject BreadObject(int i)
    {
        switch (i)
        {
            case 1:
                return g_Bread_1;
            case 2:
                return g_Bread_2;
            case 3:
                return g_Bread_3;
            default:
                return g_Bread_1;
        }
    }

    private string BreadName(int i)
    {
        switch (i)
        {
            case 1:
                return sc_CC_Manager.sBread_1;
            case 2:
                return sc_CC_Manager.sBread_2;
            case 3:
                return sc_CC_Manager.sBread_3;
            default:
                return sc_CC_Manager.sBread_1;
        }
    }
}
