/*
 * Fades a backdrop's CanvasGroup in each time the object is enabled. On close it waits 0.2
 * seconds, then fades out and deactivates the object, but only if PopOpenCount is below 1 at that
 * moment.
 */
using UnityEngine;
using DG.Tweening;

public class PopBackFilter : MonoBehaviour
{
    CanvasGroup canvasGroup;
    public int PopOpenCount { get; set; }

    void Awake()
    {
        CreateCanvasGroup();
    }

    void Start()
    {

    }

    void OnEnable()
    {
        FilterAnimation(true);
    }

    public void Filter_Close()
    {
        // PopOpenCount is read when the delayed call runs, not when Filter_Close is called.
        Invoke("FilterCloseSystem", 0.2f);
    }

    void FilterCloseSystem()
    {
        if (PopOpenCount < 1)
        {
            FilterAnimation(false);
        }
    }

    //Filter가 반짝이는 Fade 연출
    void FilterAnimation(bool b)
    {
        if (b)
        {
            canvasGroup.alpha = 0;
            canvasGroup.DOFade(1, 0.3f);
        }
        else
        {
            canvasGroup.DOFade(0, 0.2f).OnComplete(() =>
            {
                // The object is deactivated only after the fade completes, so the filter stays
                // visible until its alpha reaches 0.
                gameObject.SetActive(false);
            });
        }
    }

    void CreateCanvasGroup()
    {
        //canvasGroup이 없을시 생성
        if (GetComponent<CanvasGroup>() == null)
        {
            gameObject.AddComponent<CanvasGroup>();
        }
        canvasGroup = GetComponent<CanvasGroup>();
    }
}
