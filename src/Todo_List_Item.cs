/*
 * Shows one multi-level mission row: its label, up to five level dots, the current level's reward,
 * a progress meter and a claim button. Entry sets the mission key sData and calls Reload, which
 * resets the button, redraws the dots and runs ClearLevel. ClearLevel finds the first level that
 * is either not yet reached or reached but unclaimed. Requirements and rewards come from the
 * mission table under keys lvN and lvN_reward, progress comes from DB.D_LogInt, and the count of
 * claimed levels from DB.D_Todo. TapGetReward claims the level that ClearLevel left in iLevel, so
 * Reload must have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Todo_List_Item : MonoBehaviour
{
    [SerializeField] Slider slMeter;
    [SerializeField] GameObject btnGet;
    [SerializeField] GameObject iconReward;

    [SerializeField] GameObject grNextReward;

    [SerializeField] GameObject gReward1;
    [SerializeField] GameObject gReward2;
    [SerializeField] GameObject gReward3;
    [SerializeField] GameObject gReward4;
    [SerializeField] GameObject gReward5;

    [SerializeField] GameObject txtCount;
    [SerializeField] GameObject imgFill;

    [SerializeField] Text txtLabel;
    [SerializeField] Text txtReward;

    [SerializeField] UnityEngine.U2D.SpriteAtlas saRewardIcon;

    /// <summary>
    /// Dot tint for unclaimed levels; claimed levels get colorOFF at 30% opacity.
    /// </summary>
    Color colorON  = new Color(1f, 1f, 1f, 1);
    Color colorOFF = new Color(1f, 1f, 1f, 0.3f);

    // 現在レベル
    int iLevel;
    // DBデータ名
    string sData;

    //=================================
    void Awake(){}
    void OnEnable(){}
    void Start(){}
    void Update(){}
    void OnDisable(){}


    /// <summary>
	/// リストに表示するカテゴリを設定
	/// </summary>
    public void Entry(string _sData)
    {
        // 表示データ保持
        sData = _sData;

        // テキスト反映
        txtLabel.text = L10N.Key(sData);

        // 表示更新
        Reload();
    }

    /// <summary>
	/// 表示更新
	/// </summary>
    public void Reload()
    {
        // ボタン非表示
        btnGet.SetActive(false);
        // 次のお題バーゲン中表示
        grNextReward.SetActive(true);

        // ●●●●●表示更新
        DotShow();

        // 最終レベルまでループ
        this.StartCoroutine(ClearLevel());
    }

    /// <summary>
	/// お題クリア報酬取得を試みる
	/// </summary>
    public void TapGetReward()
    {
        // 報酬の種類を切り取る
        string sReward = J_Mission(sData, "lv" + iLevel + "_reward");

        // 計測
        M_Analytics.instance.SendTodoClear(sData);

        // レシピ解放報酬はログ送信
        if(sReward.StartsWith("recipe"))
        {
            // 計測
            M_Analytics.instance.SendRecipeUnlock(sReward);
        }

        // ポップに売り上げデータを引き渡す
        PopSub.oData = sReward;
        // 表示
        PopSub.Open("popRewardView");

        // レベルアップ
        D_Todo++;

        // 表示更新
        Reload();
    }

    //=================================
    // ◆◆◆◆クリアするレベルを探す
    /// <summary>
    /// 一番目のお題から順番にチェックして
    /// レベルアップ済みならスルーして
    /// 現在のレベルボタンの報酬受け取りを表示する
    /// </summary>
	IEnumerator ClearLevel()
    {
        // お題のレベル(圧制値)
        iLevel = 1;

        // 永久ループ
        while(true)
        {
            //━ボタン━━━━━━━━━━━━━

            // 表示データ(qestDB)に、ボタン(楳子)の設定(value)があるか
            string s = J_Mission(sData, "lv" + iLevel);

            // ボタン(楳子)の設定がない時
            if(s == "")
            {
                // すべての最終報酬獲得済み

                // 表示更新
                txtCount.GetComponent<Text>().text = L10N.Key("Complete");
                // An empty lvN entry means every level has been passed, so the row switches to its
                // completed look with a full meter.
                slMeter.value = 1f;
                // 選択状態表示色
                ColorUtility.TryParseHtmlString("#E9D0BD", out var colorBox);
                imgFill.GetComponent<Image>().color = colorBox;
                // テキスト色変更
                ColorUtility.TryParseHtmlString("#B6947A", out var colorLabel);
                txtLabel.color = colorLabel;

                // テキスト色変更
                ColorUtility.TryParseHtmlString("#FFF3EA", out var colorTextBox);
                txtCount.GetComponent<Text>().color = colorTextBox;
                // テキスト色変更
                ColorUtility.TryParseHtmlString("#B6947A", out var colorTextReward);
                txtReward.color = colorTextReward;

                // ボタン非表示
                btnGet.SetActive(false);

                // The completed flag is stored per mission key, and SetAsLastSibling moves the row
                // to the end of its parent's child order.
                D_Complete = true;

                // 厳選(ゲームオブジェクトの重なりで一番後ろに設定)
                transform.SetAsLastSibling();

                // スルー
                yield break;
            }


            //━報酬━━━━━━━━━━━━━

            // 表示データ(qestDB)に、報酬(Prize)があるか
            J_Mission(sData, "lv"+ iLevel +"_reward");
            // 報酬を読み取って転送
            txtReward.text = GetReward(iLevel);
            // アイコンを表示
            RewardIconName(iconReward, iLevel);

            
            //━進捗度━━━━━━━━━━━━━
            /// <summary>
            /// 現在の解析値がお題の必要値を下回っているか
            /// ＝現在レベルに到達してないか
            /// </summary>

            var dLog = D_LogInt;
            // lvN holds the required log count, and int.Parse throws if it is not an integer; the
            // first level whose requirement exceeds the log stops the search with a partial meter,
            // so a log of 12 against 30 gives 0.4.
            var dReq = int.Parse(J_Mission(sData, "lv" + iLevel));
            // 進捗度がレベルアップに足りない時
            if(dLog < dReq)
            {
                // 進捗度を転送
                float val = (float)dReq;
                // ClearLevel has no yield return, so StartCoroutine runs it to the end at once and
                // iLevel is set by the time Reload returns.
                float log = (float)dLog;
                slMeter.value = log / val;

                // 見つかったので停止
                break;
            }

            // 永久ループの無限化回避
            if(iLevel <= D_Todo)
            {
                // 進捗度が足りてない条件の実行待ち
                iLevel ++;
            }
            else
            {
                // ボタン表示
                btnGet.SetActive(true);
                // 次のお題バーゲン中非表示
                grNextReward.SetActive(false);

                // メーター満タン
                slMeter.value = 1f;
                // Here the level is met but its number is above D_Todo, so it is unclaimed; with
                // D_Todo 1, lv1 10, lv2 30 and log 35, level 1 is skipped as claimed and level 2
                // shows the claim button and 35/30.
                break;
            }
        }


        // ◆表示更新
        txtCount.GetComponent<Text>().text = D_LogInt + "/" + J_Mission(sData, "lv"+ iLevel);
    }


    // ●●●●●表示更新
    void DotShow()
    {
        // 報酬アイコン非表示リセット
        gReward1.SetActive(false);
        gReward2.SetActive(false);
        gReward3.SetActive(false);
        gReward4.SetActive(false);
        gReward5.SetActive(false);

        // お題の内容がある時
        if(J_Mission(sData, "lv" + (1)) != "")
        {
            // A dot is shown only for levels whose lvN entry is non-empty, so a mission with three
            // levels shows three dots.
            DotImage(gReward1, 1);
        }
        if(J_Mission(sData, "lv" + (2)) != "")
        {
            DotImage(gReward2, 2);
        }
        if(J_Mission(sData, "lv" + (3)) != "")
        {
            DotImage(gReward3, 3);
        }
        if(J_Mission(sData, "lv" + (4)) != "")
        {
            DotImage(gReward4, 4);
        }
        if(J_Mission(sData, "lv" + (5)) != "")
        {
            DotImage(gReward5, 5);
        }
    }

    /// ●●●●●レベルアップ報酬受取りチェック
    void DotImage(GameObject obj, int i)
    {
        // 報酬アイコン表示
        obj.SetActive(true);
        // 取得レア度に応じて透明度、色変更
        obj.GetComponent<Image>().color = (i <= D_Todo) ? colorOFF : colorON;
        // アイコン名更新
        RewardIconName(obj, i);
    }

    /// 報酬名前取得
    string GetReward(int _iLevel)
    {
        // Reward strings are split on '@'. other@hat gives the hat label, any other other value
        // gives the furniture label, and recipe, eatRank and shopRank have their own labels.
        // Anything else returns the second part as it is, so x@100 shows 100.
        string[] s = J_Mission(sData, "lv" + _iLevel + "_reward").Split('@');
        
        // 報酬の種類が家具の時
        if(s[0] == "other")
        {
            // 帽子の場合
            if(s[1] == "hat"){ return L10N.Key("RewardHat"); }
            // 家具説明
            return L10N.Key("RewardFurniture");
        }

        // 報酬の種類で分ける
        switch(s[0])
        {
			// 新レシピ解放
			case "recipe"   : return L10N.Key("NewRecipe");
			// 食べれる人
			case "eatRank"  : return L10N.Key("LabelEatRankUp");
			// 買い物に来る人
			case "shopRank" : return L10N.Key("LabelShopRankUp");
			// コイン
			default         : return s[1];
        }
    }

    /// レベルアップ報酬アイコン名取得
    void RewardIconName(GameObject _gIcon, int _iLevel)
    {
        // 表示データ(qestDB)に、報酬(Prize)があるか
        string t = J_Mission(sData, "lv" + _iLevel + "_reward");
        // @以前を検索
        t = t.Substring(0, t.IndexOf("@"));

        // 報酬名前にmini_icon_をつける
        t = "mini_icon_" + t;
        
        // アイコン表示
        _gIcon.SetActive(true);
        // アイコン転送
        _gIcon.GetComponent<Image>().sprite = saRewardIcon.GetSprite(t);
    }

    //===============================
    // ◆◆◆◆データアクセス
    string J_Mission(string _sData, string _sValue){
        // ClearLevel and DotShow treat an empty result as no such level.
        return J_InMission.instance.Key(_sData, _sValue);
    }

    // ◆◆解析値
    int D_LogInt{
        // Progress value stored in DB for this mission key.
        set{DB.D_LogInt = DB.Val(DB.D_LogInt, sData, value);}
        get{return          DB.Val(DB.D_LogInt, sData);}
    }
    // クリア済みのお題
    int D_Todo{
        // Number of claimed levels; level N counts as claimed when N is at most D_Todo.
        set{DB.D_Todo = DB.Val(DB.D_Todo, sData, value);}
        get{return      DB.Val(DB.D_Todo, sData);}
    }
    bool D_Complete{
        set{DB.D_Complete = DB.Val(DB.D_Complete, sData, value);}
        get{return          DB.Val(DB.D_Complete, sData);}
    }
}
