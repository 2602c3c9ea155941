/*
 * Each time the object is enabled, grants a music item or player, shows it in the matching view
 * and then calls LogClass.Set("Player"). Both views are hidden first. An unowned key starting with
 * "other@music@" or "other@player@" is drawn from listData. When LogClass.Get("Player") is 0, that
 * draw is replaced by one of four fixed player keys. The final key is recorded in
 * DB.D_InteriorHave with count 1, and its second '@' part chooses between gPlayer and gMusic
 * before the thumbnail loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/**
 * 《結果》
 * ==============================================================
 * ガチャ景品結果：[音楽・プレイヤー]
 * --------------------------------------------------------------
 * ・Attach：Data/Asset/Lottery/PopupLottery
 */

public class Gift_Music : MonoBehaviour
{
	[SerializeField]
	GameObject gPlayer;
	[SerializeField]
	GameObject gMusic;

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
		if(this.gPlayer.activeSelf){
			// Both views start hidden so that only the view matching this draw ends up active,
			// even if an earlier draw left the other one shown.
			this.gPlayer.SetActive(false);
		}
		if(this.gMusic.activeSelf){
			this.gMusic.SetActive(false);
		}

		/* ランダム抽出:音楽・プレイヤー */
		List<string> randomList = new List<string>();
        foreach (string data in J_InLottery.instance.listData)
        {
            if (data.StartsWith("other@music@") || data.StartsWith("other@player@"))
            {
                if (!DB.D_InteriorHave.ContainsKey(data))
                {
                    randomList.Add(data);
                }
            }
        }
        int length = randomList.Count;
        string item = randomList[UnityEngine.Random.Range(0, length)];
        Debug.Log("もちものに追加1：" + item);
		// The normal draw above always runs first, so its candidate list must be non-empty even
		// when this branch replaces the result.
		if(LogClass.Get("Player") == 0){
            // Range(0, 4) yields 0 to 3, one case per fixed player key. These keys are not checked
            // against D_InteriorHave.
            switch (UnityEngine.Random.Range(0, 4))
            {
                case 3:
                    item = "other@player@Classic_red";
                    break;
                case 2:
                    item = "other@player@Classic_blue";
                    break;
                case 1:
                    item = "other@player@Retro_blue";
                    break;
                case 0:
                    item = "other@player@Retro_red";
                    break;
            }
		}
        Debug.Log("もちものに追加2：" + item);
		D_InteriorHave(item, 1);

        // _path の作成 //
        string[] str_cut = item.Split('@');	// json用の名前をカット
        GameObject objView;
        // The second '@' part selects the view: "player" uses gPlayer, and any other category uses
        // gMusic.
        if (str_cut[1] == "player")
        {
            objView = this.gPlayer;
            objView.SetActive(true);
        }
        else
        {
            objView = this.gMusic;
            objView.SetActive(true);
        }
        Sprite obj_Icon = Resources.Load<Sprite>("interior_other/" + str_cut[1] + "_tmb/" + str_cut[2]);

		/* 見た目反映 */
		objView.GetComponent<Image>().sprite = obj_Icon;
        objView.GetComponent<Image>().SetNativeSize();

        LogClass.Set("Player");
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
