/*
 * Reads challenge fields through J_InChallenge.instance.Key as string, int or float. The parse
 * variants throw when Key returns an empty string for an unknown name or key.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class J_Challenge
{
    public static string sValue(string _sName, string _sKey)
    {
        return J_InChallenge.instance.Key(_sName, _sKey);
    }

    public static int iValue(string _sName, string _sKey)
    {
        return int.Parse(J_InChallenge.instance.Key(_sName, _sKey));
    }
    public static float fValue(string _sName, string _sKey)
	{
        return float.Parse(J_InChallenge.instance.Key(_sName, _sKey));
	}
}
