/*
 * Runs an ad button that plays a rewarded video and then locks itself for five minutes, showing a
 * countdown on the button label. The unlock time is kept in D_AdTime, so reopening the panel
 * resumes the countdown instead of restarting it. OnEnable and the video callback both start
 * CountDownTimer, which clears ButtonActive while it runs and restores it and the label when time
 * is up. A granted reward assigns Reward to CD.C_Action, and Reward calls StartFever on a
 * popNotesDancers component on the same GameObject.
 */
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class AdNotesDancers : MonoBehaviour
{
    [SerializeField] private GameObject gTxtCount;
    bool ButtonActive = true;
    DateTime D_AdTime { get { return DB.Val(DB.D_AdTime, "NotesDancers"); } set { DB.D_AdTime = DB.Val(DB.D_AdTime, "NotesDancers", value); } }

    void Awake()
    {
    }

    private void OnEnable()
    {
        // The cast to int truncates, so less than one second remaining counts as expired, which
        // matches the exit test in CountDownTimer.
        if ((int)(D_AdTime - DateTime.Now).TotalSeconds < 1)
        {
            ButtonActive = true;
            gTxtCount.GetComponent<Text>().text = L10N.Key("Btn_Notes_Ad");
            return;
        }
        StartCoroutine(CountDownTimer(D_AdTime));
    }

    void Start()
    {
    }

    void Update()
    {
    }

    private void OnDisable()
    {
    }

    public void ClickAd()
    {
        if (ButtonActive)
            Play();
        else
            PopClass.PopCheck(L10N.Key("Ad_Watch_Wait"), L10N.Key("Close"));
    }

    void Play()
    {
        // The cooldown is set before the reward check, so a video that returns false still locks
        // the button for five minutes.
        Action<bool> ActionCallback = delegate (bool reward)
        {
            PopSub.Close("popAdLoading");
            D_AdTime = DateTime.Now.AddMinutes(5);
            StartCoroutine(CountDownTimer(D_AdTime));

            if (!reward)
                return;

            Debug.Log("リワード有り");
            PopSub.Open("popAdStamp", 1);

            CD.C_Action = Reward;
        };
        PopSub.Open("popAdLoading");
        Ad_Manager.instance.Video_Show(ActionCallback);
        M_Analytics.instance.SendAdVideo("Dancer");
    }

    void Reward()
    {
        CD.C_Action = null;
        GetComponent<popNotesDancers>().StartFever();
    }

    IEnumerator CountDownTimer(DateTime _Time)
    {
        Text txtCount = gTxtCount.GetComponent<Text>();
        ButtonActive = false;
        while (true)
        {
            // Example: 125 seconds left gives m = 2 and s = 5, which displays as "2:05".
            int i = (int)(_Time - DateTime.Now).TotalSeconds;
            if (i < 1)
                break;
            int m = i / 60;
            int s = i % 60;
            txtCount.text = String.Format("{0}:{1}", m, s.ToString("00"));
            yield return new WaitForSeconds(1);
        }
        ButtonActive = true;
        txtCount.text = L10N.Key("Btn_Notes_Ad");
    }
}
