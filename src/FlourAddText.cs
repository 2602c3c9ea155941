/*
 * On enable, moves the object to local Y 10 over 0.15 seconds, waits half a second, then destroys
 * it. The Y target is absolute, not relative.
 */
using UnityEngine;
using DG.Tweening;

public class FlourAddText : MonoBehaviour {

	void Awake () {
	}

	void OnEnable () {
        HarvestAnimation();
    }

	void Start () {
	}

	void Update () {
	}

	void OnDisable () {
	}

    void HarvestAnimation()
    {
        DOTween.Sequence().Append(
            transform.DOLocalMoveY(10 , 0.15f)
        ).AppendInterval(0.5f).OnComplete(
            () => {
                Destroy(gameObject);
            }
        );
    }
}
