/*
 * Shows the ingredient list for the recipe named in CD.C_SelectRecipe each time the object is
 * enabled. Values come from J_InBread.instance.Key, looked up by recipe name and key. First the
 * fixed flour, milk and egg icons under the "Main" child are shown. Then up to three extra
 * ingredients are placed under "Sub", found by name. Each shown count turns red when the recipe
 * needs more than the inventory holds and brown otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class StuffListRead : MonoBehaviour
{
    /*　パンの名前 */
    private string BreadName = "";  // CD.C_SelectRecipe

    GameObject gMain;
    GameObject gSub;

    /// <summary>
    /// Caches both panels in Awake, which runs before the first OnEnable that uses them.
    /// </summary>
    private void Awake()
    {
        gMain = transform.Find("Main").gameObject;
        gSub = transform.Find("Sub").gameObject;
    }

    void OnEnable()
    {
        // The recipe is read again on every enable, so the list follows the current selection.
        BreadName = CD.C_SelectRecipe;

        SelectSwitch();
        SubStuffSwitch();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDisable()
    { }

    private void SelectSwitch()
    {
        // All Main children are hidden first, so an icon with zero cost stays hidden rather than
        // keeping the state of an earlier recipe.
        AllShow(gMain, false);
        MainStuff("flour");
        MainStuff("milk");
        MainStuff("egg");
    }

    private void SubStuffSwitch()
    {
        gSub.SetActive(true);
        AllShow(gSub, false);

        // Slot b is checked only when a has a name, and c only when b has one. For example, a="x",
        // b="" and c="y" shows only x.
        if (Json_Stuff_Name("stuff_a_name") != "")
        {
            SubStuff("a");
            if (Json_Stuff_Name("stuff_b_name") != "")
            {
                SubStuff("b");
                if (Json_Stuff_Name("stuff_c_name") != "")
                {
                    SubStuff("c");
                }
            }
        }
        else
        {
            // With no first extra ingredient, the whole Sub panel is hidden.
            gSub.SetActive(false);
        }
    }

    private void MainStuff(string str)
    {
        GameObject m_main =
            gMain.transform.Find("i_" + str).gameObject;

        // For "milk" this reads "milk_cost" and uses child "i_milk"; a cost of 0 leaves that icon
        // hidden.
        int m_cost = Json_Stuff_Cost(str + "_cost");
        if (m_cost != 0)
        {
            m_main.SetActive(true);

            GameObject m_text = m_main.transform.Find("Text").gameObject;
            // Cost 3 with 2 owned shows red; cost 2 with 2 owned shows brown.
            if (m_cost > D_Inventory("i_" + str))
            {
                m_text.GetComponent<TextSetColor>().ColorRed();
            }
            else
            {
                m_text.GetComponent<TextSetColor>().ColorBrown();
            }

            m_text.GetComponent<Text>().text = "x" + m_cost;
        }
    }

    private void SubStuff(string str)
    {
        string s_str = Json_Stuff_Name("stuff_" + str + "_name");
        int s_val = Json_Stuff_Cost("stuff_" + str + "_cost");

        // The stored ingredient name is both the child's name under Sub and the inventory key.
        GameObject s_sub =
            gSub.transform.Find(s_str).gameObject;
        s_sub.SetActive(true);

        GameObject s_text = s_sub.transform.Find("Text").gameObject;
        if (s_val > D_Inventory(s_str))
        {
            s_text.GetComponent<TextSetColor>().ColorRed();
        }
        else
        {
            s_text.GetComponent<TextSetColor>().ColorBrown();
        }

        s_text.GetComponent<Text>().text = "x" + s_val;
    }


    /* すべて 切り替え */
    public void AllShow(GameObject _obj, bool _b)
    {
        foreach (Transform _trans in _obj.transform)
        {
            _trans.gameObject.SetActive(_b);
        }
    }


    private int D_Inventory(string stuff)
    {
        return DB.Val(DB.D_Inventory, stuff);
    }

    private string Json_Stuff_Name(string key)
    {
        return J_InBread.instance.Key(BreadName, key);
    }

    private int Json_Stuff_Cost(string key)
    {
        // int.Parse throws a FormatException when the stored value is not an integer, including an
        // empty string.
        return int.Parse(J_InBread.instance.Key(BreadName, key));
    }
}
