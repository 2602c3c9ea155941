/*
 * Makes a group of sibling buttons act as tabs with a "new" badge. The first sibling starts
 * selected; clicking a tab selects it and tells every other sibling to deselect. A selected tab
 * grows by SizeAdd, uses the on sprite and cannot be clicked. The badge appears when the shop
 * level reaches one whose bNew flag is set, and stays until the tab is clicked at that level.
 * Progress is stored in DB.D_InteriorNew under "tab_" plus the object's name.
 */
using UnityEngine;
using UnityEngine.UI;


public class UI_TapButton : MonoBehaviour
{
    [SerializeField] private Sprite         tab_bg_on   = null;
    [SerializeField] private Sprite         tab_bg_off  = null;
    [SerializeField] private float          SizeAddW    = 0f;
    [SerializeField] private float          SizeAddH    = 0f;
    [SerializeField] private GameObject     icon_New    = null;

    [SerializeField] private bool           bNew0       = false;
    [SerializeField] private bool           bNew1       = false;
    [SerializeField] private bool           bNew2       = false;
    [SerializeField] private bool           bNew3       = false;
    [SerializeField] private bool           bNew4       = false;
    [SerializeField] private bool           bNew5       = false;

    private Vector3                         v3_Button   = Vector3.zero;
    private string                          sTabName;
    private bool                            bActive;

    int D_Level         { get { return DB.Val(DB.D_Level,           "shopRank"); } set { DB.D_Level         = DB.Val(DB.D_Level,            "shopRank", value); }}
    int D_InteriorNew   { get { return DB.Val(DB.D_InteriorNew,     sTabName);   } set { DB.D_InteriorNew   = DB.Val(DB.D_InteriorNew,      sTabName,   value); }}

    private void    Awake()
    {
        if( GetComponent<Button>() != null )
            GetComponent<Button>().onClick.AddListener( PointerClick );

        // The base size is captured once and Show adds to it, so repeated calls don't grow the tab
        // any further.
        v3_Button   = GetComponent<RectTransform>().sizeDelta;
        sTabName    = "tab_" + name;
    }

    void    OnEnable()
    {
        bActive     = transform.GetSiblingIndex() == 0;
        Show( bActive );
        BatchCheck();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void    OnDisable()
    {
    }

    public void PointerClick()
    {
        bActive     = true;
        Show( true );
        AllReload();

        if( !icon_New.activeSelf )      return;
        // Storing level + 1 keeps the badge off until the shop level reaches that value.
        D_InteriorNew   = D_Level + 1;
        icon_New.SetActive( false );
    }

    public void  Reload()
    {
        if( !bActive )              return;
        bActive     = false;
        Show( false );
    }


    void    Show( bool b )
    {
        float w     = b == true ? v3_Button.x + SizeAddW : v3_Button.x;
        float h     = b == true ? v3_Button.y + SizeAddH : v3_Button.y;
        GetComponent<RectTransform>().sizeDelta     = new Vector2( w, h );
        Sprite  sp  = b == true ? tab_bg_on : tab_bg_off;
        transform.GetComponent<Image>().sprite     = sp;
        GetComponent<Button>().interactable     = !b;
    }

    void    AllReload()
    {
        // Every sibling must carry UI_TapButton, and names must be unique, because names decide
        // which sibling is this tab.
        foreach( Transform obj in transform.parent.transform)
        {
            if( name == obj.name )          continue;
            obj.GetComponent<UI_TapButton>().Reload();
        }
    }

    void    BatchCheck()
    {
        // 表示中 or 次のゲストレベル未満
        if( icon_New.activeSelf )           return;
        // For example, at level 3 with a stored value of 1, the value is raised to 3 and the badge
        // shows if bNew3 is set. After a click the stored value is 4, so the badge shows again at
        // level 4 if bNew4 is set.
        if( D_InteriorNew < D_Level )       D_InteriorNew   = D_Level;

        if( D_InteriorNew == D_Level && NewMarkLevel() == true )
            icon_New.SetActive( true );
    }

    bool    NewMarkLevel()
    {
        switch( D_Level )
        {
            case 5  :   return  bNew5;
            case 4  :   return  bNew4;
            case 3  :   return  bNew3;
            case 2  :   return  bNew2;
            case 1  :   return  bNew1;
            case 0  :   return  bNew0;
        }
        // Levels outside 0 to 5 never show the badge.
        return      false;
    }
}
