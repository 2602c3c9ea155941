/*
 * Slides a UI or sprite element 5 local units into place while fading it in whenever it is
 * enabled, and on disable puts back its position, scale and colour. StartAnimation picks the first
 * match among Button, Text, Image and SpriteRenderer, caches that component and its colour, and
 * runs the matching tween. OnDisable checks the same order so it restores the same component.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



public class ShowAnimationSlide : MonoBehaviour
{
    [SerializeField] bool Horizon;
    [SerializeField] bool Reverse;

    private Text txt;
    private Image img;
    private SpriteRenderer sr;
    private CanvasGroup cg;
    private Sequence xAni;
    private Vector3 v3P;
    private Vector3 v3S;
    private Vector3 v3Ps;
    private Color xColor;

    void Awake()
    {
        v3S = this.transform.localScale;
        v3P = this.transform.localPosition;
        // v3Ps is the offset start point. For example, with Horizon set and Reverse clear, a rest
        // position of (10, 0, 0) gives a start of (15, 0, 0).
        v3Ps = this.transform.localPosition;

        if (Horizon)
        {
            v3Ps.x += Reverse ? -5f : 5f;
        }
        else
        {
            v3Ps.y += Reverse ? -5f : 5f;
        }

    }

    void OnEnable()
    {
        StartAnimation();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {
        xAni.Kill();
        this.transform.localScale = v3S;
        this.transform.localPosition = v3P;

        // This check must keep the same order as StartAnimation, because an object with several of
        // these components had only its first match cached.
        if (this.GetComponent<Button>() != null)
        {
            cg.alpha = 1f;
            return;
        }

        if (this.GetComponent<Text>() != null)
        {
            txt.color = xColor;
            return;
        }

        if (this.GetComponent<Image>() != null)
        {
            img.color = xColor;
            return;
        }

        if (this.GetComponent<SpriteRenderer>() != null)
        {
            sr.color = xColor;
            return;
        }
    }


    public void StartAnimation()
    {
        if (this.GetComponent<Button>() != null)
        {
            if (this.GetComponent<CanvasGroup>() == null)
            {
                // A CanvasGroup is added when missing so the button and its children fade through
                // a single alpha.
                this.gameObject.AddComponent<CanvasGroup>();
            }
            cg = this.GetComponent<CanvasGroup>();

            ButtonAnimation();
            return;
        }

        if (this.GetComponent<Text>() != null)
        {
            txt = this.GetComponent<Text>();
            // The original colour is saved here, before the animation clears its alpha, so
            // OnDisable can restore it.
            xColor = txt.color;

            TextAnimation();
            return;
        }

        if (this.GetComponent<Image>() != null)
        {
            img = this.GetComponent<Image>();
            xColor = img.color;

            ImageAnimation();
            return;
        }

        if (this.GetComponent<SpriteRenderer>() != null)
        {
            sr = this.GetComponent<SpriteRenderer>();
            xColor = sr.color;

            SpriteAnimation();
            return;
        }
    }

    private void TextAnimation()
    {
        // Alpha is cleared on the cached colour and applied, then set to 1 as the tween target, so
        // the element always fades to fully opaque whatever its original alpha.
        xColor.a = 0;
        txt.color = xColor;
        xColor.a = 1;

        this.transform.localPosition = v3Ps;

        xAni = DOTween.Sequence()
            .Append(txt.DOColor(xColor, 0.2f))
            .Join(this.transform.DOLocalMove(v3P, 0.2f));
    }

    private void ImageAnimation()
    {
        xColor.a = 0;
        img.color = xColor;
        xColor.a = 1;

        this.transform.localPosition = v3Ps;

        xAni = DOTween.Sequence()
            .Append(img.DOColor(xColor, 0.2f))
            .Join(this.transform.DOLocalMove(v3P, 0.2f));
    }

    private void SpriteAnimation()
    {
        xColor.a = 0;
        sr.color = xColor;
        xColor.a = 1;

        this.transform.localPosition = v3Ps;

        xAni = DOTween.Sequence()
            .Append(sr.DOColor(xColor, 0.2f))
            .Join(this.transform.DOLocalMove(v3P, 0.2f));
    }

    private void ButtonAnimation()
    {
        cg.alpha = 0;
        this.transform.localPosition = v3Ps;

        xAni = DOTween.Sequence()
            .Append(cg.DOFade(1f, 0.1f))
            .Join(this.transform.DOLocalMove(v3P, 0.2f));
    }
}
