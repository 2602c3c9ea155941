/*
 * Each time the object is enabled, moves it along a fixed path with a DOTween sequence and
 * switches its animations, then advances the tutorial. The previous sequence is killed first, so
 * enabling again restarts the walk from the current position.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Tutorial_Move_List : MonoBehaviour {

    [SerializeField] GameObject PointA;
    [SerializeField] GameObject PointB;

    private Animator animator;
	private SpriteRenderer srOwn;
    private Transform rtOwn;

    private Sequence xAni;

    void Awake () {	
        animator = GetComponent<Animator>();
		srOwn = GetComponent<SpriteRenderer>();
        rtOwn = GetComponent<Transform>();
    }

    void OnEnable () {
        xAni.Kill();
        StartCoroutine(Move());
    }

    void Start () {
    }

	void Update () {
	}

    void OnDisable () {
    }


    private IEnumerator Move()
    {
        animator.Play("Back_Walk");

        // Timeline: 4 s to PointA, then 2 s to PointB, then switch to waiting and hold for 3 s.
        // About 9 s after enabling, PopTutorial's Event_Tutorial advances and Front_Stop plays.
        // Target positions are read when the sequence is built.
        xAni    = DOTween.Sequence()
                    .Append(rtOwn.DOMove(PointA.transform.position, 4))
                    .Append(rtOwn.DOMove(PointB.transform.position, 2))
                    .AppendCallback(()=>{ animator.Play("waiting"); })
                    .AppendInterval(3)
                        .OnComplete(()=> {
                            GameObject.Find("PopTutorial").GetComponent<Event_Tutorial>().ActionTutorial();
                            animator.Play("Front_Stop");
                        }); 
        // The coroutine ends at once; the sequence keeps running on its own.
        yield break;
    }
}
