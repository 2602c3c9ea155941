/*
 * Fills and shows a confirm dialog. Each Send overload stores an optional callback, sets the No
 * and Yes labels, the description and an optional thumbnail, then hides the button panel briefly
 * before showing it again. The static Show flag is true while the dialog is enabled. Yes runs the
 * callback once until its guard clears, and No runs it only when the Yes button is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopCheck : MonoBehaviour
{
    public static PopCheck instance = null;

    [SerializeField] GameObject img_Thumbnail;
    [SerializeField] GameObject txt_Description;
    [SerializeField] GameObject gButtonPanel;
    [SerializeField] GameObject g_Yes;
    [SerializeField] GameObject g_No;

    public static bool Show = false;

    System.Action action;

    bool Tap = false;

    void Awake()
    {

    }

    void OnEnable()
    {
        Tap = false;
        Show = true;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        Tap = false;
        Show = false;
    }

    public void Tap_YesButton()
    {
        // This is scheduled before the Tap check, so every press, including an ignored repeat,
        // clears the guard 0.4 seconds later.
        Invoke("ButtonON", 0.4f);

        if (Tap)
            return;

        // This blocks further Yes presses until ButtonON runs; OnEnable and OnDisable also reset
        // it.
        Tap = true;
        action();
    }

    public void Tap_NoButton()
    {
        // With two buttons showing, No only returns; the callback runs from No only in a
        // single-button dialog.
        if (g_Yes.activeSelf)
            return;

        if (action == null)
            return;
        action();
    }

    /// <summary>
    /// View Send
    /// </summary>
    public void Send(System.Action _action, string _sDescription, string _sNo, string _sYes)
    {
        action = _action;

        Reload_Button(_sNo, _sYes);
        Reload_Description(_sDescription);
        Reload_Thumbnail(null);
    }

    public void Send(System.Action _action, string _sDescription, string _sNo, string _sYes, Sprite _sp)
    {
        action = _action;

        Reload_Button(_sNo, _sYes);
        Reload_Description(_sDescription);
        Reload_Thumbnail(_sp);
    }

    public void Send(System.Action _action, string _sDescription, string _sNo)
    {
        action = _action;

        // An empty Yes label hides the Yes button, because Reload_Button activates it only when
        // the text isn't "".
        Reload_Button(_sNo, "");
        Reload_Description(_sDescription);
        Reload_Thumbnail(null);
    }

    public void Send(System.Action _action, string _sDescription, string _sNo, Sprite _sp)
    {
        action = _action;

        Reload_Button(_sNo, "");
        Reload_Description(_sDescription);
        Reload_Thumbnail(_sp);
    }

    public void Send(string _sDescription, string _sNo)
    {
        // With no action set, Tap_NoButton returns without calling anything.
        action = null;

        Reload_Button(_sNo, "");
        Reload_Description(_sDescription);
        Reload_Thumbnail(null);
    }

    public void Send(string _sDescription, string _sNo, Sprite _sp)
    {
        action = null;

        Reload_Button(_sNo, "");
        Reload_Description(_sDescription);
        Reload_Thumbnail(_sp);
    }

    /// <summary>
    /// Reload
    /// </summary>
    void Reload_Button(string _sNo, string _sYes)
    {
        g_No.transform.Find("Text").GetComponent<Text>().text = _sNo;
        g_Yes.transform.Find("Text").GetComponent<Text>().text = _sYes;

        g_Yes.SetActive(_sYes != "");
        // The panel is hidden here and shown again by ButtonView 0.05 seconds later.
        gButtonPanel.SetActive(false);

        Invoke("ButtonView", 0.05f);
    }

    void ButtonView()
    {
        gButtonPanel.SetActive(true);
    }

    void Reload_Description(string _sDescription)
    {
        txt_Description.GetComponent<Text>().text = _sDescription;
    }

    void Reload_Thumbnail(Sprite _sp)
    {
        img_Thumbnail.SetActive(_sp != null);

        if (_sp == null)
            return;

        img_Thumbnail.GetComponent<Image>().sprite = _sp;
        // This resizes the image to the sprite's own pixel size.
        img_Thumbnail.GetComponent<Image>().SetNativeSize();
    }

    void ButtonON()
    {
        Tap = false;
    }
}
