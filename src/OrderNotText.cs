/*
 * Shows the no-order message only while both order slots are free. OnEnable hides the object if
 * either slot has a CustomerName. The text reads "NotOrder" once any order has been completed (a
 * "CountOrder" log above 0), and the call-waiting message before that.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrderNotText : MonoBehaviour
{
    void Awake()
    {
       
    }

    void OnEnable() {
        if (D_OrderListA != "")  gameObject.SetActive(false);
        if (D_OrderListB != "")  gameObject.SetActive(false);

        Reload();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnDisable() {
    }

    void Reload(){
        if (LogClass.Get( "CountOrder" ) > 0){
            GetComponent<Text>().text = L10N.Key("NotOrder");
        } else {
            GetComponent<Text>().text = L10N.Key("Telephone_Call_Wait");
        }
    }

    /// <summary>
    /// These read CustomerName with a fixed key, so they need no shared key field to be set first.
    /// </summary>
    string D_OrderListA {
        get { return DB.Val( DB.D_OrderListA, "CustomerName" ); }
    }
    string D_OrderListB {
        get { return DB.Val( DB.D_OrderListB, "CustomerName" ); }
    }
}
