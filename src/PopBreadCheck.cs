/*
 * Confirmation popup for the recipe in CD.C_SelectRecipe. On enable, it checks ingredient stock to
 * enable the cook button, then fills in the name, time, price and a thumbnail that is dimmed while
 * the bread's level is 2 or less. Tapping cook needs a free built oven. StartCooking then switches
 * the UI to cooking, unlocks the bread, deducts the ingredients and closes the recipe list. Costs
 * and names come from J_InBread for the current bread.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class PopBreadCheck : MonoBehaviour
{

    [SerializeField] Button btn_Cooking;
    [SerializeField] Text txt_Name;
    [SerializeField] Text txt_Time;
    [SerializeField] Text txt_Price;
    [SerializeField] SpriteAtlas sa_Bread;
    [SerializeField] Image img_Thumbnail;
    [SerializeField] GameObject txt_Lock;
    [SerializeField] GameObject gPopRecipeList;

    private string sBreadName = "";
    private string sItemName = "";

    void Awake()
    {

    }

    void OnEnable()
    {
        sBreadName = CD.C_SelectRecipe;
        CheckStuffCost();
        Send();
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

    public void Tap_CookingMode()
    {
        int n = 0;
        // Oven_0 counts as busy only when it holds bread, while the others also count when their
        // level is 0; for example, Oven_0 baking with Oven_2 and Oven_3 unbuilt gives 3, so
        // cooking proceeds.
        if(D_OvenBread("Oven_0") != ""){ n++; }
        if(R_Level("Oven_1") == 0 || D_OvenBread("Oven_1") != ""){ n++; }
        if(R_Level("Oven_2") == 0 || D_OvenBread("Oven_2") != ""){ n++; }
        if(R_Level("Oven_3") == 0 || D_OvenBread("Oven_3") != ""){ n++; }

        if(n == 4){
            PopClass.PopCheck(L10N.Key("NotOvenEmpty"), L10N.Key("Close"));
        }else{
            StartCooking();
        }
    }

    public void Send()
    {
        txt_Name.text = L10N.Key(sBreadName);
        txt_Time.text = Json_Time.ToString();
        txt_Price.text = Json_Price.ToString();
        ReloadSprite();
    }

    private void StartCooking()
    {
        GameObject.Find("Event").gameObject.transform.GetComponent<UI_Manager>().SwitchCoking();
        // Raising the level to 3 clears the lock shown by ReloadSprite, which treats 2 or less as
        // locked.
        if(D_Bread <= 2){ D_Bread = 3; }
        CD.C_SelectRecipe = sBreadName;

        UsedItem();
        
        gPopRecipeList.GetComponent<PopContents>().PopClose();
    }

    private void ReloadSprite()
    {
        img_Thumbnail.sprite = sa_Bread.GetSprite("bread_" + sBreadName);

        if(D_Bread <= 2){
            txt_Lock.SetActive(true);
            img_Thumbnail.color = new Color(0,0,0,0.3f);
        }else{
            txt_Lock.SetActive(false);
            img_Thumbnail.color = new Color(1,1,1,1f);
        }
    }

    private void UsedItem()
    {
        UseStuff("i_flour","flour_cost");
        // Milk and egg are spent only when their cost is nonzero, and extra ingredients only when
        // their name is set.
        if(J_iStuff("milk_cost") != 0){ UseStuff("i_milk","milk_cost"); }
        if(J_iStuff("egg_cost") != 0){ UseStuff("i_egg","egg_cost"); }
        if(J_sStuff("stuff_a_name") != ""){ UseStuff(J_sStuff("stuff_a_name"),"stuff_a_cost"); }
        if(J_sStuff("stuff_b_name") != ""){ UseStuff(J_sStuff("stuff_b_name"),"stuff_b_cost"); }
        if(J_sStuff("stuff_c_name") != ""){ UseStuff(J_sStuff("stuff_c_name"),"stuff_c_cost"); }
    }

    private void CheckStuffCost()
    {
        
        // The button starts disabled and the method returns at the first short ingredient, so only
        // a full pass enables it; a cost of 0 skips that ingredient's check.
        btn_Cooking.interactable = false;   
        if(R_Inventory("i_flour") < J_iStuff("flour_cost")){ return; }

        if(J_iStuff("milk_cost") > 0)
        {
            if(R_Inventory("i_milk") < J_iStuff("milk_cost")){ return; }
        }
        
        if(J_iStuff("egg_cost") > 0)
        {
            if(R_Inventory("i_egg") < J_iStuff("egg_cost")){ return; }
        }

        if(J_iStuff("stuff_a_cost") > 0)
        {
            if(R_Inventory(J_sStuff("stuff_a_name")) < J_iStuff("stuff_a_cost")){ return; }
        }

        if(J_iStuff("stuff_b_cost") > 0)
        {
            if(R_Inventory(J_sStuff("stuff_b_name")) < J_iStuff("stuff_b_cost")){ return; }
        }

        if(J_iStuff("stuff_c_cost") > 0)
        {
            if(R_Inventory(J_sStuff("stuff_c_name")) < J_iStuff("stuff_c_cost")){ return; }
        }

        btn_Cooking.interactable = true;
    }
    /// <summary>
    /// For a key such as a, shows the slot with x followed by stuff_a_cost, and turns the text red
    /// when stock is short.
    /// </summary>
    private void StuffCostCheck(string key, GameObject obj)
    {
        obj.SetActive(true);
        obj.transform.Find("Text").gameObject.GetComponent<Text>().text = "x"+J_iStuff("stuff_"+ key +"_cost");

        if(CostCheck(key))
        {
           obj.transform.Find("Text").gameObject.GetComponent<TextSetColor>().ColorRed();
        }
    }

    private bool CostCheck(string key)
    {
        int _n = R_Inventory(J_sStuff("stuff_"+key+"_name"));

        // True when the cost exceeds the stock, for example cost 3 with 2 held.
        return J_iStuff("stuff_"+key+"_cost") > _n;
    }

    private void UseStuff(string _StorageItemName, string _JsonCostName)
    {
        // sItemName must be set first because D_Inventory is keyed by it; for example, a flour
        // cost of 2 taken from 5 held leaves 3.
        sItemName = _StorageItemName;
        D_Inventory -= J_iStuff(_JsonCostName);
    }

    private int R_Level(string sName){
		return DB.Val(DB.D_Level,sName);
	}

    private int R_Inventory(string stuff){
		return DB.Val(DB.D_Inventory,stuff);
	}

    int D_Inventory{
		get{ return DB.Val(DB.D_Inventory,sItemName); }
		set{ DB.D_Inventory = DB.Val(DB.D_Inventory,sItemName,value); }
	}

    int D_Bread{
		get{ return DB.Val(DB.D_Bread,sBreadName); }
		set{ DB.D_Bread = DB.Val(DB.D_Bread,sBreadName,value); }
	}



    private string D_OvenBread(string _sOvenName){
		return DB.Val(DB.D_OvenBread,_sOvenName);
	}

    private int Json_Time{
		get{ return int.Parse(J_InBread.instance.Key(sBreadName,"time")); }
	}

    private int Json_Price{
		get{ return int.Parse(J_InBread.instance.Key(sBreadName,"price")); }
	}

	private int J_iStuff(string _sKey){
		// int.Parse throws FormatException when the stored value is not integer text.
		return int.Parse(J_InBread.instance.Key(sBreadName,_sKey));
	}

	private string J_sStuff(string _sKey){
		return J_InBread.instance.Key(sBreadName,_sKey);
	}
}
