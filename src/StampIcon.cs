/*
 * Shows or hides the mark of one stamp slot, optionally with a pop animation and a sound. Awake
 * records the mark's local position, and every show puts the mark back there before animating.
 * SendStampShow first hides the mark and returns if show is false. Otherwise it activates the mark
 * and, when anim is true, tweens its scale from 1.5 down over 0.2 s, playing acStamp when the
 * tween finishes.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;


/**
 * 《ポイントカード アイコン》
 * ============================================
 * 現在のスタンプ数をアイコン表示
 * --------------------------------------------
 * ・Attach：Asset/Common/POPUP_SUB_TROPHY/Card/t_point.g
 * 
 * ●利用方法
 * ・引数1：表示するか
 * ・引数2：アニメーションするか
 * ✓表示オン：.SendStampShow(true, true);
 * 
 */
public class StampIcon : MonoBehaviour
{
    [SerializeField] AudioClip acStamp;                       // sound スタンプ

    [SerializeField] GameObject goStamp;

    /* Local */
    Vector3 v3Own;

    #region スタート
    // Awake //
    void Awake()
    {
        this.v3Own = this.goStamp.GetComponent<RectTransform>().localPosition;
    }

    // 開始 //
    void OnEnable()
    {
    }

    // 開始後毎フレーム呼ばれる //
    void Start()
    {
    }

    // 毎フレーム呼ばれる //
    void Update()
    {
    }

    void OnDisable()
    {
    }
    #endregion

    #region Logic
    // 記録表示 //
    public void SendStampShow(bool show, bool anim)
    {
        this.goStamp.SetActive(false);
        if (!show) { return; }

        this.StampShow(anim);
    }

    void StampShow(bool anim)
    {
        this.goStamp.SetActive(true);
        this.goStamp.GetComponent<RectTransform>().localPosition = this.v3Own;
        if (anim)
        {
            var seq = DOTween.Sequence();
            // From() makes 1.5 the starting scale and the current scale the end value, so the mark
            // shrinks into place. The position reset above undoes any drift left by the card
            // animation.
            seq.Append(this.goStamp.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f).From());
            seq.OnComplete(() =>
            {
                // 再生：sound //
                SE.Play(this.acStamp);
            });
        }
    }
    #endregion

}
