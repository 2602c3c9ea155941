/*
 * Wobbles the object's local scale in a squash-and-stretch pattern every few seconds while
 * enabled, and puts back the original scale on disable.
 */
using DG.Tweening;
using UnityEngine;

public class AnimationJelly : MonoBehaviour
{

    private Sequence xAni;
    private Vector3 vOwn;

    void Awake()
    {
        vOwn = this.transform.localScale;
    }

    void OnEnable()
    {
        Animation();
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
        this.transform.localScale = vOwn;
        xAni.Kill();
    }

    private void Animation()
    {
        // Each cycle waits 2 s, then spends 0.1 s each on a 90/110% squash, a 110/90% stretch and
        // a return to full scale, so it repeats every 2.3 s with z unchanged.
        xAni = DOTween.Sequence()
            .AppendInterval(2)
            .Append(this.transform.DOScale(new Vector3(vOwn.x * 0.9f, vOwn.y * 1.1f, vOwn.z), 0.1f))
            .Append(this.transform.DOScale(new Vector3(vOwn.x * 1.1f, vOwn.y * 0.9f, vOwn.z), 0.1f))
            .Append(this.transform.DOScale(new Vector3(vOwn.x * 1f, vOwn.y * 1f, vOwn.z), 0.1f).SetEase(Ease.OutBack))
            .SetLoops(-1, LoopType.Restart);

    }
}
