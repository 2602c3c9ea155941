/*
 * Counts scene-move points. Once the count reaches GameAdManager.InstCounter and GameAdManager
 * allows an interstitial, it resets the count and offers the ad behind a confirmation dialog; when
 * the ad ends, a reward popup opens.
 */
using System;
using UnityEngine;

public class AdSceneMoveInterstitial : MonoBehaviour
{
    private int AdShowPoint = 0;			// 広告表示ポイント
    private DateTime dtAdShow;              // ADの表示時間

    private void Awake() { }

    private void OnEnable() { }
    void Start()
    {
        // Range's int upper bound is exclusive, so the delay is 10 to 15 minutes.
        int iLast = UnityEngine.Random.Range(10, 16);
        this.dtAdShow = System.DateTime.Now.AddMinutes(iLast);
    }

    private void Update() { }

    private void OnDisable() { }
    public void AddAdPoint()
    {
        // 広告表示ポイント加算
        AdShowPoint++;

        // 表示回数を超えていなかったら
        if (this.AdShowPoint < GameAdManager.InstCounter)
        {
            return;
        }

        int iSec = (int)(dtAdShow - DateTime.Now).TotalSeconds;

        // 広告表示条件がそろっていなかったら
        if (!GameAdManager.Instance.CheckInterstitialTime())
        {
            return;
        }

        // 広告表示ポインをクリアー
        AdShowPoint = 0;

        int iLast = UnityEngine.Random.Range(10, 16);
        this.dtAdShow = System.DateTime.Now.AddMinutes(iLast);

        Action YesEvent = () =>
        {
            Play();
        };

        // 要求確認
        PopClass.PopCheck(YesEvent, L10N.Key("InAd_Text"), L10N.Key("Close"), L10N.Key("btn_OK"));
    }

    void Play()
    {
        PopSub.Open("popAdLoading");
        // The bool is ignored; the reward popup opens for any outcome.
        Action<bool> onDecision = (bool reward) =>
        {
            PopSub.Close("popAdLoading");
            Debug.Log("リワード有り");
            Reward();
        };

        // 動画表示を指示
        Ad_Manager.instance.Interstitial_Show(onDecision);
    }
    void Reward()
    {
        PopSub.Open("popInterstitialReward");
    }
}
