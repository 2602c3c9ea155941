/*
 * Spins the object endlessly around its local z axis, one full turn every 9 seconds, in the
 * direction set by bReverse.
 */
using DG.Tweening;
using UnityEngine;

public class FX_RotateShine : MonoBehaviour
{
    [SerializeField] bool bReverse;

    private Sequence xAni;

    void Awake()
    {

    }

    void OnEnable()
    {
        BallLightAnimation();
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

    private void BallLightAnimation()
    {
        // The rotation is reset on each enable so every run starts from the same angle.
        this.transform.localRotation = new Quaternion(0, 0, 0, 0);

        float f = bReverse ? -360f : 360f;

        xAni = DOTween.Sequence()
            .Append(this.transform.DOLocalRotate(new Vector3(0, 0, f), 9, RotateMode.FastBeyond360))
            .SetLoops(-1);
    }

}
