/*
 * Each time the object is enabled, grants one random unowned premium interior and reveals the
 * matching child object instead of loading a sprite. GetGift hides every child, then picks from
 * the listData keys starting with "other@premium@" that are not in DB.D_InteriorHave. It records
 * the pick with count 1, activates the direct child whose name equals the key's third '@' part,
 * and calls LogClass.Set("Premium").
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/**
 * 《結果》
 * ==============================================================
 * ガチャ景品結果：[パリのポスター]
 * --------------------------------------------------------------
 * ・Attach：Data/Asset/Lottery/PopupLottery
 */

public class Gift_Premium : MonoBehaviour
{
	void Awake()
	{
	}

	void OnEnable()
	{
		this.GetGift();
	}

	void Start()
	{
	}

	void Update()
	{
	}

	void OnDisable()
	{
		this.gameObject.SetActive(false);
	}

	
	#region LocalMethods
    // ガチャ景品抽選 => 獲得 //
    void GetGift()
    {
        // ビューの見た目を一旦リセットする //
        foreach (Transform child in this.gameObject.transform)
        {
            // Every child starts hidden so that only the drawn item's child is active afterwards.
            if (child.gameObject.activeSelf)
            {
                child.gameObject.SetActive(false);
            }
        }

		// == ※以下写真はランダムに選択※ == //
        List<string> randomList = new List<string>();
        foreach (string data in J_InLottery.instance.listData)
        {
            if (data.StartsWith("other@premium@"))
            {
                if (!DB.D_InteriorHave.ContainsKey(data))
                {
                    randomList.Add(data);
                }
            }
        }
        int length = randomList.Count;
        // The third '@' part of the drawn key must match the name of a direct child, because
        // Transform.Find looks it up by that name to show it. Range excludes length, so at least
        // one candidate is needed.
        string item = randomList[UnityEngine.Random.Range(0, length)];
		D_InteriorHave(item, 1); //個数変える場合はここを修正

        // == ※ランダム抽出ここまで※ == //

        // Pathの作成 //
        string[] str_cut = item.Split('@');	// json用の名前をカット

        // 施設取得反映 //
		this.gameObject.transform.Find(str_cut[2]).gameObject.SetActive(true);

        LogClass.Set("Premium");
    }
	#endregion


	#region PlayerData登録
	// インテリア所持数 //
    void D_InteriorHave(string s, int i)
    {
        DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, s, i);
    }
	#endregion
}
