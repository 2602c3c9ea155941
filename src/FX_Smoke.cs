/*
 * Plays a one-shot puff of UI smoke each time the object is enabled. Three small puffs drift left,
 * right and up while shrinking and fading, and a larger background puff grows and fades.
 * ActionSmoke first snaps each piece back to its start state with zero-duration tweens, then
 * starts the sequences, which are not stored.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FX_Smoke : MonoBehaviour
{
    [SerializeField] GameObject gSmokeU;
    [SerializeField] GameObject gSmokeL;
    [SerializeField] GameObject gSmokeR;
    [SerializeField] GameObject gSmokeF;

    private Image srSmokeU;
    private Image srSmokeL;
    private Image srSmokeR;
    private Image srSmokeF;

    void Awake()
    {
        // Each smoke object must carry an Image, because the fades run on these cached components.
        srSmokeL = gSmokeL.GetComponent<Image>();
        srSmokeR = gSmokeR.GetComponent<Image>();
        srSmokeU = gSmokeU.GetComponent<Image>();
        srSmokeF = gSmokeF.GetComponent<Image>();
    }

    void OnEnable()
    {
        ActionSmoke();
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

    }

    public void ActionSmoke()
    {

        // The background puff F is never moved, so only its scale and alpha are reset.
        gSmokeL.transform.DOLocalMove(new Vector2(0, 0), 0);
        gSmokeR.transform.DOLocalMove(new Vector2(0, 0), 0);
        gSmokeU.transform.DOLocalMove(new Vector2(0, 0), 0);

        gSmokeL.transform.DOScale(2.5f, 0);
        gSmokeR.transform.DOScale(2.5f, 0);
        gSmokeU.transform.DOScale(2.5f, 0);
        gSmokeF.transform.DOScale(3.0f, 0);

        srSmokeL.DOFade(1, 0);
        srSmokeR.DOFade(1, 0);
        srSmokeU.DOFade(1, 0);
        srSmokeF.DOFade(1, 0);

        SmokeAnimation();

    }
    void SmokeAnimation()
    {
        /// Small Smoke
        DOTween.Sequence()
            .Append(gSmokeL.transform.DOLocalMove(new Vector2(-30, 0), 0.5f).SetEase(Ease.OutCubic))
            .Join(gSmokeL.transform.DOScale(2f, 0.5f))
            .Join(srSmokeL.DOFade(0, 0.5f).SetEase(Ease.InSine));

        DOTween.Sequence()
            .Append(gSmokeR.transform.DOLocalMove(new Vector2(30, 0), 0.5f).SetEase(Ease.OutCubic))
            .Join(gSmokeR.transform.DOScale(2f, 0.5f))
            .Join(srSmokeR.DOFade(0, 0.5f).SetEase(Ease.InSine));

        DOTween.Sequence()
            .Append(gSmokeU.transform.DOLocalMove(new Vector2(0, 30), 0.5f).SetEase(Ease.OutCubic))
            .Join(gSmokeU.transform.DOScale(2f, 0.5f))
            .Join(srSmokeU.DOFade(0, 0.5f).SetEase(Ease.InSine));


        /// Full Background
        DOTween.Sequence()
            .Append(gSmokeF.transform.DOScale(5, 0.5f))
            .Join(srSmokeF.DOFade(0, 0.5f).SetEase(Ease.InCubic));

    }
}
