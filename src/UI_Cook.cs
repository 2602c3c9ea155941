/*
 * Runs the dough-kneading minigame panel. Enabling it slows every Customer-tagged mover, slides
 * the cooking meter in, resets the tap counters and, after a three-second intro, turns on the
 * knead button. Each tap runs TapDoughAction, which grades where UI_CookingMeter stopped and
 * updates the dough table and the character art. The round ends after two Miss ratings, three
 * Perfect ratings or three ratings in total. The resulting quality drives the title and result
 * buttons, and the selected recipe is stored as the oven dough. Follow-up buttons send the dough
 * to the oven, upgrade it with the m_miracle item, or discard it. Closing tweens the panel out and
 * disables it, which restores customer speed.
 */
using System.Collections;
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.UIElements;


public class UI_Cook : MonoBehaviour
{

    //*******************************************************************
	//スクリプトの取得
    //*******************************************************************
    [SerializeField] UI_Manager scUI_Manager;

	//*******************************************************************
	//最上部のオブジェクト
	//*******************************************************************
    [SerializeField] GameObject gr_CookingMeter;
	/// <summary>
	/// Background panel whose anchored X is tweened between -40 and 0 by CreateMode and
	/// StartCreate.
	/// </summary>
	[SerializeField] GameObject ui_CreateBack;
	/// <summary>
	/// Must carry a UI_Com component, because CreateMode switches its camera mode on every show and
	/// hide.
	/// </summary>
	[SerializeField] GameObject SafeArea_Com;

	//*******************************************************************
	//捏ね回数のカウンタ
	//*******************************************************************
    int iCount;
    /// <summary>
    /// Ratings are counted from the second tap onward, while iCount counts every tap including the
    /// first, which only starts the meter. A rating sum of 3 ends the round, and so do two Misses
    /// or three Perfects.
    /// </summary>
    int iPerfect;
    int iGood;
    int iMiss;

	//*******************************************************************
	//初回タップの説明
	//*******************************************************************
	[SerializeField] GameObject gTapText;

	//*******************************************************************
	//捏ねるボタン
	//*******************************************************************
	[SerializeField] GameObject gBtnTapDough;
    
    //*******************************************************************
    //生地の状態
    //*******************************************************************
    [SerializeField] Character_Cooking scCCooking;

    //*******************************************************************
    //ボタンの状態
    //*******************************************************************
    [SerializeField] UI_CookingResultButton scUI_ResultButton;

    //*******************************************************************
    //状態のタイトル表示
    //*******************************************************************
    [SerializeField] UI_CookingResultTitle scUI_ResultTitle;

    //*******************************************************************
    //クッキングゲージ
    //*******************************************************************
    [SerializeField] UI_CookingMeter scUI_CookingMeter;

    //*******************************************************************
    //レシピ生成
    //*******************************************************************
    [SerializeField] Wd_TableDough scTableDough;

	//*******************************************************************
	//完成品の演出
	//*******************************************************************
	[SerializeField] GameObject gFX_Shine;//光の演出
	/// <summary>
	/// OnDisable switches both effects off, so they are not still visible when the panel opens
	/// again.
	/// </summary>
	[SerializeField] GameObject gFX_Smoke;//成功の演出

    //*******************************************************************
    //初回タップ時の SE
    //*******************************************************************
    [SerializeField] AudioClip acStart;
    /// <summary>
    /// Played when an upgrade is applied, and only if a clip is assigned.
    /// </summary>
    [SerializeField] AudioClip acPowder;

    //*******************************************************************
    //使用するアイテムの名称
    //*******************************************************************
    string sItemName;

    //*******************************************************************
    //初期表示
    //*******************************************************************
    void Awake() {

    }

    //*******************************************************************
    //有効化（初回フレーム前）
    //*******************************************************************
    void OnEnable() {
        // Slowing customers here and restoring them in OnDisable ties the slow motion to the
        // panel's active lifetime. Only Customer objects that exist at this moment are affected.
        CustomerSlowMotion(true);//客をスローモーションにする
        Show(true);
        // Runs after Show(true) has started the slide-in. It resets the counters and keeps the
        // knead button off until the intro wait ends.
        StartCoroutine(StartCreate());
    }

    //*******************************************************************
    //更新（初回フレーム後）
    //*******************************************************************
    void Start() {
    }

    //*******************************************************************
    //毎フレーム実行
    //*******************************************************************
    void Update() {
    }

    //*******************************************************************
    //無効化（最後のフレーム後）
    //*******************************************************************
    void OnDisable() {
        // Also runs when CreateMode(false) deactivates the object after its slide-out, so customer
        // speed and effects are reset on that close path.
        CustomerSlowMotion(false);//スローモーションを戻す
        if (gFX_Shine.activeSelf) gFX_Shine.SetActive(false);
        if (gFX_Smoke.activeSelf) gFX_Smoke.SetActive(false);
    }

    //*******************************************************************
    //閉じる
    //*******************************************************************
    public void Close() {
        Show(false);
    }

    //*******************************************************************
    //表示非表示
    //*******************************************************************
    public void Show(bool b) {
        CreateMode(b);
    }

    //*******************************************************************
    //調理前の演出
    //*******************************************************************
    IEnumerator StartCreate() {
        //タップ無効
        gBtnTapDough.SetActive(false);

        //背景を左から右に移動
        ui_CreateBack.GetComponent<RectTransform>().DOAnchorPosX(-40f, 0.2f);

        //パラメータを初期化
        iCount = 0;
        // Together with iCount = 0 above, this makes the next TapDoughAction take its first-tap
        // branch.
        iPerfect = 0;
        iGood = 0;
        iMiss = 0;

        //生地の状態を初期化
        scTableDough.Send_Dough(9);

        //お客さんの状態
        scCCooking.Send_Character(9);

        //演出の待ち時間
        yield return new WaitForSeconds(3f);

        //初回タップ表示を起動
        gTapText.SetActive(true);

        //タップ有効
        gBtnTapDough.SetActive(true);
    }

    //*******************************************************************
    //タップ処理
    //*******************************************************************
    public void TapDough() {
        // Each tap starts a separate coroutine. Repeated taps are held off only because
        // TapDoughAction turns gBtnTapDough off before its waits.
        StartCoroutine(TapDoughAction());
    }

	//*******************************************************************
	//パン焼き釜のボタン
	//*******************************************************************
	public void Tap_Oven() {
		PopMain.Open("popMakeResult");
		// Show(false) slides the panel out and deactivates it once the tween completes, which
		// triggers OnDisable.
		Show(false);
	}

	//*******************************************************************
	//パン焼き液のボタン
	//*******************************************************************
	public void Tap_Powder() {
        // D_Inventory reads the count stored under sItemName, so the key must be set before the
        // stock check.
        sItemName = "m_miracle";
        if(D_Inventory > 0) {//保有量が存在する場合
            // With stock, PowderGoodBread is handed to the confirmation dialog. Without stock,
            // only a notice with a close label is shown and nothing changes.
            PopClass.PopCheck(PowderGoodBread,
                                                    L10N.Key("QuestionPowder"),
                                                    L10N.Key("Cancel"),
                                                    L10N.Key("Use"));
        } else {
            PopClass.PopCheck(L10N.Key("NotStockPowder"), L10N.Key("Close"));
        }
	}

	//*******************************************************************
	//高品質化する処理
	//*******************************************************************
	public void PowderGoodBread() {

        Debug.Log("削除処理");
        // Both the item consumption and the quality upgrade happen in GoodBread.
        GoodBread();

    }

    //*******************************************************************
    //高品質化する処理
    //*******************************************************************
    public void AdGoodBread() {

        Debug.Log("削除処理");
        // Applies the same upgrade as GoodBread but leaves the item count unchanged. Appending
        // "@good" to the selected recipe and then copying it into DB.D_OvenDough keeps the oven's
        // dough in step with the upgraded recipe.
        CD.C_SelectRecipe += "@good";//レシピ
        DB.D_OvenDough = CD.C_SelectRecipe;
        gFX_Smoke.SetActive(true);
        gFX_Shine.SetActive(true);
        scTableDough.DoughHide();
        scTableDough.Send_ResultDough("Perfect");//生地
        scCCooking.Send_Character(12);//お客さん
        if (acPowder) SE.Play(acPowder);
        scUI_ResultButton.SendPerfectButton();

    }

    //*******************************************************************
    //高品質化する処理
    //*******************************************************************
    void GoodBread() {

        Debug.Log("削除処理");
        sItemName = "m_miracle";
        // The decrement goes through the D_Inventory getter and setter, writing count minus one
        // back into DB.D_Inventory for m_miracle. Tap_Powder only offers this when the count is
        // above zero.
        D_Inventory--;

        CD.C_SelectRecipe += "@good";//レシピ
        // The oven dough is reassigned after the suffix is added, so it carries the upgraded
        // recipe.
        DB.D_OvenDough = CD.C_SelectRecipe;
        gFX_Smoke.SetActive(true);
        gFX_Shine.SetActive(true);
        scTableDough.DoughHide();
        scTableDough.Send_ResultDough("Perfect");//生地
        scCCooking.Send_Character(12);//お客さん
        if (acPowder) SE.Play(acPowder);
        scUI_ResultButton.SendPerfectButton();

    }

    //*******************************************************************
    //廃棄処理
    //*******************************************************************
    public void Tap_Trash() {
            // Clearing the oven dough discards the result. The UI manager then switches to Make
            // mode, and the music changes from the cooking track to DB.D_BGM.
            DB.D_OvenDough = "";
            scUI_Manager.SwitchUiMode("Make");
            BGM.Change(DB.D_BGM);
    }

    //*******************************************************************
    //表裏切り替え演出
    //*******************************************************************
    void CreateMode(bool b) {

        Debug.Log("クッキングモード ：" + b);

        // The cooking track is requested for both showing and hiding, so Tap_Trash sets the music
        // separately.
        BGM.Change("BakeBread");//BGM変更

        SafeArea_Com.GetComponent<UI_Com>().CameraMode(b);//カメラ変更

        //クッキングメータを表示切替
        if (b) {
            // The meter is activated before its tween so the slide is visible: Y snaps to -300
            // (duration 0), then rises to -90 over 0.2 s. The background joins that second step
            // and moves to X 0 over the same 0.2 s.
            gr_CookingMeter.SetActive(true);
            DOTween.Sequence()
                .Append(gr_CookingMeter.GetComponent<RectTransform>().DOAnchorPosY(-300f, 0f))
                .Append(gr_CookingMeter.GetComponent<RectTransform>().DOAnchorPosY(-90f, 0.2f))
                .Join(ui_CreateBack.GetComponent<RectTransform>().DOAnchorPosX(0f, 0.2f));
        } else {
            // Hiding reverses both slides and deactivates the whole panel only after the 0.2 s
            // sequence completes, which then fires OnDisable.
            DOTween.Sequence()
                .Append(gr_CookingMeter.GetComponent<RectTransform>().DOAnchorPosY(-300f, 0.2f))
                .Join(ui_CreateBack.GetComponent<RectTransform>().DOAnchorPosX(-40f, 0.2f))
                .OnComplete(() => { gameObject.SetActive(false); });
        }

    }

    //*******************************************************************
    //演出
    //*******************************************************************
    IEnumerator TapDoughAction() {

        // iCount 0 is the first tap, which only starts the meter, and ratings are read from the
        // second tap on. Trace: if taps 2 to 4 rate Perfect, Good, Good, the sum reaches 3 after
        // tap 4 and the round ends as Good.
        if (iCount > 0) {

            // A rank string other than these three cases changes no counter, so the round simply
            // continues.
            switch (scUI_CookingMeter.GetRank()) {//ゲージを止めた位置の評価を受け取る
                case "Perfect":
                    iPerfect++;
                    break;
                case "Good":
                    iGood++;
                    break;
                case "Miss":
                    iMiss++;
                    break;
            }

            // Two Misses can end the round after only two ratings, on the third tap. Three
            // Perfects also make the sum 3, so the Perfect check only decides the branch below,
            // not whether the round ends.
            if (iMiss == 2 || iPerfect == 3 || (iPerfect + iGood + iMiss == 3)) {//終了時

                //捏ねられなくする
                gBtnTapDough.SetActive(false);

                // Left empty only if no branch below matches, which the end condition above rules
                // out.
                string _sQuality = "";

                //クッキングメーターを止める
                scUI_CookingMeter.MeterPause();

                //煙を出す
                gFX_Smoke.SetActive(true);

                //終了理由
                if (iMiss == 2) {
                    //NGを２回タップした時
                    _sQuality = "Miss";
                    // Checked first, so Miss, Good, Miss ends as Miss even though the sum has also
                    // reached 3.
                    scCCooking.Send_Character(10);//失敗した時の絵柄

                } else if (iPerfect == 3) {
                    //完璧を 3 回タップした時
                    _sQuality = "Perfect";
                    scCCooking.Send_Character(12);//成功した時の絵柄
                    // Only a three-Perfect round appends "@good" here, before the recipe is copied
                    // into DB.D_OvenDough below.
                    CD.C_SelectRecipe += "@good";//レシピ
                                                 //キラキラを出す
                    gFX_Shine.SetActive(true);

                } else if ((iPerfect + iGood + iMiss) == 3) {
                    //それ以外(OK、Miss の時）
                    _sQuality = "Good";
                    scCCooking.Send_Character(11);//完成した時の絵柄
                }

                //生地を表示させる
                scTableDough.Send_ResultDough(_sQuality);

                //窯にレシピを持たせて置く
                DB.D_OvenDough = CD.C_SelectRecipe;

                //演出の待ち時間
                yield return new WaitForSeconds(0.5f);

                //タイトル表示
                scUI_ResultTitle.Send_TitleShow(_sQuality);

                //演出の待ち時間
                yield return new WaitForSeconds(2f);

                //クッキングメータを非表示
                gr_CookingMeter.GetComponent<RectTransform>().DOAnchorPosY(-300f, 0.5f);

                //ボタンを表示
                scUI_ResultButton.Send_ButtonShow(_sQuality);

                //煙を消す
                gFX_Smoke.SetActive(false);


            } else {//継続時

                // The button stays off for the 1 s animation. iCount is still the pre-increment
                // value, so Send_Dough, Send_Character and SetMeter receive 1 on the second tap
                // and 2 on the third.
                Debug.Log("以降 ：");

                //テキストを消す
                if (gTapText.activeSelf)
                    gTapText.SetActive(false);

                //捏ねられなくする
                gBtnTapDough.SetActive(false);

                //クッキングメーターを止める
                scUI_CookingMeter.MeterPause();

                //生地をのしのす
                scTableDough.Send_Dough(iCount);

                //プレイヤーの演出
                scCCooking.Send_Character(iCount);

                //演出の待ち時間
                yield return new WaitForSeconds(1f);
                
                //捏ねれるように戻す
                gBtnTapDough.SetActive(true);

                //クッキングメータが止めた時の初期値にする
                scUI_CookingMeter.SetMeter(iCount);

            }

        } else {//初回時

            // No rating is taken on the first tap. The meter starts, and the button is turned back
            // on at once with no wait.
            Debug.Log("初回 ：");

            //初回タップ説明ウィンドウを閉じる
            gTapText.SetActive(false);

            //クッキングメータを動かす
            scUI_CookingMeter.StartSetMeter();

            //生地をのしのす
            scTableDough.Send_Dough(iCount);

            //プレイヤーの演出
            scCCooking.Send_Character(iCount);

            //音を再生
            SE.Play(acStart);

            //捏ねれるように戻す
            gBtnTapDough.SetActive(true);

            //クッキングメータが止めた時の初期値にする
            scUI_CookingMeter.SetMeter(iCount);

        }

        // Incremented only after the branch's waits finish. The knead button is off during those
        // waits, so no second tap coroutine reads the count before it changes.
        iCount++;

    }

    //*******************************************************************
    //客をスロウモーションにする
    //*******************************************************************
    void CustomerSlowMotion(bool b) {
        float speed;

        if (b) {//遅くする場合
            // 0.05 makes customer movers run at one twentieth of normal speed, and 1 restores
            // normal speed. Objects tagged Customer after this call are not changed.
            speed = 0.05f;
        } else {//戻す場合
            speed = 1f;
        }

        // CustomerタグのGameObjectを全て取得
        GameObject[] customer = GameObject.FindGameObjectsWithTag("Customer");

        // 全オブジェクトをループで回す
        foreach (GameObject obj in customer) {
            // 移動スクリプトの再生速度を変更する

            obj.GetComponent<CC_Move>().TimeScale(speed);

        }

    }
    //*******************************************************************
    //アイテムの所持数
    //*******************************************************************
    int D_Inventory {
        // Reads the count stored in DB.D_Inventory under the current sItemName. The setter writes
        // back through DB.Val with the new value, so D_Inventory-- becomes a read, a subtract and
        // a write.
        get { return DB.Val(DB.D_Inventory, sItemName); }
        set { DB.D_Inventory = DB.Val(DB.D_Inventory, sItemName, value); }
    }

}
