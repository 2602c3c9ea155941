/*
 * Fills a message dialog with a title, a description and button labels, and keeps a callback for
 * the yes button. Only the overload that takes a yes label shows the yes button. The others hide
 * it, which leaves only the no button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopMessage : MonoBehaviour
{
    [SerializeField] Text txt_Title;
    [SerializeField] Text txt_Description;
    [SerializeField] GameObject g_No;
    [SerializeField] GameObject g_Yes;

    System.Action action;

    void Awake()
    {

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

    public void Tap_YesButton()
    {
        // Runs the callback from the latest Send that received one.
        action();
    }

    public void Send(System.Action _action, string _sTitle, string _sDescription, string _sNo, string _sYes)
    {
        action = _action;
        g_Yes.SetActive(true);
        // Each button's label is the Text component on its child named Text.
        g_Yes.transform.Find("Text").GetComponent<Text>().text = _sYes;
        g_No.transform.Find("Text").GetComponent<Text>().text = _sNo;
        txt_Title.text = _sTitle;
        txt_Description.text = _sDescription;
    }
    public void Send(System.Action _action, string _sTitle, string _sDescription, string _sNo)
    {
        action = _action;
        g_Yes.SetActive(false);
        g_No.transform.Find("Text").GetComponent<Text>().text = _sNo;
        txt_Title.text = _sTitle;
        txt_Description.text = _sDescription;
    }
    /// <summary>
    /// Only text is changed; the previous action stays as it was.
    /// </summary>
    public void Send(string _sTitle, string _sDescription, string _sNo)
    {
        g_Yes.SetActive(false);
        g_No.transform.Find("Text").GetComponent<Text>().text = _sNo;
        txt_Title.text = _sTitle;
        txt_Description.text = _sDescription;
    }
}
