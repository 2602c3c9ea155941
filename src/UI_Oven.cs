/*
 * Shows one oven, keyed in DB by this object's name, and starts baking in it. Level, baked bread
 * and finish time are read and written through DB.Val with that name, so each oven object keeps
 * its own entry. On enable every level object is hidden. For a non-zero level, that level's oven
 * is shown with "off" and a balloon while bread is inside, or with "on" and an arrow when it is
 * empty.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_Oven : MonoBehaviour {

	[SerializeField]
	GameObject g_Arrow;
	[SerializeField]
	GameObject g_Balloon;
	[SerializeField]
	GameObject g_Level_1;
	[SerializeField]
	GameObject g_Level_2;
	[SerializeField]
	GameObject g_Level_3;
	[SerializeField]
	GameObject g_Level_4;
	[SerializeField]
	PopContents popContents;

	string OvenName;
	void Awake ()
	{
		OvenName = name;
	}

	void OnEnable ()
	{
		AllDisplay(false);

		if(D_Level == 0) return;
		OvenSelect();
	}


	void Start () {
		
	}

	void Update () {
		
	}

	void OnDisable()
	{
		// Oven maps level 0 to g_Level_1, so this also runs for an oven whose level is 0.
		Oven(D_Level).transform.Find("on").gameObject.SetActive(false);
		Oven(D_Level).transform.Find("off").gameObject.SetActive(false);
		Oven(D_Level).gameObject.SetActive(false);

		gameObject.SetActive(false);
	}

	public void Tap_InOven()
	{
		DB.D_OvenDough = "";
		D_OvenBread = CD.C_SelectRecipe;

		// The recipe has the form bread@..., and only the part before @ names the bread in
		// J_InBread.
		string[] _ovenBread = D_OvenBread.Split('@');
		float _toTime = Json_Time(_ovenBread[0]);
		// Higher levels bake faster: a 90 s bread takes 30 s at level 4, 45 s at 3, 60 s at 2 and
		// 90 s otherwise. Two seconds are then added to the finish time.
		switch (D_Level)
		{
			case 4:
				_toTime = _toTime / 3;
				break;

			case 3:
				_toTime = _toTime / 2;
				break;
			
			case 2:
				_toTime = _toTime / 1.5f;
				break;

			default:
				break;

		}

		D_OvenTime = DateTime.Now.AddSeconds((_toTime + 2));

		popContents.PopClose();
		GameObject.Find("Event").gameObject.transform.GetComponent<UI_Manager>().SwitchUiMode("Make");
	}

	void OvenSelect()
	{
		Oven(D_Level).SetActive(true);
		if(UsedOven)
		{
			g_Balloon.SetActive(true);
			g_Arrow.SetActive(false);
			Oven(D_Level).transform.Find("off").gameObject.SetActive(true);
		}
		else
		{
			g_Arrow.SetActive(true);
			g_Balloon.SetActive(false);
			Oven(D_Level).transform.Find("on").gameObject.SetActive(true);
		}
	}

	void AllDisplay(bool b)
	{
		if(!b) g_Level_1.SetActive(b);
		if(!b) g_Level_2.SetActive(b);
		if(!b) g_Level_3.SetActive(b);
		if(!b) g_Level_4.SetActive(b);
		if(!b) g_Arrow.SetActive(b);
		if(!b) g_Balloon.SetActive(b);
	}

	bool UsedOven
	{
		get { return D_OvenBread != ""; }
	}

	GameObject Oven(int i)
	{
		switch (i)
		{
			case 4:
				return g_Level_4;
			case 3:
				return g_Level_3;
			case 2:
				return g_Level_2;
			default:
				return g_Level_1;
		}
	}

	int D_Level		// 오븐 단계
    {
        get { return DB.Val(DB.D_Level, OvenName); }
        set { DB.D_Level = DB.Val(DB.D_Level, OvenName, value); }
    }
	string D_OvenBread		// 굽는 중인 빵
    {
        get { return DB.Val(DB.D_OvenBread, OvenName); }
        set { DB.D_OvenBread = DB.Val(DB.D_OvenBread, OvenName, value); }
    }
	DateTime D_OvenTime		// 완성 시간
    {
        get { return DB.Val(DB.D_OvenTime, OvenName); }
        set { DB.D_OvenTime = DB.Val(DB.D_OvenTime, OvenName, value); }
    }

	int Json_Time(string BreadName)
	{
		return int.Parse( J_InBread.instance.Key(BreadName, "time"));
	}
}
