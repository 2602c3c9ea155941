/*
 * Static entry point for the PopManager on the object named "PopMain". Open records the popup
 * name, and optionally a payload, on that manager before asking it to open. The properties read
 * and write the manager's fields, looking it up again on every access.
 */
using UnityEngine;

public static class PopMain
{
    public static void Open(string _sPopName)
    {
        sPopName = _sPopName;
        // Open without data leaves oSendData as any earlier call set it.
        GameObject.Find("PopMain").transform.GetComponent<PopManager>().Open(_sPopName);
    }

    public static void Open(string _sPopName, object _oSendData)
    {
        sPopName = _sPopName;
        oData = _oSendData;
        GameObject.Find("PopMain").transform.GetComponent<PopManager>().Open(_sPopName);
    }

    public static void Close()
    {
        GameObject.Find("PopMain").transform.GetComponent<PopManager>().Close();
    }

    public static void Close(string _sPopName)
    {
        // The path "PopMain/<name>" reaches a child named after the popup and calls PopClose on
        // its PopContents.
        GameObject.Find("PopMain/" + _sPopName).GetComponent<PopContents>().PopClose();
    }

    public static void Reload(string _sPopName)
    {
        GameObject.Find("PopMain/" + _sPopName).GetComponent<PopContents>().Reload();
    }

    public static string sPopName
    {
        get { return GameObject.Find("PopMain").transform.GetComponent<PopManager>().sPopName; }
        set { GameObject.Find("PopMain").transform.GetComponent<PopManager>().sPopName = value; }
    }

    public static object oData
    {
        get { return GameObject.Find("PopMain").transform.GetComponent<PopManager>().oSendData; }
        set { GameObject.Find("PopMain").transform.GetComponent<PopManager>().oSendData = value; }
    }
}
