/*
 * Plays a short smoke burst each time the object is enabled and snaps the four smoke sprites back
 * to a fixed pose when it is disabled. Awake caches each puff's SpriteRenderer, and both OnEnable
 * and OnDisable need those renderers for the fade tweens. Three puffs drift outward from the
 * centre while one front puff swells in place, and all four fade out together.
 */
using UnityEngine;
using DG.Tweening;

public class FX_DoughSmoke : MonoBehaviour
{
    [SerializeField] private GameObject gSmokeU;
    [SerializeField] private GameObject gSmokeL;
    [SerializeField] private GameObject gSmokeR;
    [SerializeField] private GameObject gSmokeF;

    private SpriteRenderer srSmokeU;
    private SpriteRenderer srSmokeL;
    private SpriteRenderer srSmokeR;
    private SpriteRenderer srSmokeF;

    void Awake()
    {
        srSmokeL = gSmokeL.GetComponent<SpriteRenderer>();
        srSmokeR = gSmokeR.GetComponent<SpriteRenderer>();
        srSmokeU = gSmokeU.GetComponent<SpriteRenderer>();
        srSmokeF = gSmokeF.GetComponent<SpriteRenderer>();
    }

    void OnEnable()
    {
        SmokeAnimation();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        // Zero-duration tweens set the side puffs to the local origin at scale 2.5 and full
        // opacity, and the front puff to scale 3 and full opacity, so the next enable replays the
        // same burst.
        DOTween.Sequence()
            .Append(gSmokeL.transform.DOLocalMove(Vector2.zero, 0))
            .Join(gSmokeL.transform.DOScale(2.5f, 0))
            .Append(srSmokeL.DOFade(1f, 0));
        DOTween.Sequence()
            .Append(gSmokeR.transform.DOLocalMove(Vector2.zero, 0))
            .Join(gSmokeR.transform.DOScale(2.5f, 0))
            .Append(srSmokeR.DOFade(1f, 0));
        DOTween.Sequence()
            .Append(gSmokeU.transform.DOLocalMove(Vector2.zero, 0))
            .Join(gSmokeU.transform.DOScale(2.5f, 0))
            .Append(srSmokeU.DOFade(1f, 0));
        DOTween.Sequence()
            .Append(gSmokeF.transform.DOScale(3f, 0))
            .Join(srSmokeF.DOFade(1f, 0));
    }

    /// <summary>
    /// Over 0.5 seconds the left, right and up puffs travel 35 units out and shrink from 2.5 to 1
    /// while fading with an InOutQuad ease. The front puff grows from 3 to 4 and fades linearly.
    /// </summary>
    void SmokeAnimation()
    {
        DOTween.Sequence()
            .Append(gSmokeL.transform.DOLocalMove(new Vector2(-35f, 0f), 0.5f))
            .Join(gSmokeL.transform.DOScale(1f, 0.5f))
            .Join(srSmokeL.DOFade(0f, 0.5f).SetEase(Ease.InOutQuad));
        DOTween.Sequence()
            .Append(gSmokeR.transform.DOLocalMove(new Vector2(35f, 0f), 0.5f))
            .Join(gSmokeR.transform.DOScale(1f, 0.5f))
            .Join(srSmokeR.DOFade(0f, 0.5f).SetEase(Ease.InOutQuad));
        DOTween.Sequence()
            .Append(gSmokeU.transform.DOLocalMove(new Vector2(0f, 35f), 0.5f))
            .Join(gSmokeU.transform.DOScale(1f, 0.5f))
            .Join(srSmokeU.DOFade(0f, 0.5f).SetEase(Ease.InOutQuad));
        DOTween.Sequence()
            .Append(gSmokeF.transform.DOScale(4f, 0.5f))
            .Join(srSmokeF.DOFade(0f, 0.5f));
    }
}
