/*
 * Shows one ingredient slot in the recipe view; the slot's own name is the ingredient field to
 * read. On enable it takes the bread key from PopMain.oData and reads "<slot>_cost" from
 * J_InBread. A cost of 0 or less hides the slot. Otherwise it shows "x" plus the cost and sets the
 * icon from the atlas. Slots stuff_a, stuff_b and stuff_c first look up the real ingredient name
 * from "<slot>_name".
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.U2D;

public class RecipeStuff : MonoBehaviour
{
    [SerializeField]
    private SpriteAtlas saItem;

    private Text txtCount;
    private Image imgIcon;


    void Awake()
    {
        // Child objects must be named exactly "imgIcon" and "txtCount"; Find returns null when one
        // is missing, and GetComponent then throws.
        imgIcon = this.transform.Find("imgIcon").GetComponent<Image>();
        txtCount = this.transform.Find("txtCount").GetComponent<Text>();

    }

    void OnEnable()
    {
        Reload((string)PopMain.oData, this.name);
    }

    void Start()
    {

    }

    void Update()
    {
        
    }

    void OnDisable()
    {
        this.gameObject.SetActive(false);
    }

    void Reload(string _breadName, string _stuffName)
    {
        // Slot "milk" with a stored "milk_cost" of "3" shows "x3".
        int iCost = int.Parse(Json_Stuff(_breadName, _stuffName + "_cost"));
        if (iCost > 0)
        {
            txtCount.text = "x" + iCost;
            if (_stuffName == "stuff_a" || _stuffName == "stuff_b" || _stuffName == "stuff_c")
            {
                _stuffName = Json_Stuff(_breadName, _stuffName + "_name");
            }
            // Flour, milk and egg keep their count text but skip IconReload, so their icon stays
            // as set in the scene.
            if (_stuffName == "flour" || _stuffName == "milk" || _stuffName == "egg") return;


            IconReload(_stuffName);
        }
        else
        {
            this.gameObject.SetActive(false);
        }


    }

    void IconReload(string _stuffName)
    {
        if (_stuffName == "flour" || _stuffName == "milk" || _stuffName == "egg")
        {
            // A basic ingredient uses a prefixed sprite name, so "egg" becomes "i_egg".
            _stuffName = "i_" + _stuffName;
        }
        Sprite st = saItem.GetSprite(_stuffName);
        imgIcon.sprite = st;
    }


    string Json_Stuff(string _bread, string _key) { return J_InBread.instance.Key(_bread, _key); }



}
