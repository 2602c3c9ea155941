using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TodoDailyListItem_AD : MonoBehaviour
{
    string parentName = "";

    GameObject gText;
    Text txtCount;

	[SerializeField] TodoDailyList todoDailyList;
    void Awake()
    {
        var button = GetComponent<Button>();
        // ボタンにボタンが付いている時、クリックでイベント追加
        button?.onClick.AddListener(Click);

        gText = transform.Find("Text").gameObject;
        txtCount = gText.GetComponent<Text>();

        // リフレッシュするボタンの観測と保存
        parentName = transform.parent.name;
	}
    /// <summary>
    /// Runs after Awake, so parentName is already set when D_AdTime is read.
    /// </summary>
    void OnEnable()
    {
        // 現在の時刻(時刻を格納して経過時刻を算出するやつ)
        DateTime dt = D_AdTime;

        // (解放時刻をえた数値 - 今日の数値)小数点以下を切り捨て
        var diff = (int)(dt - DateTime.Now).TotalSeconds;
        // 動画見れる時
        if(diff < 1)
        {
            // The int cast truncates toward zero, so 0.7 seconds left gives 0 and the button is
            // enabled at once.
            ButtonAD(true);
            return;
        }

        // 画面表示カウントダウン
        StartCoroutine(CountDownTimer(D_AdTime));
    }

	void Start(){}
	void Update(){}
	void OnDisable(){}

    public void Click()
    {
        // アクションを登録
        Action action = Play;

        //カバーポップ × 登録アクション × ボタンキーメモ
        M_Cover.instance.PopCheck(action, L10N.Key("ChallengeChange"), L10N.Key("Close"), L10N.Key("ViewVideo"));
    }

    void Play()
    {
        // ローディング表示
        PopSub.Open("popAdLoading");

        // 広告閲覧動画の成否判定してコールバック
        Action<bool> ad = (reward) =>
        {
            // ローディングを非表示
            PopSub.Close("popAdLoading");

            // 動画閲覧途中の時
            if(!reward){return;}

            Debug.Log("リワード有り");

            // スタンプ
            PopSub.Open("popAdStamp", 1);

            // 移動先登録
            CD.C_Action = Reward;
        };
        // The loading popup opened above is closed inside the callback whether or not the reward
        // was earned.
        Ad_Manager.instance.Video_Show(ad);
        M_Analytics.instance.SendAdVideo("TodoEasyAdRefresh");
    }

    void Reward()
    {
        // Cleared first so CD.C_Action no longer holds this method.
        CD.C_Action = null;

        string sName = transform.parent.name;
        todoDailyList.ListItemRefresh(sName);

	    // 保存
	    D_AdTime = DateTime.Now.AddMinutes(5);

	    // タイマースタート(カウントダウン)
	    StartCoroutine(CountDownTimer(D_AdTime));
    }


    // 動画使用時のボタン無効化カウントダウン
    IEnumerator CountDownTimer(DateTime _Time)
    {
        // ボタンのアクションを切る
        ButtonAD(false);

        // "変数が0になるまで、カウントダウンしてテキスト表示
        while (true)
        {
            // (解放時刻をえた値 - 今日の値)小数点以下を切り捨て
            var diff = (int)(_Time - DateTime.Now).TotalSeconds;

            // 残り0秒になったらループを抜ける
            if(diff < 1){break;}
            // 残り時間を：秒数に"00"でコンマつける
            int iMin = diff/60;
            // For example 125 seconds left shows 2:05.
            int iSec = diff%60;

            txtCount.text = string.Format("{0}:{1}", iMin, iSec.ToString("00"));
            // The label updates about once per second, and the loop ends once less than one whole
            // second remains.
            yield return new WaitForSeconds(1.0f);

        }

        // ボタンのアクション復活
        ButtonAD(true);
    }

    // 動画打診ボタン有効、無効
    void ButtonAD(bool show)
    {
        GetComponent<Button>().interactable = show;
        var color = (show) ? new Color(1f, 1f, 1f, 1) : new Color(1f, 1f, 1f, 0.5f);
        GetComponent<Image>().color = color;

        if(show)
            txtCount.text = "AD";
    }

    DateTime D_AdTime{
        set{DB.D_AdTime = DB.Val(DB.D_AdTime, parentName, value);}
        get{return DB.Val(DB.D_AdTime, parentName);}
    }
}
