/*
 * Runs a rewarded-video button with a five-minute cooldown whose end time is kept through DB.
 * After each video, rewarded or not, the end time moves five minutes ahead. CountDownTimer then
 * dims and disables the button and shows the time left once a second until the cooldown ends.
 * OnEnable resumes a cooldown that is still running from the stored time. A rewarded video opens
 * the stamp popup and stores Reward in CD.C_Action, which shows the discount balloon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AdMegaphoneButton : MonoBehaviour
{
    [SerializeField] GameObject gTxtCount;
    [SerializeField] GameObject gBtnAd;
    [SerializeField] GameObject gBalloon;

    void Awake()
    {
    }

    void OnEnable()
    {
        // When the cooldown is over, or less than a second is left, the button is shown whole and
        // usable at once, without starting the timer.
        if ((int)(D_AdTime - System.DateTime.Now).TotalSeconds < 1)
        {
            GetComponent<Image>().color = new Color(1.0f,1.0f,1.0f,1.0f);
            gBtnAd.GetComponent<Button>().interactable = true;
            DB.D_CustomerSpeedUp = false;
            gTxtCount.GetComponent<Text>().text = L10N.Key("Ad_Outsaide_Call");
        }
        else
        {
            StartCoroutine(CountDownTimer(D_AdTime));
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDisable()
    {
    }

    // 広告に浪漫飛行
    public void TapAdMessage()
    {
        PopClass.PopCheck(Play, L10N.Key("Ad_Megaphone"), L10N.Key("Close"), L10N.Key("ViewVideo"));
    }

    void Play()
    {
        // リワードコールバック
        System.Action<bool> c = (reward) =>
        {
            // ロード画面閉じる
            PopSub.Close("popAdLoading");

            // The cooldown is set before the reward check, so a failed video also locks the button
            // for five minutes.
            D_AdTime = System.DateTime.Now.AddMinutes(5);
            StartCoroutine(CountDownTimer(D_AdTime));

            // 広告エラー時
            if (!reward) { return; }
            Debug.Log("リワード有り");

            // 報酬画面
            PopSub.Open("popAdStamp",1);
            // リワードアニメーション未完了時用CD消去
            CD.C_Action = Reward;
        };

        // ロード画面表示
        PopSub.Open("popAdLoading");

        // 広告
        Ad_Manager.instance.Video_Show(c);
        
        // アナリティクス
        M_Analytics.instance.SendAdVideo("Megaphone");
    }

    void Reward()
    {
        CD.C_Action = null;
        // メガホン割引登場
        gBalloon.SetActive(true);
    }

    // --------------------------------------------------------

    System.DateTime D_AdTime
    {
        get { return DB.Val(DB.D_AdTime, "AdMegaphone"); }
        set { DB.D_AdTime = DB.Val(DB.D_AdTime, "AdMegaphone", value); }
    }

    // カウントダウン機能
    IEnumerator CountDownTimer(System.DateTime _Time)
    {
        Text txtCount = gTxtCount.GetComponent<Text>();
        gBtnAd.GetComponent<Button>().interactable = false;
        GetComponent<Image>().color = new Color(1.0f,1.0f,1.0f,0.5f);

        while (true)
        {
            // The seconds are cut toward zero, so an end time 0.6 seconds ahead counts as 0 and
            // ends the loop.
            int iTotal = (int)(_Time - System.DateTime.Now).TotalSeconds;

            if (iTotal < 1) { break; }

            // Minutes and seconds. Example: 125 seconds shows "2:05".
            int iTotalM = iTotal / 60;
            int iTotalS = iTotal % 60;

            txtCount.text = string.Format("{0}:{1}", iTotalM, iTotalS.ToString("00"));

            yield return new WaitForSeconds(1);
        }

        // This puts back the same state OnEnable sets when no cooldown is left.
        GetComponent<Image>().color = new Color(1.0f,1.0f,1.0f,1.0f);
        DB.D_CustomerSpeedUp = false;
        gBtnAd.GetComponent<Button>().interactable = true;
        txtCount.text = L10N.Key("Ad_Outsaide_Call");
    }
}
