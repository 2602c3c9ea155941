/*
 * Animates this panel's Footer in on every enable and out on Close. After the exit the panel
 * deactivates itself, so the next enable replays the entrance.
 */
using UnityEngine;
using DG.Tweening;

public class UI_Make : MonoBehaviour
{
    [SerializeField]
    GameObject ui_Make_GradeUp;
    GameObject gFooter;

    void Awake()
    {
        gFooter = transform.Find("Footer").gameObject;
    }

    void OnEnable()
    {
        Show(true);
    }

    void Start () {
		
	}
	
	void Update () {
		
	}

    public void Close()
    {
        Show(false);
    }

    public void Show(bool b)
    {
        MakeMode(b);
    }

    void MakeMode(bool b)
    {
        float _time = 0.15f;

        if (b)
        {
            // The zero-length first step snaps the footer invisible and 10 units low, then it
            // fades in and rises to 0 over 0.15 s.
            DOTween.Sequence()
                .Append(gFooter.GetComponent<CanvasGroup>().DOFade(0f, 0f))
                .Join(gFooter.GetComponent<RectTransform>().DOAnchorPosY(-10f, 0f))
                .Append(gFooter.GetComponent<CanvasGroup>().DOFade(1f, _time))
                .Join(gFooter.GetComponent<RectTransform>().DOAnchorPosY(0f, _time));
        }
        else
        {
            // The panel deactivates only once the 0.15 s fade-out and drop have finished.
            DOTween.Sequence()
                .Append(gFooter.GetComponent<CanvasGroup>().DOFade(0f, _time))
                .Join(gFooter.GetComponent<RectTransform>().DOAnchorPosY(-10f, _time))
                .OnComplete(() => { gameObject.SetActive(false); });
        }
    }

}
