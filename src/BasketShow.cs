/*
 * Draws the bread inside one basket from stored per-basket data, read through DB.Val with the
 * parent object's name as the key. Each enable runs Reload, which first sets every child's bread
 * sprite and tints them once the bread's time has passed. It then picks the basket's own sprite
 * from the interior set and level, and finally shows as many children as the stored bread count.
 */
using UnityEngine;
using UnityEngine.U2D;

public class BasketShow : MonoBehaviour
{
    [SerializeField] private SpriteAtlas sa_Bread;

    //---------------------------------------------------------
    private string sBasketName;

    //---------------------------------------------------------
    void Awake()
    {
        // The key is the parent's name, so this object must sit under a parent whose name matches
        // its basket entry.
        sBasketName = transform.parent.name;
    }
    void OnEnable()
    {
        Reload();
    }
    void Start() { }
    void Update() { }
    void OnDisable() { }

    //---------------------------------------------------------
    public void Reload()
    {
        ReloadSprite();
        BatCheck();
        BasketSprite();

        Show();
    }
    void Show()
    {
        // Children are visited in hierarchy order, so a count of 3 with six children leaves the
        // first three active and the last three hidden; a count of 0 hides them all.
        int _iCnt = 0;
        int _iSetCount = D_BasketBreadCount;

        foreach (Transform _sprite in gameObject.transform)
        {
            _sprite.gameObject.SetActive(_iCnt < _iSetCount);
            _iCnt++;
        }
    }
    void ReloadSprite()
    {
        string _name = D_BasketBreadName;

        foreach (Transform _bread in gameObject.transform)
        {
            // Removing the "@good" marker lets a quality bread share the plain sprite, so "X@good"
            // loads "bread_X". Every child gets the same sprite.
            _name = _name.Replace("@good", "");
            _bread.GetComponent<SpriteRenderer>().sprite = sa_Bread.GetSprite("bread_" + _name);
        }
    }
    void BatCheck()
    {
        Color _color;
        // When the stored time is at or before now, the bread gets a faint green tint (0.8, 0.9,
        // 0.8); otherwise it is white.
        if (System.DateTime.Compare(D_BasketBreadTime, System.DateTime.Now) <= 0)
        {
            _color = new Color(0.8f, 0.9f, 0.8f, 1f);
        }
        else
        {
            _color = new Color(1f, 1f, 1f, 1f);
        }

        foreach (Transform _bread in gameObject.transform)
        {
            _bread.GetComponent<SpriteRenderer>().color = _color;
        }
    }
    void BasketSprite()
    {
        // D_InteriorSet must hold at least three '@'-separated parts, and only the first and third
        // are used: "a@b@c" at level 2 loads "interior_a/basket_2/c".
        string _sName = D_InteriorSet.Split('@')[0];
        string _sType = D_InteriorSet.Split('@')[2];

        Sprite _sprite = Resources.Load<Sprite>("interior_" + _sName + "/basket_" + D_Level + "/" + _sType);
        GetComponent<SpriteRenderer>().sprite = _sprite;
    }

    //---------------------------------------------------------
    //-- Data
    int D_Level
    {
        get { return DB.Val(DB.D_Level, sBasketName); }
        set { DB.D_Level = DB.Val(DB.D_Level, sBasketName, value); }
    }
    int D_BasketBreadCount
    {
        get { return DB.Val(DB.D_BasketBreadCount, sBasketName); }
        set { DB.D_BasketBreadCount = DB.Val(DB.D_BasketBreadCount, sBasketName, value); }
    }
    string D_BasketBreadName
    {
        get { return DB.Val(DB.D_BasketBreadName, sBasketName); }
        set { DB.D_BasketBreadName = DB.Val(DB.D_BasketBreadName, sBasketName, value); }
    }
    System.DateTime D_BasketBreadTime
    {
        get { return DB.Val(DB.D_BasketBreadTime, sBasketName); }
        set { DB.D_BasketBreadTime = DB.Val(DB.D_BasketBreadTime, sBasketName, value); }
    }
    string D_InteriorSet
    {
        get { return DB.Val(DB.D_InteriorSet, sBasketName); }
        set { DB.D_InteriorSet = DB.Val(DB.D_InteriorSet, sBasketName, value); }
    }
}
