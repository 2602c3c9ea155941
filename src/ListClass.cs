/*
 * Static helpers for named counts and a dictionary key check. LogClass and EventClass pass the
 * current Get value plus an amount (1 by default) to DB.Val under the name, and store the result
 * back in DB.D_LogInt or DB.D_Event. EventClass.GetBool treats any value above zero as true.
 * ListClass adds a key-count extension for string dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

public static class LogClass
{

	public static void Set(string _sName, int _iValue)
	{
		DB.D_LogInt = DB.Val(DB.D_LogInt, _sName, Get(_sName) + _iValue);
	}

	public static void Set(string _sName)
	{
		DB.D_LogInt = DB.Val(DB.D_LogInt, _sName, Get(_sName) + 1);
	}
	public static int Get(string _sName)
	{
		return DB.Val(DB.D_LogInt, _sName);
	}
}

public static class EventClass
{
	public static void Set(string _sName, int _iValue)
	{
		DB.D_Event = DB.Val(DB.D_Event, _sName, GetInt(_sName) + _iValue);
	}

	public static void Set(string _sName)
	{
		DB.D_Event = DB.Val(DB.D_Event, _sName, GetInt(_sName) + 1);
	}
    public static int GetInt(string _sName)
    {
		return DB.Val(DB.D_Event, _sName);
	}
	public static bool GetBool(string _sName)
	{
		return DB.Val(DB.D_Event, _sName) > 0;
	}
}

public static class ListClass
{
	//指定したキーと一致する要素が何個あるかカウントする
	public static int TargetCount(this Dictionary<string, string> _List, string _Key)
	{
		int count = 0;
		// A Dictionary holds each key once, so the result is always 0 or 1.
		foreach (var item in _List) if (item.Key == _Key) count += 1;
		
		return count;
	}
}
