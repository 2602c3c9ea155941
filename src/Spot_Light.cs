/*
 * Sweeps three spotlights back and forth forever. Start launches a coroutine that builds one
 * looping sequence per light, 0.3 seconds apart, and OnEnable and OnDisable resume and pause all
 * three sequences.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Spot_Light : MonoBehaviour
{
    [SerializeField] private GameObject g_Light_0;
    [SerializeField] private GameObject g_Light_1;
    [SerializeField] private GameObject g_Light_2;

    //---------------------------------------------------------
    //-- Animation
    Sequence aniLightA;
    Sequence aniLightB;
    Sequence aniLightC;

    //---------------------------------------------------------
    void Awake() { }
    void OnEnable()
    {
        aniLightA.Play();
        aniLightB.Play();
        aniLightC.Play();
    }
    void Start()
    {
        StartCoroutine(StageMoveAnimation());
    }
    void OnDisable()
    {
        aniLightA.Pause();
        aniLightB.Pause();
        aniLightC.Pause();
    }

    //---------------------------------------------------------
    IEnumerator StageMoveAnimation()
    {
        AnimationLightA();
        // The lights start in the order light 1, light 0, light 2. Each loop lasts 1.2 seconds, so
        // each 0.3-second gap offsets one light from the next by a quarter cycle.
        yield return new WaitForSeconds(0.3f);

        AnimationLightB();
        yield return new WaitForSeconds(0.3f);

        AnimationLightC();
    }

    void AnimationLightA()
    {
        // In each loop the light rotates to 90 degrees over 0.6s with an OutQuart ease while its X
        // scale narrows to 0.5 in the first 0.2s. It then rotates back to 0 while the scale
        // returns to 1, because Join starts a tween together with the preceding Append. Restart
        // loops replay this endlessly from the start values.
        aniLightA = DOTween.Sequence().Append(g_Light_1.transform.DOLocalRotate(new Vector3(0f, 0f, 90f), 0.6f, RotateMode.Fast).SetEase(Ease.OutQuart)).Join(
            g_Light_1.transform.DOScaleX(0.5f, 0.2f)).Append(
            g_Light_1.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.6f, RotateMode.Fast).SetEase(Ease.OutQuart)).Join(
            g_Light_1.transform.DOScaleX(1f, 0.2f)).SetLoops(-1, LoopType.Restart);
    }
    void AnimationLightB()
    {
        aniLightB = DOTween.Sequence().Append(g_Light_0.transform.DOLocalRotate(new Vector3(0f, 0f, 90f), 0.6f, RotateMode.Fast).SetEase(Ease.OutQuart)).Join(
            g_Light_0.transform.DOScaleX(0.5f, 0.2f)).Append(
            g_Light_0.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.6f, RotateMode.Fast).SetEase(Ease.OutQuart)).Join(
            g_Light_0.transform.DOScaleX(1f, 0.2f)).SetLoops(-1, LoopType.Restart);
    }
    void AnimationLightC()
    {
        aniLightC = DOTween.Sequence().Append(g_Light_2.transform.DOLocalRotate(new Vector3(0f, 0f, 90f), 0.6f, RotateMode.Fast).SetEase(Ease.OutQuart)).Join(
            g_Light_2.transform.DOScaleX(0.5f, 0.2f)).Append(
            g_Light_2.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.6f, RotateMode.Fast).SetEase(Ease.OutQuart)).Join(
            g_Light_2.transform.DOScaleX(1f, 0.2f)).SetLoops(-1, LoopType.Restart);
    }
}
