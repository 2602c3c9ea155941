/*
 * Typed access to J_InData rows: sValue returns the raw text, iValue and fValue parse it, and
 * fValue first forces an en-us culture.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class J_Data
{
    public static string sValue(string _sData, string _sKey)
    {
        return J_InData.instance.Key(_sData, _sKey);
    }

    public static int iValue(string _sData, string _sKey)
    {
        return int.Parse(J_InData.instance.Key(_sData, _sKey));
	}
	public static float fValue(string _sData, string _sKey)
	{
		//stringをfloatに変換する際、端末の地域設定によってはコンマが小数点になる場合がある。
		//カルチャをen-usに固定して数値を取得することでそれを回避する
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-us");
		// The culture change is not undone, so later parsing and formatting on this thread stay
		// en-us.
		return float.Parse(J_InData.instance.Key(_sData, _sKey));
	}
}
