/*
 * Bobs the object up and down around the local position captured in Awake. Enabling starts an
 * endless yoyo tween that rises 3 units over 9 seconds, and disabling kills the tween and puts the
 * object back.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BreadFloat : MonoBehaviour
{
    private Sequence xAni;

    private Vector3 v3Pos;

    void Awake()
    {
        v3Pos = this.transform.localPosition;
    }

    void OnEnable()
    {
        FloatObject();
    }

    void Start()
    {

    }

    void Update()
    {

    }


    void OnDisable()
    {
        xAni.Kill();
        this.transform.localPosition = v3Pos;
    }





    private void FloatObject()
    {
        this.transform.localPosition = v3Pos;
        xAni = DOTween.Sequence()
            .Append(this.transform.DOLocalMoveY(v3Pos.y + 3, 9).SetEase(Ease.Flash, 3))
            .SetLoops(-1, LoopType.Yoyo);
    }
}
