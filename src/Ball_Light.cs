/*
 * Spins this object endlessly about the Z axis, one full turn every six seconds, as three
 * two-second 120-degree steps. The sequence is built once in Start and is paused and resumed as
 * the object is disabled and enabled.
 */
using DG.Tweening;
using UnityEngine;

public class Ball_Light : MonoBehaviour
{
    [SerializeField] private SpriteRenderer sr_0;
    [SerializeField] private SpriteRenderer sr_1;
    [SerializeField] private SpriteRenderer sr_2;
    [SerializeField] private SpriteRenderer sr_3;
    [SerializeField] private SpriteRenderer sr_4;
    [SerializeField] private SpriteRenderer sr_5;

    [SerializeField] private bool bReverse;

    //---------------------------------------------------------
    //-- Animation
    Sequence aniLight;

    //---------------------------------------------------------
    void Awake() { }
    void OnEnable()
    {
        aniLight.Play();
    }
    void Start()
    {
        BallLightAnimation();
    }
    void Update() { }
    void OnDisable()
    {
        aniLight.Pause();
    }

    //---------------------------------------------------------
    void BallLightAnimation()
    {
        // The turn is split into 120-degree targets because RotateMode.Fast takes the shortest
        // route, and a single 360 target is the same orientation as 0, so it would give no turn.
        // bReverse true gives positive angles and false gives negative ones.
        float firstAngle = 120f;
        float secondAngle = 240f;
        float thirdAngle = 360f;

        if(!bReverse)
        {
            firstAngle = -120f;
            secondAngle = -240f;
            thirdAngle = -360f;
        }

        aniLight = DOTween.Sequence().Append(transform.DORotate(
            new Vector3(0, 0, firstAngle), 2, RotateMode.Fast)).Append(transform.DORotate(
            new Vector3(0, 0, secondAngle), 2, RotateMode.Fast)).Append(transform.DORotate(
            new Vector3(0, 0, thirdAngle), 2, RotateMode.Fast)).SetLoops(-1, LoopType.Restart);
    }
}
