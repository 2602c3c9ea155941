/*
 * Plays the daily-reward result popup. Each enable grants three gold tickets, hides every element,
 * waits half a second, then shows the effects, plays the sound and displays the ticket text and
 * count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class popTodoDailyResult : MonoBehaviour
{
    [SerializeField] AudioClip acGet;

    [SerializeField] GameObject imgThumbnail;
    [SerializeField] GameObject FX_Shine;
    [SerializeField] GameObject gr_Glitter;
    [SerializeField] GameObject fxSpark;
    [SerializeField] GameObject fx_Smoke;

    [SerializeField] GameObject txtDescription;
    [SerializeField] GameObject txtRewardCount;

    int D_GoldTicket { set{DB.D_GoldTicket = value;} get{return DB.D_GoldTicket;} }
    
    void Awake(){}
    /// <summary>
    /// Starting the coroutine here replays the whole sequence each time the popup is shown.
    /// </summary>
    void OnEnable(){ StartCoroutine(Reload()); }
    void Start(){}
    void Update(){}
    void OnDisable(){}

    public IEnumerator Reload()
    {
        // Tickets are added before the animation, so closing the popup early still keeps them.
        D_GoldTicket += 3;
        
        DescriptionShow("");
        RewardCountShow("");
        ThumbnailShow(false);
        ShineShow(false);
        GlitterShow(false);
        SparkShow(false);
        SmokeShow(false);

        DescriptionShow("");

        // The hidden state lasts 0.5 seconds of scaled game time before the reveal.
        yield return new WaitForSeconds(0.5f);

        SmokeShow(true);

        SE.Play(acGet);

        ShineShow(true);
        GlitterShow(true);
        SparkShow(true);
        ThumbnailShow(true);
        DescriptionShow(L10N.Key("GetGoldTicket"));
        ThumbnailShow(true);
        // The x3 label matches the three tickets added at the start.
        RewardCountShow("x3");
    }

    /// 説明用テキストの反映
    void DescriptionShow(string word)
    {
        // An empty string hides the text object rather than showing blank text; RewardCountShow
        // follows the same rule.
        if(word == "")
        {
            txtDescription.SetActive(false);
            return;
        }
        txtDescription.SetActive(true);
        txtDescription.GetComponent<Text>().text = word;
    }

     /// 通行証枚数の反映
    void RewardCountShow(string word)
    {
        if(word == "")
        {
            txtRewardCount.SetActive(false);
            return;
        }
        txtRewardCount.SetActive(true);
        txtRewardCount.GetComponent<Text>().text = word;
    }

    /// サムネイルの設定
    void ThumbnailShow(bool show)
    {
        imgThumbnail.SetActive(show);
    }

    void ShineShow(bool show)
    {
        FX_Shine.SetActive(show);
    }

    void GlitterShow(bool show)
    {
        gr_Glitter.SetActive(show);
    }

    void SparkShow(bool show)
    {
        fxSpark.SetActive(show);
    }

    void SmokeShow(bool show)
    {
        fx_Smoke.SetActive(show);
    }
}
