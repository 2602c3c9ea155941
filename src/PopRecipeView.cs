/*
 * Fills the recipe detail popup each time it is enabled, using the bread key held in
 * PopMain.oData. The key gives the localized title, the localized "_text" description and the
 * atlas sprite "bread_" plus key. The Json_ members read fields for the same key from J_InBread
 * and parse the cost fields as integers.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UniRx.Triggers;

public class PopRecipeView : MonoBehaviour
{
    [SerializeField]
    private SpriteAtlas sa_Bread;
    [SerializeField]
    private Image img_Bread;
    [SerializeField]
    private Text txt_Title;
    [SerializeField]
    private Text txt_Word;

    private string BreadName;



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

    string Json_Name { get { return J_InBread.instance.Key(BreadName, "name"); } }
    string Json_Word { get { return J_InBread.instance.Key(BreadName, "description"); } }
    /// <summary>
    /// int.Parse throws if the stored field is missing or not a whole number.
    /// </summary>
    int Json_Flour { get { return int.Parse(J_InBread.instance.Key(BreadName, "flour_cost")); } }
    int Json_Milk { get { return int.Parse(J_InBread.instance.Key(BreadName, "milk_cost")); } }
    int Json_Egg { get { return int.Parse(J_InBread.instance.Key(BreadName, "egg_cost")); } }


    string Json_Stuff_name(string str) { return J_InBread.instance.Key(BreadName, str); }
    int Json_Stuff_cost(string str) { return int.Parse(J_InBread.instance.Key(BreadName, str)); }


    void Reload()
    {
        // The cast needs oData to hold a string; ButtonRecipList.Tap_Button sets it before opening
        // this popup.
        BreadName = (string)PopMain.oData;
        txt_Title.text = L10N.Key(BreadName);
        // For key X, the title uses L10N key "X" and the body uses "X_text".
        txt_Word.text = L10N.Key(BreadName + "_text");
        ReloadSprite(BreadName);
    }


    void ReloadSprite(string str)
    {
        Debug.Log(":bread_" + str);
        img_Bread.sprite = sa_Bread.GetSprite("bread_"+str);
    }

    void Foods()
    {

    }

}
