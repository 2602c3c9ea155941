/*
 * Makes a sprite or UI image twinkle: after a random delay it grows from nothing while fading in,
 * then shrinks and fades out, repeating with a pause. Having a RectTransform selects the UI path,
 * which needs an Image; otherwise the world path needs a SpriteRenderer.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FX_Glitter : MonoBehaviour
{
    private Transform tTransform;
    private RectTransform rectTransform;
    private Sequence xAni;
    bool bUI;

    void Awake()
    {

        // Starting at zero scale keeps the glitter hidden until its first flash.
        if (this.GetComponent<RectTransform>() != null)
        {
            rectTransform = this.GetComponent<RectTransform>();
            rectTransform.localScale = Vector3.zero;
        }
        else
        {
            tTransform = this.GetComponent<Transform>();
            tTransform.localScale = Vector3.zero;
        }
    }

    void OnEnable()
    {
        ActionGlitter();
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
    }

    public void ActionGlitter()
    {
        if (this.GetComponent<RectTransform>() != null)
        {
            // A zero-duration tween snaps the scale back to zero, so a re-enabled object starts
            // hidden again.
            rectTransform.DOScale(Vector3.zero, 0);
        }
        else
        {
            tTransform.DOScale(Vector3.zero, 0);
        }
        StartCoroutine(ShineAnimation());
    }

    private IEnumerator ShineAnimation()
    {

        // About 30% of the time the first flash comes sooner (0.3 to 1.5 s) than otherwise (1 to 3
        // s), which spreads start times across objects.
        if (Random.value > 0.7f)
        {
            yield return new WaitForSeconds(Random.Range(0.3f, 1.5f));
        }
        else
        {
            yield return new WaitForSeconds(Random.Range(1f, 3f));
        }

        if (this.GetComponent<RectTransform>() != null)
        {
            ShineUI();

        }
        else
        {
            ShineWorld();
        }
    }

    void ShineUI()
    {
        GetComponent<Image>().color = new Color(1f, 1f, 1f, 0);
        // Grows in 0.15 s while alpha reaches 1 in 0.1 s, then shrinks over 0.3 s with the
        // fade-out starting 0.2 s in. The closing pause is drawn once, so every loop reuses it.
        xAni = DOTween.Sequence()
            .Append(rectTransform.DOScale(Vector3.one, 0.15f))
            .Join(this.GetComponent<Image>().DOFade(1, 0.1f))
            .Append(rectTransform.DOScale(Vector3.zero, 0.3f))
            .Join(this.GetComponent<Image>().DOFade(0, 0.1f).SetDelay(0.2f))
            .AppendInterval(Random.Range(1f, 3f))
            .SetLoops(-1, LoopType.Restart);

    }
    void ShineWorld()
    {
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
        xAni = DOTween.Sequence()
            .Append(tTransform.DOScale(Vector3.one, 0.15f))
            .Join(this.GetComponent<SpriteRenderer>().DOFade(1, 0.1f))
            .Append(tTransform.DOScale(Vector3.zero, 0.3f))
            .Join(this.GetComponent<SpriteRenderer>().DOFade(0, 0.1f).SetDelay(0.2f))
            .AppendInterval(Random.Range(1f, 3f))
            .SetLoops(-1, LoopType.Restart);
    }

}
