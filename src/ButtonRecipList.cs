/*
 * Shows one recipe-book entry for the bread whose key is this GameObject's name. Each time it is
 * enabled, it hides all three markers, then shows either the thumbnail or the question mark. The
 * thumbnail and bread sprite appear when the bread's stored value is at least 3. The "new" marker
 * appears with the thumbnail until the bread's recipe-book-new value is 3. A tap opens the recipe
 * view only at a value of exactly 3, passing the bread key through PopMain.oData, and clears the
 * new marker by storing 3.
 */
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class ButtonRecipList : MonoBehaviour
{
    [SerializeField]
    private SpriteAtlas sa_Bread;
    [SerializeField]
    private Image img_Bread;
    [SerializeField]
    private GameObject g_Thumbnail;
    [SerializeField]
    private GameObject g_New;
    [SerializeField]
    private GameObject g_Question;
    [SerializeField]
    private GameObject popRecipeBook;

    private string BreadName;


    void Awake()
    {
        // Set in Awake so the key exists before OnEnable's Reload reads it.
        BreadName = this.name;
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
        // All markers are left active while hidden; the next enable hides them again before
        // choosing which to show.
        AllShow(true);
    }


    private void Reload()
    {
        RecipeCheck();
    }



    int D_Bread
    {
        get { return DB.Val(DB.D_Bread, BreadName); }
        set { DB.D_Bread = DB.Val(DB.D_Bread, BreadName, value); }
    }


    int D_RecipeBookNew
    {
        get { return DB.Val(DB.D_RecipeBookNew, BreadName); }
        set { DB.D_RecipeBookNew = DB.Val(DB.D_RecipeBookNew, BreadName, value); }
    }



    public void Tap_Button()
    {
        // The check is for exactly 3, while RecipeCheck shows the thumbnail for any value of 3 or
        // more.
        if (D_Bread != 3) return;

        // Must be set before Open, because PopRecipeView reads oData in its OnEnable.
        PopMain.oData = this.BreadName;
        PopMain.Open("popRecipeView");

        popRecipeBook.GetComponent<PopContents>().PopClose();


        if (g_New.activeSelf)
        {
            g_New.SetActive(false);
            D_RecipeBookNew = 3;
        }
    }

    void AllShow(bool b)
    {
        g_Thumbnail.SetActive(b);
        g_New.SetActive(b);
        g_Question.SetActive(b);
    }


    void RecipeCheck()
    {
        AllShow(false);
        if (D_Bread >= 3)
        {
            g_Thumbnail.SetActive(true);
            NewLavalCheck();
            ReloadSprite();
        }
        else
        {
            g_Question.SetActive(true);
        }
    }

    void NewLavalCheck()
    {
        if (D_RecipeBookNew == 3) return;
        g_New.SetActive(true);
    }

    void ReloadSprite()
    {
        // An object named X looks up the atlas sprite "bread_X".
        img_Bread.sprite = sa_Bread.GetSprite("bread_"+BreadName);
    }


}
