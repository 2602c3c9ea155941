/*
 * Makes this object or its parent hop in a loop: squash, stretch while rising, settle, fall, then
 * a landing squash. The position and scale captured in Awake are restored on disable.
 */
using DG.Tweening;
using UnityEngine;

public class AnimationJump : MonoBehaviour
{

    [SerializeField] bool Parrent;
    private GameObject obj;
    private Sequence xAni;

    private Vector3 v3p;
    private Vector3 v3s;

    void Awake()
    {
        // With Parrent set, the parent's transform is animated instead, so the object must then
        // have a parent.
        obj = Parrent ? this.transform.parent.gameObject : this.transform.gameObject;
        v3p = obj.transform.localPosition;
        v3s = obj.transform.localScale;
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
        obj.transform.localScale = v3s;
        obj.transform.localPosition = v3p;
        xAni.Kill();
    }

    private void Animation()
    {

        // One cycle is 1 s idle, six 0.2 s steps and another 1 s idle, 3.2 s in all; Join runs the
        // 3-unit rise alongside the stretch.
        xAni = DOTween.Sequence()
            .AppendInterval(1)
            .Append(obj.transform.DOScale(new Vector3(v3s.x * 1.1f, v3s.y * 0.9f, v3s.z), 0.2f))
            .Append(obj.transform.DOScale(new Vector3(v3s.x * 0.9f, v3s.y * 1.1f, v3s.z), 0.2f))
            .Join(obj.transform.DOLocalMoveY(v3p.y + 3, 0.2f).SetEase(Ease.OutSine))
            .Append(obj.transform.DOScale(new Vector3(v3s.x * 1f, v3s.y * 1f, v3s.z), 0.2f))
            .Append(obj.transform.DOLocalMove(v3p, 0.2f).SetEase(Ease.InSine))
            .Append(obj.transform.DOScale(new Vector3(v3s.x * 1.1f, v3s.y * 0.9f, v3s.z), 0.2f))
            .Append(obj.transform.DOScale(new Vector3(v3s.x * 1f, v3s.y * 1f, v3s.z), 0.2f))
            .AppendInterval(1)
            .SetLoops(-1, LoopType.Restart);

    }


}
