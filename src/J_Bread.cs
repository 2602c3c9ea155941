/*
 * Static shortcuts over J_InBread.instance.Key that return a bread field as text, int or float. An
 * empty result for an unknown row or key makes the int and float parses throw.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class J_Bread
{
    public static string sValue(string _sName, string _sKey)
    {
        return J_InBread.instance.Key(_sName, _sKey);
    }

    public static int iValue(string _sName, string _sKey)
    {
        return int.Parse(J_InBread.instance.Key(_sName, _sKey));
    }
    public static float fValue(string _sName, string _sKey)
	{
        return float.Parse(J_InBread.instance.Key(_sName, _sKey));
	}
}
