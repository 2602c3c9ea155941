/*
 * Each time the object is enabled, grants one random unowned "small" interior and shows its
 * sprite. Candidates are the listData keys starting with "other@small@" that are missing from
 * DB.D_InteriorHave. The pick is stored with count 1, gSmall is activated, and the sprite is
 * loaded from the key's second and third '@' parts and sized natively.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/**
 * 《結果》
 * ==============================================================
 * ガチャ景品結果：[リース]
 * --------------------------------------------------------------
 * ・Attach：Data/Asset/Lottery/PopupLottery
 */

public class Gift_Small : MonoBehaviour
{
	[SerializeField]
	GameObject gSmall;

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
		/* ランダム抽出:リース */
		List<string> randomList = new List<string>();
        foreach (string data in J_InLottery.instance.listData)
        {
            // Prefix and ownership are tested in one condition, which keeps the same entries as
            // the nested checks in the other gift scripts.
            if (data.StartsWith("other@small@") && !DB.D_InteriorHave.ContainsKey(data))
            {
				randomList.Add(data);
            }
        }
        int length = randomList.Count;
        string item = randomList[UnityEngine.Random.Range(0, length)];
		/* もちものに追加:InteriorHave */
		D_InteriorHave(item, 1);

		/* 施設取得反映 */
		this.gSmall.SetActive(true);

        /* _path の作成 */
        string[] str_cut = item.Split('@');	// json用の名前をカット
        // Unlike the other gift paths, this one has no "_tmb" folder: "other@small@X" loads
        // "interior_other/small/X".
        Sprite obj_Icon  = Resources.Load<Sprite>("interior_other/" + str_cut[1] + "/" + str_cut[2]);

		/* 見た目反映:Small */
		this.gSmall.GetComponent<Image>().sprite = obj_Icon;
        this.gSmall.GetComponent<Image>().SetNativeSize();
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
