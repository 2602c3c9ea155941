/*
 * Animates one harvested sheaf and reports it twice to the FlourMachine on its parent:
 * AddWheatSystem right away for the count, and AddWheat when the animation ends for the display,
 * after which the sheaf destroys itself. The sheaf hops up 10 with a bounce, rests half a second,
 * rises another 20, then moves to local (0, 20, 0) and (0, 10, 0).
 */
using UnityEngine;
using DG.Tweening;

public class Wheat_Sheaf : MonoBehaviour
{
    void Awake()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    private void OnDisable()
    {
    }

    public void GetSheafStart()
    {
        // Wheat calls this right after parenting the sheaf, so transform.parent is already the
        // directory that holds the FlourMachine.
        transform.parent.GetComponent<FlourMachine>().AddWheatSystem();
        HarvestAnimation();
    }

    void HarvestAnimation ()
    {
        DOTween.Sequence().Append(
            transform.DOLocalMoveY(10, 0.2f).SetRelative().SetEase(Ease.OutBack)
        ).AppendInterval(0.5f).Append(
            transform.DOLocalMoveY(20, 0.15f).SetRelative()
        ).Append(
            transform.DOLocalMove(new Vector3(0 , 20 , 0) , 0.15f)
        ).Append(
            transform.DOLocalMove(new Vector3(0 , 10 , 0) , 0.1f)
        ).OnComplete(
            () => {
                Debug.Log(" this.transform.parent：" + transform.parent.name);
                transform.parent.GetComponent<FlourMachine>().AddWheat();
                Destroy(gameObject);
            }
        );
    }
}
