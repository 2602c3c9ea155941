/*
 * Shows the art and level label for one oven, whose level key is set in the Inspector, and
 * refreshes each time the object is enabled. All five level objects are hidden first, then the one
 * for the saved level is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeOvenView : MonoBehaviour
{
    [SerializeField] private string sLevelName;
    [SerializeField] private GameObject gObject0;
    [SerializeField] private GameObject gObject1;
    [SerializeField] private GameObject gObject2;
    [SerializeField] private GameObject gObject3;
    [SerializeField] private GameObject gObject4;
    [SerializeField] private Text txtLevel;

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

    public void Reload()
    {
        AllHide();
        ReloadObject();


    }

    void ReloadObject()
    {
        Object().SetActive(true);
        txtLevel.text = sLevel();

    }

    void AllHide()
    {
        // Each object is switched off only if it is currently active.
        if (gObject0.activeSelf)
            gObject0.SetActive(false);
        if (gObject1.activeSelf)
            gObject1.SetActive(false);
        if (gObject2.activeSelf)
            gObject2.SetActive(false);
        if (gObject3.activeSelf)
            gObject3.SetActive(false);
        if (gObject4.activeSelf)
            gObject4.SetActive(false);
    }

    /// <summary>
    /// Levels 1 to 4 pick gObject1 to gObject4. Level 0 and any other value, such as 7 or -1, pick
    /// gObject0.
    /// </summary>
    GameObject Object()
    {
        switch (D_Level)
        {
            case 4:
                return gObject4;
            case 3:
                return gObject3;
            case 2:
                return gObject2;
            case 1:
                return gObject1;
            default:
                return gObject0;
        }
    }

    /// <summary>
    /// Levels 1 to 3 read Lv1 to Lv3, level 4 reads Max, and any other value leaves the label
    /// empty.
    /// </summary>
    string sLevel()
    {
        switch (D_Level)
        {
            case 4:
                return "Max";
            case 3:
                return "Lv3";
            case 2:
                return "Lv2";
            case 1:
                return "Lv1";
            default:
                return "";
        }
    }

    private int D_Level
    {
        get { return DB.Val(DB.D_Level, sLevelName); }
        set { DB.D_Level = DB.Val(DB.D_Level, sLevelName, value); }
    }
}
