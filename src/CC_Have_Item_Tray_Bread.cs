/*
 * Draws one tray bread, chosen by the object's own name. "bread_2" and "bread_3" read sBread_2 and
 * sBread_3, and any other name reads sBread_1. In Start the "@good" tag is stripped and the sprite
 * "bread_" plus that name is taken from the atlas.
 */
using UnityEngine;
using UnityEngine.U2D;

public class CC_Have_Item_Tray_Bread : MonoBehaviour
{
    [SerializeField] private CC_Manager sc_CC_Manager;
    [SerializeField] private SpriteAtlas sa_Bread;

    private string BreadNumber;

    void Awake()
    {
        // The name is captured once in Awake, so renaming the object later does not change which
        // slot it reads.
        BreadNumber = this.gameObject.name;
    }

    void OnEnable()
    {

    }

    void Start()
    {
        BreadView();
    }

    void Update()
    {

    }

    void OnDisable()
    {

    }






    private void BreadView()
    {
        ReloadImage();
    }

    private void ReloadImage()
    {
        string sName = BreadName(BreadNumber);
        // For example, "Melon@good" becomes "Melon" and loads "bread_Melon".
        sName = sName.Replace("@good", "");
        GetComponent<SpriteRenderer>().sprite = sa_Bread.GetSprite("bread_" + sName);
    }

    private string BreadName(string _sName)
    {
        switch (_sName)
        {
            case "bread_3":
                return sc_CC_Manager.sBread_3;
            case "bread_2":
                return sc_CC_Manager.sBread_2;
            default:
                return sc_CC_Manager.sBread_1;
        }
    }



}
