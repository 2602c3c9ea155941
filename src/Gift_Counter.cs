/*
 * Each time the object is enabled, grants one randomly chosen counter-type interior the player
 * does not own yet and shows its thumbnail. GetGift keeps the keys in J_InLottery's listData that
 * start with the bread_table, drink_counter or les_counter prefixes and are missing from
 * DB.D_InteriorHave. It picks one, records it with a count of 1, and builds a Resources path from
 * the key's '@' parts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/**
 * 《結果》
 * ==============================================================
 * ガチャ景品結果：[カウンター]
 * --------------------------------------------------------------
 * ・Attach：Data/Asset/Lottery/PopupLottery
 */

public class Gift_Counter : MonoBehaviour
{
	[SerializeField]
	GameObject gCounter;
	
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
		List<string> randomList = new List<string>();

        /* ランダム抽出 : カウンター */
        foreach (string data in J_InLottery.instance.listData)
        {
            if (data.StartsWith("other@bread_table@") || data.StartsWith("other@drink_counter@") || data.StartsWith("other@les_counter@"))
            {
                if (!DB.D_InteriorHave.ContainsKey(data))
                {
                    randomList.Add(data);
                }
            }
        }
        int length = randomList.Count;
        // The int overload of Range excludes its upper bound, so the index falls in 0..length-1.
        // At least one unowned candidate must exist for the pick to work.
        string item = randomList[UnityEngine.Random.Range(0, length)];
		D_InteriorHave(item, 1); //個数変える場合はここを修正

        // _path の作成 //
        string[] str_cut = item.Split('@');	// json用の名前をカット
        // Example: "other@drink_counter@X" splits into other, drink_counter and X, which gives
        // "interior_other/drink_counter_tmb/X".
        string _path = "interior_other/" + str_cut[1] + "_tmb/" + str_cut[2];
        Debug.Log("_path：" + _path);
        // spriteをロードし画像表示 //
        Sprite obj_Icon = Resources.Load<Sprite>(_path);

		/* 見た目反映 */
        gCounter.GetComponent<Image>().sprite = obj_Icon;
        // SetNativeSize resizes the image to the loaded sprite's pixel size, so thumbnails of
        // different sizes keep their proportions.
        gCounter.GetComponent<Image>().SetNativeSize();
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
