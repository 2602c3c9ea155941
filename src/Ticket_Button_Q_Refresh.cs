/*
 * Wires Click to the object's Button in Awake, if one exists, and on click shows a refresh notice
 * with a close button through M_Cover.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ticket_Button_Q_Refresh : MonoBehaviour {

    void Awake()
    {
        if (gameObject.GetComponent<Button>() != null)
        {
            GetComponent<Button>().onClick.AddListener(Click);
        }
    }

    void OnEnable()
    {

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

    //----------------------------------------------

    public void Click()
    {
        M_Cover.instance.PopCheck(L10N.Key("Btn_A_Refresh"), L10N.Key("Close"));
    }

}
