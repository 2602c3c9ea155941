/*
 * Moves the object back and forth between local x -40 and 40 with a vertical bob, rebuilding the
 * loop on each enable and killing it on disable.
 */
using UnityEngine;
using DG.Tweening;

public class HeartFairyMove : MonoBehaviour
{
    // DOTween
    private Sequence sqFairy;

    private Vector3[] movePaths;

    void Awake()
    {
        
    }

    void OnEnable()
    {
        MovePaths();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        DOTween.Kill(sqFairy);
    }

    void MovePaths()
    {
        Animation();
    }

    void Animation()
    {
        transform.localPosition = new Vector3(-40f,0f,0f);

        sqFairy = DOTween.Sequence()
        .Append(transform.DOLocalMoveX(40f,9f))
        .Join(transform.DOLocalMoveY(-3f,9f).SetEase(Ease.Flash, 10))
        .Append(transform.DOLocalMoveX(-40f,9f))
        .Join(transform.DOLocalMoveY(-3f,9f).SetEase(Ease.Flash, 10))
        .SetLoops(-1);
    }
}
