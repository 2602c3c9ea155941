/*
 * Shows and hides the field footer with a short fade and slide, and deactivates the whole object
 * once hiding completes. Enabling the object shows the footer. Fever mode is the inverse of the
 * field view: turning fever on hides the footer, and turning it off shows it again.
 */
using DG.Tweening;
using UnityEngine;

public class UI_Field : MonoBehaviour
{

    GameObject gFooter;

    //*******************************************************************
    //初期表示
    //*******************************************************************
    void Awake() {

        // Looked up once by child name. Awake runs before OnEnable, so gFooter is already set when
        // Show(true) tweens it.
        gFooter = transform.Find("Footer").gameObject;
    }

    //*******************************************************************
    //有効化（初回フレーム前）
    //*******************************************************************
    void OnEnable() {
        Show(true);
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
    //閉じる
    //*******************************************************************
    public void Close() {
        Show(false);
    }

    //*******************************************************************
    //表示非表示
    //*******************************************************************
    public void Show(bool b) {
        FieldMode(b);
    }

    //*******************************************************************
    //表示非表示
    //*******************************************************************
    public void ShowFever(bool b) {
        FeverMode(b);
    }

    //*******************************************************************
    //フッターの表示非表示
    //*******************************************************************
    void FieldMode(bool b) {
        // Both directions take 0.15 s. Showing first snaps alpha to 0 and Y to -10 with
        // zero-duration tweens, then fades to 1 and slides to 0, so the footer always rises from
        // the same starting point.
        float fSpeed = 0.15f;
        if (b) {//表示
            // Activated before the tweens so they play on a visible object. When called from
            // OnEnable, the object is already active.
            gameObject.SetActive(true);
            DOTween.Sequence()
                .Append(gFooter.GetComponent<CanvasGroup>().DOFade(0f, 0f))
                .Join(gFooter.GetComponent<RectTransform>().DOAnchorPosY(-10f, 0f))
                .Append(gFooter.GetComponent<CanvasGroup>().DOFade(1f, fSpeed))
                .Join(gFooter.GetComponent<RectTransform>().DOAnchorPosY(0f, fSpeed));
        } else {//閉じる
            // The object is deactivated only in OnComplete, after the 0.15 s fade and slide down
            // to -10.
            DOTween.Sequence()
                .Append(gFooter.GetComponent<CanvasGroup>().DOFade(0f, fSpeed))
                .Join(gFooter.GetComponent<RectTransform>().DOAnchorPosY(-10f, fSpeed))
                .OnComplete(() => { gameObject.SetActive(false); });
        }
    }

    //*******************************************************************
    //フィーバー時の下へ移動
    //*******************************************************************
    void FeverMode(bool b) {
        // Inverted flag: ShowFever(false) calls FieldMode(true), which also reactivates the
        // object.
        FieldMode(!b);
    }


}
