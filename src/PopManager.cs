/*
 * Opens and closes popups that are direct children of this object, found by name. Open activates a
 * child, which runs that child's own opening. Close blocks touches for 0.3 s through
 * M_Cover.instance and, 0.1 s later, calls PopClose on the named child. Awake closes every active
 * child that has PopContents.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopManager : MonoBehaviour
{
    [HideInInspector]
    public string sPopName ="";
    [HideInInspector]
    public object oSendData;
    void Awake()
    {
        AllHide();
    }

    void OnEnable()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {

    }

    //Pop 열기
    public void Open(string _sPopName)
    {
        transform.Find(_sPopName).gameObject.SetActive(true);
    }

    public void Open(string _sPopName, object _oSendData)
    {
        // The data is stored before activation, so it is already set when the child's OnEnable
        // handlers run.
        oSendData = _oSendData;
        Open(_sPopName);
    }


    //Pop 닫기
    public void Close()
    {
        // The parameterless overload reuses sPopName from the most recent Close(string) call.
        M_Cover.instance.TouchBlock(0.3f);
        Invoke("PopClose", 0.1f);
    }

    public void Close(string _sPopName)
    {
        sPopName = _sPopName;
        M_Cover.instance.TouchBlock(0.3f);
        Invoke("PopClose", 0.1f);
    }

    void PopClose()
    {
        transform.Find(sPopName).GetComponent<PopContents>().PopClose();
    }
    //Hide
    public void AllHide()
    {
        foreach (Transform All in gameObject.transform)
        {
            if (All.gameObject.activeSelf && All.gameObject.GetComponent<PopContents>() != null)
            {
                All.gameObject.GetComponent<PopContents>().PopClose();
            }
        }
    }
}
