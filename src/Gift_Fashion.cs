/*
 * Each time the object is enabled, grants one random hat or glasses item the player does not own
 * yet and shows its thumbnail. Candidates are the listData keys starting with "other@hat@" or
 * "other@glass@" that are absent from DB.D_FashionHave. The drawn key is stored in that
 * dictionary, and its second and third '@' parts give the sprite path "Fashion/<kind>_tmb/<name>".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/**
 * 《結果》
 * ==============================================================
 * ガチャ景品結果：[ファッション]
 * --------------------------------------------------------------
 * ・Attach：Data/Asset/Lottery/PopupLottery
 * ・ファッションの種類:帽子・めがね
 */

public class Gift_Fashion : MonoBehaviour
{
	[SerializeField]
	GameObject gFashion;
	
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
		/* ランダム抽出:帽子・めがね */
		List<string> randomList = new List<string>();

        /* 景品リストから帽子・めがねを対象に抽選する */
        foreach (string data in J_InLottery.instance.listData)
        {
            if (data.StartsWith("other@hat@") || data.StartsWith("other@glass@"))
            {
                if (!DB.D_FashionHave.ContainsKey(data))
                {
                    randomList.Add(data);
                }
            }
        }
        int length = randomList.Count;
        // Range(0, length) yields 0..length-1, so the list must hold at least one unowned item.
        string item = randomList[UnityEngine.Random.Range(0, length)];
        /* もちものに追加: FashionHave */
		D_FashionHave(item);

        /* _path の作成 */
        string[] str_cut = item.Split('@');	// json用の名前をカット
        Sprite obj_Icon = Resources.Load<Sprite>("Fashion/" + str_cut[1] + "_tmb/" + str_cut[2]);

		/* 見た目反映:Fashion */
        gFashion.GetComponent<Image>().sprite  = obj_Icon;
        gFashion.GetComponent<Image>().SetNativeSize();
    }
	#endregion

	#region PlayerData登録
	// ファッション所持 //
    void D_FashionHave(string s)
    {
		// The value stored is false. GetGift's filter tests only ContainsKey, never this value.
		DB.D_FashionHave = DB.Val(DB.D_FashionHave, s, false);
    }
    #endregion
}
