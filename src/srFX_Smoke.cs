/*
 * Plays a half-second smoke burst each time the object is enabled. Four sprites are used: left,
 * right, up and front. The start pose is set with zero-duration tweens. Four independent sequences
 * then run at once. The side and up puffs drift 30 units outward, shrink from 2.5 to 2 and fade
 * out. The front puff grows from 3 to 5 and fades.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class srFX_Smoke : MonoBehaviour
{

    [SerializeField] private GameObject gSmokeU;
    [SerializeField] private GameObject gSmokeL;
    [SerializeField] private GameObject gSmokeR;
    [SerializeField] private GameObject gSmokeF;
    private SpriteRenderer srSmokeU;
    private SpriteRenderer srSmokeL;
    private SpriteRenderer srSmokeR;
    private SpriteRenderer srSmokeF;

    private void Awake()
    {
        // The renderers are cached in Awake, before OnEnable first calls ActionSmoke, so their
        // alpha can be tweened.
        srSmokeL = gSmokeL.GetComponent<SpriteRenderer>();
        srSmokeR = gSmokeR.GetComponent<SpriteRenderer>();
        srSmokeU = gSmokeU.GetComponent<SpriteRenderer>();
        srSmokeF = gSmokeF.GetComponent<SpriteRenderer>();
    }

    private void OnEnable()
    {
        ActionSmoke();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnDisable()
    {
    }


    public void ActionSmoke()
    {
        // Zero-duration tweens snap back to the start pose. The front puff is only rescaled here,
        // never moved, because no sequence moves it.
        gSmokeL.transform.DOLocalMove(new Vector2(0, 0), 0);
        gSmokeR.transform.DOLocalMove(new Vector2(0, 0), 0);
        gSmokeU.transform.DOLocalMove(new Vector2(0, 0), 0);
        gSmokeL.transform.DOScale(2.5f, 0);
        gSmokeR.transform.DOScale(2.5f, 0);
        gSmokeU.transform.DOScale(2.5f, 0);
        gSmokeF.transform.DOScale(3f, 0);

        // Opacity is restored to 1 because every earlier run ends at alpha 0.
        srSmokeL.DOFade(1, 0);
        srSmokeR.DOFade(1, 0);
        srSmokeU.DOFade(1, 0);
        srSmokeF.DOFade(1, 0);

        SmokeAnimation();
    }

    private void SmokeAnimation()
    {
        // Join runs the move, shrink and fade together over 0.5 s. OutCubic makes the drift fast
        // and then slow, while InSine keeps the puff visible early before it fades.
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

        // The front puff only scales and fades. InCubic holds its opacity longest before it
        // vanishes.
        DOTween.Sequence()
            .Append(gSmokeF.transform.DOScale(5, 0.5f))
            .Join(srSmokeF.DOFade(0, 0.5f).SetEase(Ease.InCubic));
    }

}
