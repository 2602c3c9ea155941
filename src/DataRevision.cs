/*
 * Repairs and updates saved values when this component starts. It caps some building levels at 4,
 * drops basket, storage and interior entries with empty or invalid names, and clamps coins at 0.
 * It also swaps a retired stand light for a ceiling light, adds a gift flag for large bread
 * collections and seeds the daily request list once. Each step reads a DB dictionary, edits it and
 * assigns it back, so later steps see earlier edits.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DataRevision : MonoBehaviour
{
	void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        SetDataRevision();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        
    }

    private void OnDisable()
    {
        
    }

	/* ---------------------------------
     * データ補正
     * ---------------------------------
     */
	#region
	/// <summary>
	/// データ補正値
	/// </summary>
	void SetDataRevision()
	{
		//Levelが４以上ならLevelを４にする
		Dictionary<string, int> DicLevel = DB.D_Level;
		// Only these seven keys are capped: a stored 6 becomes 4, a 3 stays 3, and a missing key
		// stays absent rather than being added. Basket levels are not touched.
		if (DicLevel.ContainsKey("Ground_0")) DicLevel["Ground_0"] = DicLevel["Ground_0"] > 4 ? 4 : DicLevel["Ground_0"];
		if (DicLevel.ContainsKey("Ground_1")) DicLevel["Ground_1"] = DicLevel["Ground_1"] > 4 ? 4 : DicLevel["Ground_1"];
		if (DicLevel.ContainsKey("Ground_2")) DicLevel["Ground_2"] = DicLevel["Ground_2"] > 4 ? 4 : DicLevel["Ground_2"];
		if (DicLevel.ContainsKey("Oven_0")) DicLevel["Oven_0"] = DicLevel["Oven_0"] > 4 ? 4 : DicLevel["Oven_0"];
		if (DicLevel.ContainsKey("Oven_1")) DicLevel["Oven_1"] = DicLevel["Oven_1"] > 4 ? 4 : DicLevel["Oven_1"];
		if (DicLevel.ContainsKey("Oven_2")) DicLevel["Oven_2"] = DicLevel["Oven_2"] > 4 ? 4 : DicLevel["Oven_2"];
		if (DicLevel.ContainsKey("Storage")) DicLevel["Storage"] = DicLevel["Storage"] > 4 ? 4 : DicLevel["Storage"];
		DB.D_Level = DicLevel;
		//バスケットのデータが破損している
		Dictionary<string, string> DicBasketBreadName = DB.D_BasketBreadName;
		Dictionary<string, int> DicBasketBreadCount = DB.D_BasketBreadCount;
		Dictionary<string, bool> DicBasketBreadBad = DB.D_BasketBreadBad;
		Dictionary<string, DateTime> DicBasketBreadTime = DB.D_BasketBreadTime;
		// A basket entry counts as broken when its bread name is the empty string. Its key is then
		// removed from all four basket dictionaries together, so name, count, bad flag and time
		// keep the same key set.
		foreach (var DataName in DB.D_BasketBreadName)
        {
			if (DataName.Value == "")
            {
				string k = DataName.Key;
				Debug.Log("name ：" + k);
				DicBasketBreadName.Remove(k);
				DicBasketBreadCount.Remove(k);
				DicBasketBreadBad.Remove(k);
				DicBasketBreadTime.Remove(k);
			}
		}
		DB.D_BasketBreadName = DicBasketBreadName;
		DB.D_BasketBreadCount = DicBasketBreadCount;
		DB.D_BasketBreadBad = DicBasketBreadBad;
		DB.D_BasketBreadTime = DicBasketBreadTime;
		//ストレージのデータが破損している
		Dictionary<string, int> DicStorageBreadCount = DB.D_StorageBreadCount;
		foreach (var DataName in DB.D_StorageBreadCount)
		{
			// Storage entries are dropped by empty key, not by value, so a zero count under a real
			// name stays.
			if (DataName.Key == "")
			{
				DicStorageBreadCount.Remove(DataName.Key);
			}
		}
		DB.D_StorageBreadCount = DicStorageBreadCount;
		//コインデータがマイナスなら０にする
		DB.D_Coin =  DB.D_Coin < 0 ? 0 : DB.D_Coin;

		//住人所有インテリアを巡回して、不正な値を削除
		Dictionary<string, int> DicInteriorHave = DB.D_InteriorHave;
		// An entry goes if its key is empty, has neither the shop@ nor the other@ prefix, holds a
		// count of 0, or is exactly other@hat. Keys such as other@hat@default stay because only
		// the exact string matches.
		foreach (var iInterior in DB.D_InteriorHave)
		{
			string sInterior = iInterior.Key;
			//キー名が空
			if (sInterior == "") DicInteriorHave.Remove(sInterior);
			//キーの始まりがタイミングのいずれでもない
			if (!sInterior.StartsWith("shop@") && !sInterior.StartsWith("other@"))
				DicInteriorHave.Remove(sInterior);
			//保持数が０
			if (iInterior.Value == 0) DicInteriorHave.Remove(sInterior);
			//帽子（廃止）
			if (sInterior == "other@hat") DicInteriorHave.Remove(sInterior);
		}
		DB.D_InteriorHave = DicInteriorHave;
		//パン屋さん照明をくまさんパンにする
		DicInteriorHave = DB.D_InteriorHave;
		foreach (var iInterior in DB.D_InteriorHave)
		{
			string sInterior = iInterior.Key;
			//パン屋さん照明
			if (sInterior == "other@stand_light@bear_bread")
			{
				DicInteriorHave.Remove(sInterior);
				//くまさんパンに変更
				string nBearBread = "other@ceiling_light@bear_bread";
				// The count is set to 9, not added to, the same number FirstSetup grants of the
				// default ceiling light.
				if (DicInteriorHave.ContainsKey(nBearBread)) DicInteriorHave[nBearBread] = 9;
				//または新規で付与
				else DicInteriorHave.Add(nBearBread, 9);
			}
		}
		DB.D_InteriorHave = DicInteriorHave;
		//パンの種類数が３３を超えたらギフト「チキンパン王冠」の受け取りフラグを解放
		if (DB.D_Bread.Count > 33)
        {
			// Reached when D_Bread holds 34 or more entries. The gift key is added as false only
			// if missing, so a stored true is kept.
			Dictionary<string, bool> DicFashionHave = DB.D_FashionHave;
			if (!DicFashionHave.ContainsKey("other@hat@cock_gold"))
				DicFashionHave.Add("other@hat@cock_gold", false);
			DB.D_FashionHave = DicFashionHave;
		}
		//店長より仕事を受領していないなら（仕事リスト収集からリマインド実装中までのユーザー）
        if (!EventClass.GetBool("DailyList"))
		{
			// Setting the DailyList event first makes GetBool true afterwards, so later starts
			// skip this block.
			EventClass.Set("DailyList");
			//イージーリストの現在の設定値をデイリーリスト用に複写
			Dictionary<string, string> pDaily_Name = new Dictionary<string, string>();
			pDaily_Name.Add("pfListItemDaily_0", "CountFlour");
			pDaily_Name.Add("pfListItemDaily_1", "BakeBread");
			pDaily_Name.Add("pfListItemDaily_2", "SellGoodBread");
			DB.D_TodoDailyName = pDaily_Name;
			//カウントの現在地を設定
			Dictionary<string, int> pDaily_CountStart = new Dictionary<string, int>();
			pDaily_CountStart.Add("pfListItemDaily_0", 0);
			pDaily_CountStart.Add("pfListItemDaily_1", 0);
			pDaily_CountStart.Add("pfListItemDaily_2", 0);
			DB.D_TodoDailyCountStart = pDaily_CountStart;
			//リクエスト受領日を設定
			DateTime now = DateTime.Now;
			// The date is packed as year*10000 + month*100 + day; for example, month 3 and day 7
			// add 300 + 7, so the number ends in 0307.
			DB.D_TodoDailyGetTime = now.Year * 10000 + now.Month * 100 + now.Day;
		}
	}
    #endregion
}
