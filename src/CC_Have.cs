/*
 * Shows what a customer carries from the matching angle. Reload hides the back, front and side
 * holders. If CC_Manager.sHave is not empty, HaveSelect then shows the holder for the direction's
 * first letter and mirrors the side holder for "L". The two-argument Reload first stores a new
 * carried item in CC_Manager, then redraws.
 */
using UnityEngine;

public class CC_Have : MonoBehaviour
{
    private CC_Manager sc_CC_Manager;

    [SerializeField] private GameObject g_Back;
    [SerializeField] private GameObject g_Front;
    [SerializeField] private GameObject g_Side;

    string sNowAngle = "";

    void Awake()
    {
        sc_CC_Manager = GetComponent<CC_Manager>();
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





    public void Reload(string _sDirection)
    {
        if (g_Back.activeSelf) g_Back.SetActive(false);
        if (g_Side.activeSelf) g_Side.SetActive(false);
        if (g_Front.activeSelf) g_Front.SetActive(false);

        if (sc_CC_Manager.sHave != "") HaveSelect(_sDirection);
    }

    public void Reload(string _sHave, string _sDirection)
    {
        sc_CC_Manager.sHave = _sHave;
        Reload(_sDirection);
    }

    private void HaveSelect(string _sDirection)
    {
        // An empty direction reuses the angle kept in sNowAngle, so the item can be redrawn
        // without knowing where the customer faces. Before any direction arrives, sNowAngle is
        // empty and the error branch is taken.
        if (_sDirection != "") sNowAngle = _sDirection.Substring(0, 1);
        switch (sNowAngle)
        {
            case "B":
                g_Back.SetActive(true);
                break;
            case "R":
                g_Side.SetActive(true);
                Mirror(false);
                break;
            case "F":
                g_Front.SetActive(true);
                break;
            case "L":
                g_Side.SetActive(true);
                Mirror(true);
                break;
            default:
                Debug.LogError("指定がない");
                break;
        }
    }

    void Mirror(bool b)
    {
        // A negative X scale flips the side sprite, so one drawing serves both left and right.
        g_Side.transform.localScale = b ? new Vector3(-1, 1, 1) : new Vector3(1, 1, 1);
    }
}
