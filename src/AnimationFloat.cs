/*
 * Bobs the object between its starting local position and that position plus v3Move, going back
 * and forth for as long as it is enabled.
 */
using DG.Tweening;
using UnityEngine;

public class AnimationFloat : MonoBehaviour
{
    /// <summary>
    /// Despite the name, this is the duration in seconds of each one-way leg, so larger values mean
    /// slower motion.
    /// </summary>
    [SerializeField] float fSpeed;
    [SerializeField] Vector3 v3Move;

    private Vector3 v3Base;
    private Sequence xAni;

    void Awake()
    {
        v3Base = this.transform.localPosition;
    }

    void OnEnable()
    {
        ArrowAnimation();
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
        this.transform.localPosition = v3Base;
        xAni.Kill();

    }

    private void ArrowAnimation()
    {
        xAni = DOTween.Sequence()
            .Append(this.transform.DOLocalMove(v3Base + v3Move, fSpeed))
            .SetLoops(-1, LoopType.Yoyo);
    }

}
