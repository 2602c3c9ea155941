/*
 * Plays a one-shot squash-and-hop on demand and restores the pose captured in Awake when disabled.
 * The public Jump builds the sequence. Jump(false), run from OnDisable, kills it and resets
 * position and scale.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CharacterAnimation : MonoBehaviour
{
    private Sequence aniJump;
    private Vector3 v3p, v3s;
    private GameObject obj;

    void Awake()
    {
        v3p = this.transform.localPosition;
        v3s = this.transform.localScale;
    }

    void OnEnable()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        Jump(false);
    }





    public void Jump()
    {
        Jump(true);
    }

    private void Jump(bool show)
    {
        if (show == false)
        {
            aniJump.Kill();
            this.transform.localPosition = v3p;
            this.transform.localScale = v3s;
            return;
        }

        // Squash widens by 10% and flattens by 10%, and stretch does the reverse. A scale of
        // (1,1,1) gives (1.1,0.9,1) and (0.9,1.1,1).
        Vector3 squash = new Vector3(v3s.x * 1.1f, v3s.y * 0.9f, v3s.z);
        Vector3 stretch = new Vector3(v3s.x * 0.9f, v3s.y * 1.1f, v3s.z);

        // Five 0.2 s steps, 1 s in all: squash, stretch while rising 3 units, settle while falling
        // back, then a landing squash and recovery. Each Join runs alongside the step before it.
        aniJump = DOTween.Sequence()
        .Append(this.transform.DOScale(squash, 0.2f))
        .Append(this.transform.DOScale(stretch, 0.2f))
        .Join(this.transform.DOLocalMoveY(v3p.y + 3, 0.2f).SetEase(Ease.OutSine))
        .Append(this.transform.DOScale(v3s, 0.2f))
        .Join(this.transform.DOLocalMove(v3p, 0.2f).SetEase(Ease.InSine))
        .Append(this.transform.DOScale(squash, 0.2f))
        .Append(this.transform.DOScale(v3s, 0.2f))
        ;
    }
}
