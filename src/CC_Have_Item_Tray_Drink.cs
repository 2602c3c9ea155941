/*
 * Shows the drink on a customer's tray from CC_Manager.sDrink each time it is enabled or BreadView
 * is called. The child objects are found by name in Awake. An empty or null drink hides the two
 * finished-drink objects. "Coffee_off" and "Water_off" hide the full versions before showing the
 * finished one, and any other name simply switches that drink on.
 */
using UnityEngine;

public class CC_Have_Item_Tray_Drink : MonoBehaviour
{
    [SerializeField] private CC_Manager sc_CC_Manager;

    private GameObject g_Coffee_off;
    private GameObject g_Water_off;
    private GameObject g_Coffee;
    private GameObject g_Berry;
    private GameObject g_Lemon;
    private GameObject g_Orange;

    void Awake()
    {
        g_Coffee_off = transform.Find("Coffee_off").gameObject;
        g_Water_off = transform.Find("Water_off").gameObject;
        g_Coffee = transform.Find("Coffee").gameObject;
        g_Berry = transform.Find("Berry").gameObject;
        g_Lemon = transform.Find("Lemon").gameObject;
        g_Orange = transform.Find("Orange").gameObject;
    }

    void OnEnable()
    {
        // Redraws on every enable, so the tray reflects the drink state at the moment it is shown.
        BreadView();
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

    public void BreadView()
    {
        ReloadImage();
    }

    private void ReloadImage()
    {
        string sDrink = sc_CC_Manager.sDrink;

        if (sDrink == "" || sDrink == null)
        {
            g_Coffee_off.SetActive(false);
            g_Water_off.SetActive(false);
            return;
        }
        
        // A finished coffee replaces the full cup: the full coffee is hidden, then the Coffee_off
        // object is shown.
        if (sDrink == "Coffee_off")
        {
            if (DrinkObject("Coffee").activeSelf) DrinkObject("Coffee").SetActive(false);
            if (DrinkObject("Coffee_off").activeSelf) DrinkObject("Coffee_off").SetActive(false);
            DrinkObject(sDrink).SetActive(true);
            return;
        }
        if (sDrink == "Water_off")
        {

            // A finished water hides all three flavoured drinks and a finished coffee before showing
            // the finished glass.
            if (DrinkObject("Berry").activeSelf) DrinkObject("Berry").SetActive(false);
            if (DrinkObject("Lemon").activeSelf) DrinkObject("Lemon").SetActive(false);
            if (DrinkObject("Orange").activeSelf) DrinkObject("Orange").SetActive(false);
            if (DrinkObject("Coffee_off").activeSelf) DrinkObject("Coffee_off").SetActive(false);
            DrinkObject(sDrink).SetActive(true);
            return;
        }


        // Any name other than the cases above goes through DrinkObject, so a name it does not list
        // shows the coffee object.
        DrinkObject(sDrink).SetActive(true);
    }

    /// <summary>
    /// Maps a drink name to its child object. Unmatched names, including null, return the coffee
    /// object.
    /// </summary>
    private GameObject DrinkObject(string _sName)
    {
        switch (_sName)
        {
            case "Coffee":
                return g_Coffee;
            case "Berry":
                return g_Berry;
            case "Lemon":
                return g_Lemon;
            case "Orange":
                return g_Orange;
            case "Coffee_off":
                return g_Coffee_off;
            case "Water_off":
                return g_Water_off;
            default:
                return g_Coffee;
        }
    }


}
