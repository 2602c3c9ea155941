/*
 * Drives a rewarded-video button: a click asks for confirmation and shows the ad, then a
 * three-minute cooldown kept through D_AdTime locks the button with an m:ss countdown. Start and
 * OnEnable resume a cooldown already recorded, so the lock carries over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AdSabMenuVideoShow : MonoBehaviour
{
    [SerializeField] private GameObject ggTxtCount;
    [SerializeField] private GameObject gBtnAd;

    private Text txtCount;
    private Button btnAd;
    private void Awake()
    {
        // The Button on this object is optional, but ggTxtCount and gBtnAd must be assigned
        // because they are dereferenced at once.
        if (GetComponent<Button>() != null)
        {
            GetComponent<Button>().onClick.AddListener(Click);
        }
        txtCount = ggTxtCount.GetComponent<Text>();
        btnAd = gBtnAd.GetComponent<Button>();
    }

    private void OnEnable()
    {
        // A cooldown cut off by a disable still has its button locked: the countdown takes up again.
        if (!btnAd.interactable) StartCoroutine(CountDownTimer(D_AdTime));
    }
    void Start()
    {
        DateTime dtAdShow = D_AdTime;
        // The cast truncates, so 0.9 seconds left gives 0 and counts as expired.
        int iRemainSec = (int)(dtAdShow - DateTime.Now).TotalSeconds;

        if (iRemainSec < 1)
        {
            return;
        }
        StartCoroutine(CountDownTimer(dtAdShow));
    }

    private void Update() { }

    private void OnDisable()
    {
    }
    public void Click()
    {
        Action YesEvent = () =>
        {
            Play();
        };
        PopClass.PopCheck(YesEvent, L10N.Key("Ad_Stamp"), L10N.Key("Close"), L10N.Key("ViewVideo"));
    }
    void Play()
    {
        PopSub.Open("popAdLoading");
        Action<bool> onDecision = (bool reward) =>
        {
            PopSub.Close("popAdLoading");
            // The cooldown is set whether or not a reward was granted.
            this.D_AdTime = DateTime.Now.AddMinutes(3);
            StartCoroutine(CountDownTimer(this.D_AdTime));
            if (reward == false) { return; }
            Debug.Log("リワード有り");
            PopSub.Open("popAdStamp", 3);
        };

        // 動画表示を指示
        Ad_Manager.instance.Video_Show(onDecision);
        M_Analytics.instance.SendAdVideo("Stamp");
    }
    /// <summary>
    /// Locks the button and dims it to alpha 0.5, then shows the time left once a second (for
    /// example, 125 seconds shows 2:05). When under a second remains, it restores alpha,
    /// interactability, the play animation and the idle label.
    /// </summary>
    IEnumerator CountDownTimer(DateTime dtTime)
    {
        btnAd.interactable = false;
        GetComponent<Animator>().Play("stop", 0, 0);
        this.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);

        for (; ; )
        {
            int iRemainSec = (int)(dtTime - DateTime.Now).TotalSeconds;
            if (iRemainSec < 1)
            {
                break;
            }
            int iMin = iRemainSec / 60;
            int iSec = iRemainSec % 60;

            txtCount.text = string.Format("{0}:{1}", iMin, iSec.ToString("00"));

            yield return new WaitForSeconds(1);
        }

        this.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        btnAd.interactable = true;
        GetComponent<Animator>().Play("play", 0, 0);
        txtCount.text = L10N.Key("Ad_StampVideo");
    }
    /// <summary>
    /// Reads and writes the cooldown end time under the SabMenu key through DB.
    /// </summary>
    private DateTime D_AdTime
    {
        get { return DB.Val(DB.D_AdTime, "SabMenu"); }
        set { DB.D_AdTime = DB.Val(DB.D_AdTime, "SabMenu", value); }
    }
}
