/*
 * Pops an object in each time it is enabled. It makes the object fully transparent and snaps it to
 * scale one, then fades it in over 0.1 s while growing it to fScale times the scale captured in
 * Awake over 0.2 s, and shrinks it back over 0.2 s. The first component found in the order Button,
 * Text, Image, SpriteRenderer decides what fades, and a Button fades through a CanvasGroup.
 * OnDisable kills the sequence and restores the captured scale, position and color, testing
 * components in the same order so it writes back the field StartAnimation set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShowAnimationPop : MonoBehaviour
{
    /// <summary>
    /// This is the growth factor at the peak of the pop; with the default 1.3 and an authored scale
    /// of 1, the object peaks at 1.3 and then settles at 1.
    /// </summary>
    [SerializeField] private float fScale = 1.3f;

    private Text txt;
    private Image img;
    private SpriteRenderer sr;
    private CanvasGroup cg;
    private Sequence xAni;

    private Vector3 v3P;
    private Vector3 v3S;
    private Color xColor;

    private void Awake()
    {
        // These are captured once in Awake, so later enables pop back to this scale even if
        // something else rescaled the object in between.
        v3S = this.transform.localScale; // サイズ保持
        v3P = this.transform.localPosition; // 位置保持
    }
    private void OnEnable()
    {
        StartAnimation();
    }
    private void Start()
    {

    }
    private void Update()
    {
        
    }
    private void OnDisable()
    {
        // Killing the sequence first stops a running tween from overwriting the restored values on
        // later frames.
        xAni.Kill();

        this.transform.localScale = v3S; // サイズ戻す
        this.transform.localPosition = v3P; // 位置戻す

        if (GetComponent<Button>() != null)
        {
            cg.alpha = 1.0f;
        }
        else if (GetComponent<Text>() != null)
        {
            txt.color = xColor;
        }
        else if (GetComponent<Image>() != null)
        {
            img.color = xColor;
        }
        else if (GetComponent<SpriteRenderer>() != null)
        {
            sr.color = xColor;
        }
    }

    // アニメーション開始
    public void StartAnimation()
    {
        // スクリーンショット時に隠れる対策
        if (GetComponent<Button>() != null)
        {
            // The CanvasGroup is added once and reused, so its alpha fades the Button together
            // with its children.
            if (GetComponent<CanvasGroup>() == null)
            {
                gameObject.AddComponent<CanvasGroup>();
            }
            cg = GetComponent<CanvasGroup>();

            ButtonAnimation();
        }
        else if (GetComponent<Text>() != null)
        {
            txt = GetComponent<Text>();
            xColor = txt.color;

            TextAnimation();
        }
        else if (GetComponent<Image>() != null)
        {
            img = GetComponent<Image>();
            xColor = img.color;

            ImageAnimation();
        }
        else if (GetComponent<SpriteRenderer>() != null)
        {
            sr = GetComponent<SpriteRenderer>();
            xColor = sr.color;

            SpriteAnimation();
        }
    }

    // テキストターゲット
    private void TextAnimation()
    {
        // 透明化
        xColor.a = 0; txt.color = xColor;
        // The target alpha is 1 whatever the authored alpha was, and xColor keeps that value for
        // OnDisable to write back.
        xColor.a = 1;

        // サイズ戻し
        this.transform.localScale = Vector3.one;

        // アニメーション
        xAni = DOTween.Sequence()
            .Append(txt.DOColor(xColor, 0.1f)) // 表示
            .Join(transform.DOScale(v3S * fScale, 0.2f)) // 膨張
            .Append(transform.DOScale(v3S, 0.2f)); // 戻る
    }

    // イメージターゲット
    private void ImageAnimation()
    {
        // 透明化
        xColor.a = 0; img.color = xColor;
        xColor.a = 1;

        // サイズ戻し
        this.transform.localScale = Vector3.one;

        // アニメーション
        xAni = DOTween.Sequence()
            .Append(img.DOColor(xColor, 0.1f)) // 表示
            .Join(transform.DOScale(v3S * fScale, 0.2f)) // 膨張
            .Append(transform.DOScale(v3S, 0.2f)); // 戻る
    }

    // スプライトターゲット
    private void SpriteAnimation()
    {
        // 透明化
        xColor.a = 0; sr.color = xColor;
        xColor.a = 1;

        // サイズ戻し
        this.transform.localScale = Vector3.one;

        // アニメーション
        xAni = DOTween.Sequence()
            .Append(sr.DOColor(xColor, 0.1f)) // 表示
            .Join(transform.DOScale(v3S * fScale, 0.2f)) // 膨張
            .Append(transform.DOScale(v3S, 0.2f)); // 戻る
    }

    // ボタンターゲット
    private void ButtonAnimation()
    {
        // キャンセルアニメーション
        cg.alpha = 0;
        // The scale snaps to one rather than to v3S before growing. Join runs the 0.2 s growth
        // alongside the 0.1 s fade, so the whole pop lasts 0.4 s.
        this.transform.localScale = Vector3.one;

        // 表示
        xAni = DOTween.Sequence()
            .Append(cg.DOFade(1.0f, 0.1f))
            .Join(transform.DOScale(v3S * fScale, 0.2f)) // 膨張
            .Append(transform.DOScale(v3S, 0.2f)); // 戻る
    }
}
