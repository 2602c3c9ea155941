/*
 * Pages a horizontal ScrollRect with DOTween: Start snaps it to the leftmost page, and ListSwitch
 * slides it to one of three pages.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PopTodoList : MonoBehaviour
{
    #region MEMBER VARIABLES
    [SerializeField]
    private ScrollRect scrollRect;

    #endregion

    #region MONOBEHAVIIOUR
    #region Awake
    private void Awake()
    {
       
    }
    #endregion

    #region Start
    private void Start()
    {
        scrollRect.horizontalNormalizedPosition = 0f;
    }
    #endregion
    public void ListSwitch(int _iMove)
    {
        // Values 1 to 3 pick a page and slide there over 0.15 s; -1, 0 and any other number leave
        // the scroll where it is. Each call starts a new sequence without stopping one already
        // running.
        switch (_iMove)
        {
            case -1:
                break;
            case 0:
                break;
            case 1:
                DOTween.Sequence().Append(scrollRect.DOHorizontalNormalizedPos(0, 0.15f));
                break;
            // Three pages sit at normalized 0, 0.5 and 1.
            case 2:
                DOTween.Sequence().Append(scrollRect.DOHorizontalNormalizedPos(0.5f, 0.15f));
                break;
            case 3:
                DOTween.Sequence().Append(scrollRect.DOHorizontalNormalizedPos(1, 0.15f));
                break;
        }
    }
    #endregion
}
