/*
 * When the object is disabled, each of the two memo objects is shown only if its order list has a
 * non-empty CustomerName value, read through DB.Val.
 */
using UnityEngine;

public class HideMemoReload : MonoBehaviour
{
    [SerializeField]
    private GameObject gMemo_0;
    [SerializeField]
    private GameObject gMemo_1;

    void Awake()
    {

    }

    void OnEnable()
    {

    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {
        ReloadShowMemo();
    }

    /// <summary>
    /// Order list A drives gMemo_0 and list B drives gMemo_1; the method is public so it can also
    /// be called outside OnDisable.
    /// </summary>
    public void ReloadShowMemo()
    {
        gMemo_0.SetActive(D_OrderListA_Name != "");
        gMemo_1.SetActive(D_OrderListB_Name != "");
    }

    string D_OrderListA_Name
    {
        get
        {
            return DB.Val(DB.D_OrderListA, "CustomerName");
        }
    }

    string D_OrderListB_Name
    {
        get
        {
            return DB.Val(DB.D_OrderListB, "CustomerName");
        }
    }
}
