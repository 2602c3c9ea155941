/*
 * Plays the result screen for one lottery spin. On enable it hides every prize group and effect,
 * then starts ResultStart with the rank from PopSub.oData; StampShopButton passes that rank when
 * it opens "popLottery". ResultStart shows a ball sprite and title for the rank and waits 1.3 s.
 * It then sends the rank's localized line to the flowing text, plays the result sound, and reveals
 * the prize group, rank-dependent effects and confetti. The close button appears one second later.
 * On disable the confetti stops and the back-shop text gets its default line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class popLottery : MonoBehaviour {

    [SerializeField]private SpriteAtlas sa_ColorBall;       //DBでキーをわけてるのはプラスで金色のをかならず２種類入れたかったから

    [SerializeField]private GameObject gImgColorBall;       //ボールの画像

    [SerializeField]private Text txtTitle;
    [SerializeField]private GameObject gFX_Smoke;

    [SerializeField]private GameObject FX_Glitter;
    [SerializeField]private GameObject FX_RotateShine;

    [SerializeField]private GameObject btnClose;

    //カレントシート
    [SerializeField]private FlowText csFlowText;   //テキスト表示

    [SerializeField]private FlowText scBack;       //裏ショップのSE

    [SerializeField]private GameObject grPremium;           //アイテム表示
    [SerializeField]private GameObject grFashion;           //アイテム表示
    [SerializeField]private GameObject grMusic;             //アイテム表示
    [SerializeField]private GameObject grSmall;             //アイテム表示
    [SerializeField]private GameObject grCounter;             //アイテム表示
    [SerializeField]private GameObject grCoin;             //アイテム表示


    [SerializeField]private AudioClip acDrum;
    [SerializeField]private AudioClip acResult;

    [SerializeField] private GameObject fxSpark;


    void Awake()
    {
        
    }

    void OnEnable()
    {
        if (grCoin.activeSelf) grCoin.SetActive(false);
        if (grCounter.activeSelf) grCounter.SetActive(false);
        if (grSmall.activeSelf) grSmall.SetActive(false);
        if (grMusic.activeSelf) grMusic.SetActive(false);
        if (grFashion.activeSelf) grFashion.SetActive(false);
        if (grPremium.activeSelf) grPremium.SetActive(false);

        if (fxSpark.activeSelf) fxSpark.SetActive(false);

        // The close button stays hidden for the 2.3 s that ResultStart takes before showing it.
        btnClose.SetActive(false);
        if (gFX_Smoke.activeSelf) gFX_Smoke.SetActive(false);
        if (FX_RotateShine.activeSelf) FX_RotateShine.SetActive(false);
        if (FX_Glitter.activeSelf) FX_Glitter.SetActive(false);


        // The cast unboxes oData, so it throws if oData is null or holds anything other than an
        // int.
        Send_Result((int)PopSub.oData);  //受け渡しはPopSuvのoDataを使う

        // ResultStart has already run up to its first wait, so this clears the text after the
        // reset and before the rank line arrives 1.3 s later.
        csFlowText.Send("");
    }

    // Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {

    }

    void OnDisable()
    {
        // GameObject.Find returns only active objects, so "FX/Confetti" must be active when the
        // popup closes or GetComponent fails on null.
        GameObject.Find("FX/Confetti").GetComponent<FX_Confetti>().Play(false);

        scBack.Send(L10N.Key("Shop_Stamp_Buy_0"));
    }

    //--------------------------------------

    public void Send_Result(int _iRank) //ランクを受け取る
    {
        StartCoroutine(ResultStart(_iRank));
    }

    IEnumerator ResultStart(int _iRank)
    {

        csFlowText.Reset();

        if (acDrum != null)
        { SE.Play(acDrum); } //SE.ストックしてあるAudioClipを再生.

        //検索してる所
        gImgColorBall.SetActive(true);     //ボールだし
        // Ranks outside 1 to 6 get no title, text or prize group, though the sprite name is still
        // built from the number.
        BallSprite(_iRank);
        TitleText(_iRank);
        yield return new WaitForSeconds(1.3f);

        //音楽会の音楽フレーズに合わせた文字フロー
        switch (_iRank)
        {
            case 6:
                csFlowText.Send(L10N.Key("Shop_Stamp_Get_6"));
                break;
            case 5:
                csFlowText.Send(L10N.Key("Shop_Stamp_Get_5"));
                break;
            case 4:
                csFlowText.Send(L10N.Key("Shop_Stamp_Get_4"));
                break;
            case 3:
                csFlowText.Send(L10N.Key("Shop_Stamp_Get_3"));
                break;
            case 2:
                csFlowText.Send(L10N.Key("Shop_Stamp_Get_2"));
                break;
            case 1:
                csFlowText.Send(L10N.Key("Shop_Stamp_Get_1"));
                break;
        }



        //フラワー表示
        if (acResult != null) { SE.Play(acResult); } //SE.ストックしてあるAudioClipを再生.
        gFX_Smoke.SetActive(true);

        gImgColorBall.SetActive(false); //白黒ボール
        fxSpark.SetActive(true);        //位置注意

        ViewGiftObject(_iRank);

        //ループもの決まったレア度の時着火
        //レア度によって演出変えられる
        if (_iRank < 2) FX_RotateShine.SetActive(true);
        if (_iRank < 4) FX_Glitter.SetActive(true);
       
        gImgColorBall.SetActive(false); //白黒ボール



        GameObject.Find("FX/Confetti").GetComponent<FX_Confetti>().Play(true);

        yield return new WaitForSeconds(1f);
        btnClose.SetActive(true);
    }

    void BallSprite(int _iRank)
    {
        // Sprite names are "big_ball_" plus the rank.
        Sprite spriteBall = sa_ColorBall.GetSprite("big_ball_" + _iRank);
        gImgColorBall.GetComponent<Image>().sprite = spriteBall;
    }


    void TitleText(int _iRank) //タイトルテキスト
    {
        string sTitle = "";
        switch (_iRank)
        {
            case 6:
                sTitle = L10N.Key("6st");
                break;
            case 5:
                sTitle = L10N.Key("5st");
                break;
            case 4:
                sTitle = L10N.Key("4st");
                break;
            case 3:
                sTitle = L10N.Key("3st");
                break;
            case 2:
                sTitle = L10N.Key("2st");
                break;
            case 1:
                sTitle = L10N.Key("1st");
                break;
        }

        txtTitle.text = sTitle;
    }

    /// <summary>
    /// Rank 6 shows the coin group. Ranks 5 down to 1 show counter, small, fashion, music and
    /// premium, matching the prize categories StampShopButton checks before keeping each rank.
    /// </summary>
    void ViewGiftObject(int _iRank)
    {
        switch (_iRank)
        {
            case 6:
                grCoin.SetActive(true);
                break;
            case 5:
                grCounter.SetActive(true);
                break;
            case 4:
                grSmall.SetActive(true);
                break;
            case 3:
                grFashion.SetActive(true);
                break;
            case 2:
                grMusic.SetActive(true);
                break;
            case 1:
                grPremium.SetActive(true);
                break;
        }
    }
}
