/*
 * Drives the hall screen's button layer, switching between the hall view, the outside calling
 * view, eat-in mode and remodeling mode. Each switch writes a shared flag in CD (C_EditMode,
 * C_EatMode, C_CallMode), then slides and fades buttons with 0.15 s DOTween sequences. A button is
 * deactivated only when its hide tween completes. BtnEatIn, BtnMegaphone and BtnUpgrade hide on
 * true and show on false, while BtnEdit shows on true. C_EditMode and C_EatMode decide which
 * buttons EatInMode and RemodelingMode touch, so each mode's visible state depends on flags set by
 * the others.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;


public class UI_Hall : MonoBehaviour {

	//リフォームアイコン
	[SerializeField] GameObject ui_Hall_Remodeling;

	//パン炬燵の増築アイコン
	[SerializeField] GameObject ui_Hall_Upgrade;

	//編集モードのボタンレイアウトの表示非表示
	[SerializeField] GameObject gr_EditMode;
    /// <summary>
    /// Shown only while remodeling; it is set directly from the edit flag.
    /// </summary>
    [SerializeField] GameObject Edit_Filter;

    //レイヤー切り替えのエリア
    [SerializeField] GameObject Area_Character;
    /// <summary>
    /// CharacterLayer toggles the SortingGroup components of these objects, always setting
    /// Edit_Basket opposite to the other two.
    /// </summary>
    [SerializeField] GameObject hall_Basket;
    [SerializeField] GameObject Edit_Basket;
    
	//食うか食わないかのスイッチボタン
	[SerializeField] GameObject btnEatIn;

    //食うか食わないかのボタン(屋外・ホール共通）
    [SerializeField] GameObject btnOutSide;

    //屋根のパネル
    [SerializeField] GameObject gRoof;

    //スライドの操作
    [SerializeField] GroundMoveSystem scGroundMoveSystem;

    //ボタンの画像
    [SerializeField] Sprite spBtnEat;
    /// <summary>
    /// spBtnEat and spBtnHall go on the eat-in button, and spInSide and spOutSide go on the outside
    /// button. EatInMode, HallMode and OutSideMode choose among them.
    /// </summary>
    [SerializeField] Sprite spBtnHall;
    [SerializeField] Sprite spInSide;
    [SerializeField] Sprite spOutSide;

    //矢印
    [SerializeField] GameObject gArrowUp;
    [SerializeField] GameObject gArrowDown;

	//屋外の呼び込みボタン
	[SerializeField] GameObject btnAdMegaphone;//メガホンボタン

	//ボタンの設定
	[SerializeField] Image BtnEat;
    /// <summary>
    /// BtnEat and BtnEatText belong to the eat-in button; imgBtnOutSide and BtnOutText belong to
    /// the outside button.
    /// </summary>
    [SerializeField] Image imgBtnOutSide;
    [SerializeField] Text BtnEatText;
    [SerializeField] Text BtnOutText;

    //屋外のオブジェクト
    [SerializeField] GameObject gOutSide_Master;

    /// <summary>
    /// Shared duration for every show and hide tween in this class.
    /// </summary>
    float fSpeed = 0.15f;

	//*******************************************************************
	//初期表示
	//*******************************************************************
	void Awake() {
		
	}

    //*******************************************************************
    //有効化（初回フレーム前）
    //*******************************************************************
    void OnEnable() {
        // On the first enable this runs before Start, so Start's ShowRemodeling(false) then resets
        // the edit state after the hall is shown.
        Show(true);
    }

	//*******************************************************************
	//更新（初回フレーム後）
	//*******************************************************************
	void Start () {
		// Clears C_EditMode and hides the edit buttons at startup. While C_EatMode is false, it
		// also reactivates btnOutSide and shows the upgrade icon.
		ShowRemodeling(false);
	}

	//*******************************************************************
	//毎フレーム実行
	//*******************************************************************
	void Update () {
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
        HallMode(b);
	}

	//*******************************************************************
	//表示非表示
	//*******************************************************************
	public void ShowRemodeling(bool b) {
        RemodelingMode(b);
	}

	//*******************************************************************
	//表示非表示
	//*******************************************************************
	void HallMode(bool b) {
        // Entering the hall: OutSideMode(false) puts the view back into its hall state, the ground
        // is reset to zero without animation, and btnOutSide is activated only outside edit mode.
        if (b) {
            DOTween.Sequence()
                .Append(ui_Hall_Remodeling.GetComponent<RectTransform>().DOAnchorPosX(0f, fSpeed))

                .Join(btnOutSide.GetComponent<RectTransform>().DOAnchorPosY(0f, fSpeed))
                .Join(btnOutSide.GetComponent<CanvasGroup>().DOFade(1f, fSpeed));

            // Also calls BtnEatIn, BtnUpgrade and BtnMegaphone. After the if/else, the eat-in and
            // upgrade buttons are set again with the same show flags.
            OutSideMode(false);

            scGroundMoveSystem.MoveNonAnimation(Vector2.zero);

            if(!CD.C_EditMode)
                btnOutSide.SetActive(true);

            BtnOutText.text = L10N.Key("Barker");
            BtnEat.sprite = spBtnEat;
            BtnEatText.text = L10N.Key("Eat-in");

            gOutSide_Master.SetActive(false);
        } else {
            // Hiding moves the remodeling icon to X -50 and sinks the outside button, then
            // deactivates this whole object when the sequence completes.
            DOTween.Sequence()
                .Append(ui_Hall_Remodeling.GetComponent<RectTransform>().DOAnchorPosX(-50f, fSpeed))

                .Join(btnOutSide.GetComponent<RectTransform>().DOAnchorPosY(-10f, fSpeed))
                .Join(btnOutSide.GetComponent<CanvasGroup>().DOFade(0f, fSpeed))
            .OnComplete(() => { gameObject.SetActive(false); });
        }

        // Inverted flag: when b is true, the eat-in and upgrade buttons are shown; when b is
        // false, they are hidden.
        BtnEatIn(!b);
        BtnUpgrade(!b);

	}

	//*******************************************************************
	//表示非表示
	//*******************************************************************
	void RemodelingMode(bool b) {
		// Written first because BtnEdit's callers and EatInMode read C_EditMode.
		CD.C_EditMode = b;
		Edit_Filter.SetActive(b);
        CharacterLayer(b);
        
		BtnEdit(b);

		if (b) {//表示

            // EatInMode(true), when not editing, has already hidden btnOutSide and the upgrade
            // icon, so in eat mode only the remodeling icon moves.
            if(CD.C_EatMode)
                DOTween.Sequence()
                    .Append(ui_Hall_Remodeling.GetComponent<RectTransform>().DOAnchorPosX(-50f, fSpeed));
            else {
                DOTween.Sequence()
                    .Append(ui_Hall_Remodeling.GetComponent<RectTransform>().DOAnchorPosX(-50f, fSpeed))
                    .Join(btnOutSide.GetComponent<RectTransform>().DOAnchorPosY(-10f, fSpeed))
                    .Join(btnOutSide.GetComponent<CanvasGroup>().DOFade(0f, fSpeed))
                .OnComplete(() => { btnOutSide.SetActive(false); });

                //リフォーム時はパン炬燵の増築はOFF
                BtnUpgrade(b);
            }

        } else {//戻る

            if(CD.C_EatMode)
                DOTween.Sequence()
                    .Append(ui_Hall_Remodeling.GetComponent<RectTransform>().DOAnchorPosX(0f, fSpeed));
            else {
                // Activated before the fade-in so the tween back to Y 0 and alpha 1 is visible.
                // BtnUpgrade(false) then shows the upgrade icon.
                btnOutSide.SetActive(true);
                DOTween.Sequence()
                    .Append(ui_Hall_Remodeling.GetComponent<RectTransform>().DOAnchorPosX(0f, fSpeed))
                    .Join(btnOutSide.GetComponent<RectTransform>().DOAnchorPosY(0f, fSpeed))
                    .Join(btnOutSide.GetComponent<CanvasGroup>().DOFade(1f, fSpeed));
                BtnUpgrade(b);
            }
        }

	}

    //*******************************************************************
    //キャラクターレイヤーの切り替え
    //*******************************************************************
    void CharacterLayer(bool _b) {
        Area_Character.GetComponent<SortingGroup>().enabled = _b;
        hall_Basket.GetComponent<SortingGroup>().enabled = _b;
        Edit_Basket.GetComponent<SortingGroup>().enabled = !_b;//前後が逆

        // Deactivating and reactivating hall_Basket in the same call makes its components run
        // OnDisable and then OnEnable.
        if (!_b) {//編集後は客を５人削除するため
            hall_Basket.SetActive(false);
            hall_Basket.SetActive(true);
        }
    }

    //*******************************************************************
    //食うか食わないかのスイッちボタン
    //*******************************************************************
    public void EatInMode(bool _b) {
		// Outside edit mode, true sinks and fades btnOutSide and hides the upgrade icon. The
		// sprite and label change regardless of edit mode.
		CD.C_EatMode = _b;//変数保存

		if (_b) {//Hall

			if (!CD.C_EditMode) { //リフォーム状態でボタンが出る場合は処理しない
				// The completion fires 0.15 s later and checks C_EditMode again, so the button
				// stays active if remodeling began during the fade.
				DOTween.Sequence()
                    .Append(btnOutSide.GetComponent<RectTransform>().DOAnchorPosY(-10f, fSpeed))
                    .Join(btnOutSide.GetComponent<CanvasGroup>().DOFade(0f, fSpeed))
                    .OnComplete(() => { if (!CD.C_EditMode) btnOutSide.SetActive(false); });

                BtnUpgrade(_b);
            }

            BtnEat.sprite = spBtnHall;
            BtnEatText.text = L10N.Key("GoHall");

        } else {//Out Side

			// Both checks mean that during remodeling only the eat-in button's sprite and text
			// change. btnOutSide and the upgrade icon are left to RemodelingMode.
			if (!CD.C_EditMode) 
				btnOutSide.SetActive(true);

			if (!CD.C_EditMode) {
				DOTween.Sequence()
					.Append(btnOutSide.GetComponent<RectTransform>().DOAnchorPosY(0f, fSpeed))
                    .Join(btnOutSide.GetComponent<CanvasGroup>().DOFade(1f, fSpeed));

                BtnUpgrade(_b);
            }

            BtnEat.sprite = spBtnEat;
            BtnEatText.text = L10N.Key("Eat-in");

        }
	}

    //*******************************************************************
    //屋外の呼び込みモードの切り替え
    //*******************************************************************
    public void OutSideMode(bool _b) {
        // True slides the remodeling icon out, shows the roof after the tween, hides the eat-in
        // and upgrade buttons, and shows the megaphone and the outside objects. False reverses
        // each of these.
        CD.C_CallMode = _b;//変数保存

        if (_b) {//Out Side

            // This method does not activate btnOutSide, so the fade-in is visible only if the
            // button is already active.
            DOTween.Sequence()
                .Append(ui_Hall_Remodeling.GetComponent<RectTransform>().DOAnchorPosX(-50f, fSpeed))
                .Join(btnOutSide.GetComponent<CanvasGroup>().DOFade(1f, fSpeed))
                .OnComplete(() => { gRoof.SetActive(true); });

            BtnEatIn(_b);
            BtnUpgrade(_b);
            // The megaphone takes the inverse flag, so passing false here shows it in outside
            // mode.
            BtnMegaphone(!_b);

            gArrowUp.SetActive(true);
            gArrowDown.SetActive(false);

            BtnOutText.text = L10N.Key("GoHall");
            imgBtnOutSide.sprite = spOutSide;
            gOutSide_Master.SetActive(true);

        } else {//Hall

            // The roof is turned off only when the 0.15 s slide back to X 0 completes.
            DOTween.Sequence()
                .Append(ui_Hall_Remodeling.GetComponent<RectTransform>().DOAnchorPosX(0f, fSpeed))
                .OnComplete(() => { gRoof.SetActive(false); });
            BtnEatIn(_b);
            BtnUpgrade(_b);
            BtnMegaphone(!_b);

            gArrowUp.SetActive(false);
            gArrowDown.SetActive(true);

            BtnOutText.text = L10N.Key("Barker");
            imgBtnOutSide.sprite = spInSide;

            gOutSide_Master.SetActive(false);

        }
    }

    //*******************************************************************
    //食うか食わないかのスイッちボタン
    //*******************************************************************
    void BtnEatIn(bool b) {

        // True hides: slide to Y -10 and fade to 0, then deactivate. False activates first so the
        // rise to Y 0 and fade to 1 are visible.
        if (b) {
            DOTween.Sequence()
                .Append(btnEatIn.GetComponent<RectTransform>().DOAnchorPosY(-10f, fSpeed))
                .Join(btnEatIn.GetComponent<CanvasGroup>().DOFade(0f, fSpeed))
            .OnComplete(() => { btnEatIn.SetActive(false); });
        } else {
            btnEatIn.SetActive(true);

            DOTween.Sequence()
                .Append(btnEatIn.GetComponent<RectTransform>().DOAnchorPosY(0f, fSpeed))
                .Join(btnEatIn.GetComponent<CanvasGroup>().DOFade(1f, fSpeed));
        }

    }

    //*******************************************************************
    //呼び込みボタン
    //*******************************************************************
    void BtnMegaphone(bool b) {

        // Same inverted pattern as BtnEatIn, applied to the megaphone button.
        if (b) {
            DOTween.Sequence()
                .Append(btnAdMegaphone.GetComponent<RectTransform>().DOAnchorPosY(-10f, fSpeed))
                .Join(btnAdMegaphone.GetComponent<CanvasGroup>().DOFade(0f, fSpeed))
            .OnComplete(() => { btnAdMegaphone.SetActive(false); });
        } else {
            btnAdMegaphone.SetActive(true);

            DOTween.Sequence()
                .Append(btnAdMegaphone.GetComponent<RectTransform>().DOAnchorPosY(0f, fSpeed))
                .Join(btnAdMegaphone.GetComponent<CanvasGroup>().DOFade(1f, fSpeed));
        }

    }

    //*******************************************************************
    //パン炬燵の増築アイコン
    //*******************************************************************
    void BtnUpgrade(bool b) {
		// True hides the icon, so callers pass their mode flag to hide it in the eat-in, outside
		// and remodeling views, and false to bring it back.
		if (b) {
			DOTween.Sequence()
				.Append(ui_Hall_Upgrade.GetComponent<RectTransform>().DOAnchorPosY(-10f, fSpeed))
                .Join(ui_Hall_Upgrade.GetComponent<CanvasGroup>().DOFade(0f, fSpeed))
				.OnComplete(() => { ui_Hall_Upgrade.SetActive(false); });
		} else {
			ui_Hall_Upgrade.SetActive(true);

			DOTween.Sequence()
				.Append(ui_Hall_Upgrade.GetComponent<RectTransform>().DOAnchorPosY(0f, fSpeed))
                .Join(ui_Hall_Upgrade.GetComponent<CanvasGroup>().DOFade(1f, fSpeed));
		}

	}

	//*******************************************************************
	//編集モードのボタン表示非表示
	//*******************************************************************
	void BtnEdit(bool b) {

		// Unlike the other helpers, true shows: the edit group is activated and raised to Y 0 with
		// alpha 1. False sinks it and deactivates it on completion.
		if (b) {
			gr_EditMode.SetActive(true);

			DOTween.Sequence()
				.Append(gr_EditMode.GetComponent<RectTransform>().DOAnchorPosY(0f, fSpeed))
				.Join(gr_EditMode.GetComponent<CanvasGroup>().DOFade(1f, fSpeed));
		} else {
			DOTween.Sequence()
				.Append(gr_EditMode.GetComponent<RectTransform>().DOAnchorPosY(-10f, fSpeed))
				.Join(gr_EditMode.GetComponent<CanvasGroup>().DOFade(0f, fSpeed))
			.OnComplete(() => { gr_EditMode.SetActive(false); });
		}

	}

}
