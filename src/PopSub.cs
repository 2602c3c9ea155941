/*
 * Mirrors PopMain for the manager on the object named "PopSub", whose popup name and payload are
 * held apart from PopMain's.
 */
using UnityEngine;

public static class PopSub
{
    public static void Open(string _sPopName)
    {
        sPopName = _sPopName;
        GameObject.Find("PopSub").transform.GetComponent<PopManager>().Open(_sPopName);
    }

    public static void Open(string _sPopName, object _oSendData)
    {
        // Name and data are written before Open, so both are already stored on PopManager when its
        // Open runs.
        sPopName = _sPopName;
        oData = _oSendData;
        GameObject.Find("PopSub").transform.GetComponent<PopManager>().Open(_sPopName);
    }


    public static void Close()
    {
        GameObject.Find("PopSub").transform.GetComponent<PopManager>().Close();
    }


    public static void Close(string _sPopName)
    {
        // This closes a single named child popup through its PopContents rather than through
        // PopManager.Close.
        GameObject.Find("PopSub/" + _sPopName).GetComponent<PopContents>().PopClose();
    }

    public static void Reload(string _sPopName)
    {
        GameObject.Find("PopSub/" + _sPopName).GetComponent<PopContents>().Reload();
    }

    public static string sPopName
    {
        get { return GameObject.Find("PopSub").transform.GetComponent<PopManager>().sPopName; }
        set { GameObject.Find("PopSub").transform.GetComponent<PopManager>().sPopName = value; }
    }

    public static object oData
    {
        // Every get or set repeats the scene lookup for PopSub.
        get { return GameObject.Find("PopSub").transform.GetComponent<PopManager>().oSendData; }
        set { GameObject.Find("PopSub").transform.GetComponent<PopManager>().oSendData = value; }
    }
}
