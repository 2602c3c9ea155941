/*
 * Pages a horizontal scroll view across three pages and keeps a "page/3" label in step. Start
 * places the view at the right end, which is page 0. MoveScroll maps page 0 to 1, page 1 to 0.5
 * and any other value to 0. It fades the canvas group out during the 0.2 s scroll, then back in
 * over 0.2 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx.Triggers;

public class PopRecipeBook : MonoBehaviour
{
    [SerializeField]
    private ScrollRect scrollRect;
    [SerializeField]
    private CanvasGroup canvasGroup;
    [SerializeField]
    private Text textPage;

    private int iPage = 0;

    void Awake()
    {

    }

    void Start()
    {
        scrollRect.horizontalNormalizedPosition = 1;
        // iPage starts at 0, so the label reads "1/3".
        textPage.text = (iPage + 1).ToString() + "/3";
    }


    public void MoveScroll(int i)
    {
        iPage = i;
        textPage.text = (iPage + 1).ToString() + "/3";
        switch (i)
        {
            case 0:
                DOTween.Sequence()
                    .Append(scrollRect.DOHorizontalNormalizedPos(1, 0.2f))
                    .Join(canvasGroup.DOFade(0, 0.2f))
                    .Append(canvasGroup.DOFade(1, 0.2f));
                break;
            case 1:
                DOTween.Sequence()
                    .Append(scrollRect.DOHorizontalNormalizedPos(0.5f, 0.2f))
                    .Join(canvasGroup.DOFade(0, 0.2f))
                    .Append(canvasGroup.DOFade(1, 0.2f));
                break;
            // Any index other than 0 or 1 scrolls to the left end, but the label still shows i+1,
            // so i = 5 reads "6/3".
            default:
                DOTween.Sequence()
                    .Append(scrollRect.DOHorizontalNormalizedPos(0, 0.2f))
                    .Join(canvasGroup.DOFade(0, 0.2f))
                    .Append(canvasGroup.DOFade(1, 0.2f));
                break;
        }
    }
}
