/*
 * Spawns walking customers at random intervals. Update adds elapsed time until it reaches zTime.
 * Then, if the tutorial flag is set and the screen is not "Cook", it creates a customer with
 * probability CustomerValue, or always when speed-up is on. Create clones the prefab at a random
 * point inside one road's rect and sends it toward the other road through CC_Manager.FastMove.
 */
using UnityEngine;

public class CC_Create : MonoBehaviour
{
    [SerializeField] private GameObject pf_Customer_L;
    [SerializeField] private GameObject g_Road_L;
    [SerializeField] private GameObject g_Road_R;

    float zTime = 2f;

    bool bTutorial;
    float fCustomerValue;

    float xTime;

    void Awake()
    {
        
    }

    void OnEnable()
    {
        bTutorial = EventClass.GetBool("Tutorial");
        fCustomerValue = J_Data.fValue("CustomerValue", "value");
    }

    void Start()
    {

    }


    void Update()
    {
        xTime += Time.deltaTime;
        if (xTime < zTime) return;
        xTime = 0;

        // These checks return after the timer reset but before zTime is re-rolled, so while they
        // block spawning the last interval keeps being reused.
        if (bTutorial == false) return;
        if (CD.C_ScreenName == "Cook") return;

        float fValue = DB.D_CustomerSpeedUp ? 1 : fCustomerValue;
        if (Random.value < fValue)
        {
            Create();
        }

        // Speed-up gives a fixed 0.5 s interval; otherwise the next wait is rolled between 2 and 5
        // s.
        zTime = DB.D_CustomerSpeedUp ? 0.5f : Random.Range(2f, 5f);
    }

    void OnDisable()
    {
    }





    private void Create()
    {
        GameObject gStart = g_Road_R;
        GameObject gEnd = g_Road_L;

        // Each direction has an even chance: start right and walk left, or the reverse.
        if (Random.value < 0.5f)
        {
            gStart = g_Road_L;
            gEnd = g_Road_R;
        }


        GameObject go = Instantiate(pf_Customer_L, Vector3.zero, Quaternion.identity);
        go.name = "Customer_L";
        go.transform.SetParent(this.transform);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = RandamPosition(gStart);
        go.SetActive(true);
        go.GetComponent<CC_Manager>().FastMove(gEnd);
    }

    private Vector3 RandamPosition(GameObject _gStart)
    {
        Vector3 v3 = _gStart.transform.localPosition;
        float fx = _gStart.GetComponent<RectTransform>().sizeDelta.x / 2;
        float fy = _gStart.GetComponent<RectTransform>().sizeDelta.y / 2;

        v3.x += Random.Range(-fx, fx);
        v3.y += Random.Range(-fy, fy);
        // Z copies Y, so depth follows vertical position; a spawn at y -40 also gets z -40.
        v3.z = v3.y;
        return v3;
    }
}
