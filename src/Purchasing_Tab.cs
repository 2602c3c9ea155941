/*
 * Switches between two overlapping purchase tabs by moving the chosen tab's GameObject to the last
 * sibling slot, so it draws on top of the other. Each enable starts on the Charge tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class Purchasing_Tab : MonoBehaviour
{
    [SerializeField]
    private GameObject gTabCharge;
    [SerializeField]
    private GameObject gTabSupport;
    [SerializeField]
    private AudioClip acSE;



    void Awake()
    {

    }

    void OnEnable()
    {
        TabSwitcher("Charge");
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

    public void TabSwitcher(string tabName)
    {
        // The sound plays on every call, including the automatic one from OnEnable.
        SE.Play(acSE);
        switch (tabName)
        {
            case "Charge":
                gTabCharge.transform.SetAsLastSibling();
                break;
            // Any name other than "Charge" selects the support tab.
            default:
                gTabSupport.transform.SetAsLastSibling();
                break;
        }

    }

}
