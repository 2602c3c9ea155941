/*
 * Static shortcuts that look up the object named "CoverManager" on every call. They pass their
 * arguments unchanged to the matching PopMessage or PopCheck overload of its M_Cover component, so
 * the overloads differ only in which arguments they forward.
 */
using UnityEngine;

public static class PopClass
{
    public static void PopMessage(System.Action _action, string _sTitle, string _sDescription, string _sNo, string _sYes)
    {
        GameObject.Find("CoverManager").GetComponent<M_Cover>().PopMessage(_action, _sTitle, _sDescription, _sNo, _sYes);
    }

    public static void PopMessage(System.Action _action, string _sTitle, string _sDescription, string _sNo)
    {
        GameObject.Find("CoverManager").GetComponent<M_Cover>().PopMessage(_action, _sTitle, _sDescription, _sNo);
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so CoverManager must be active in the scene
    /// when any of these run.
    /// </summary>
    public static void PopMessage(string _sTitle, string _sDescription, string _sNo)
    {
        GameObject.Find("CoverManager").GetComponent<M_Cover>().PopMessage(_sTitle, _sDescription, _sNo);
    }

    public static void PopCheck(System.Action _action, string _sDescription, string _sNo, string _sYes)
    {
        GameObject.Find("CoverManager").GetComponent<M_Cover>().PopCheck(_action, _sDescription, _sNo, _sYes);
    }

    public static void PopCheck(System.Action _action, string _sDescription, string _sNo)
    {
        GameObject.Find("CoverManager").GetComponent<M_Cover>().PopCheck(_action, _sDescription, _sNo);
    }

    public static void PopCheck(string _sDescription, string _sNo)
    {
        GameObject.Find("CoverManager").GetComponent<M_Cover>().PopCheck(_sDescription, _sNo);
    }
}
