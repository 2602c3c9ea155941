/*
 * On enable, plays a pop-out motion and then destroys the object. It jumps 10 units right at once,
 * slides a further random 20 to 69 units right over 0.3 seconds while bouncing 10 down, waits 1.5
 * seconds, and is destroyed.
 */
using UnityEngine;
using DG.Tweening;

public class CreationFlour : MonoBehaviour
{
    void Awake()
    {
    }

    private void OnEnable()
    {
        CrateAnimation();
    }

    void Update()
    {
    }

    private void OnDisable()
    {
    }

    void CrateAnimation ()
    {
        int rDistance = Random.Range(20 , 70);

        DOTween.Sequence().Append(
            transform.DOLocalMoveX(10 , 0).SetRelative()
        ).Append(
            transform.DOLocalMoveX(rDistance , 0.3f).SetRelative()
        ).Join(
            transform.DOLocalMoveY(-10 , 0.3f).SetEase(Ease.OutBounce)
        ).AppendInterval(1.5f).OnComplete(
            () => {
                Destroy(gameObject);
            }
        );
    }
}
