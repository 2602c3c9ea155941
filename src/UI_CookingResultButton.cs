/*
 * Reveals the result buttons for a cooking grade. The panel slides up and fades in, and the button
 * group for the grade turns on. When the tween finishes, an ad button pops in, followed by a hint
 * text. Default returns every piece to its hidden start pose on enable, on disable and before
 * SendPerfectButton shows the Perfect group. While the Tutorial flag is false, every grade is
 * shown as Good and no ad button or hint appears.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_CookingResultButton : MonoBehaviour
{
    [SerializeField]
    private GameObject gr_PerfectButtons;
    [SerializeField]
    private GameObject gr_GoodButtons;
    [SerializeField]
    private GameObject gr_MissButtons;

    [SerializeField]
    private GameObject gBtnGoodAd;
    [SerializeField]
    private GameObject gBtnMissAd;

    [SerializeField]
    private GameObject popTextSide;
    [SerializeField]
    private GameObject popTextBottom;

    void Awake()
    {

    }

    void OnEnable()
    {
        Default();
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
        Default();
    }

    public void Send_ButtonShow(string _sQuality)
    {
        _sQuality = EventClass.GetBool("Tutorial") ? _sQuality : "Good";
        ButtonsObject(_sQuality).SetActive(true);

        // The ad button is hidden here so it can only appear through AdButtonShow after the
        // slide-in completes.
        if (_sQuality == "Good")
        {
            gBtnGoodAd.SetActive(false);
        }
        else if (_sQuality == "Miss")
        {
            gBtnMissAd.SetActive(false);
        }

        DOTween.Sequence()
        .Append(GetComponent<RectTransform>().DOAnchorPosY(0, 0.5f))
        .Join(GetComponent<CanvasGroup>().DOFade(1f, 0.3f))
        .OnComplete(() =>
        {
            AdButtonShow(_sQuality);
        });
    }

    public void SendPerfectButton()
    {
        Default();
        Send_ButtonShow("Perfect");
    }

    void AdButtonShow(string _sQuality)
    {
        if (!EventClass.GetBool("Tutorial"))
        {
            return;
        }

        // The Good ad button grows from 0.8 to full scale over 1.5s and the Miss one over 0.3s,
        // both with an overshooting ease, before the hint text appears.
        if (_sQuality == "Good")
        {
            gBtnGoodAd.SetActive(true);
            gBtnGoodAd.GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 0.8f);

            DOTween.Sequence()
            .Append(gBtnGoodAd.GetComponent<RectTransform>().DOScale(1f, 1.5f).SetEase(Ease.OutBack))
            .OnComplete(() =>
            {
                PopTextAd(_sQuality);
            });
        }
        else if (_sQuality == "Miss")
        {
            gBtnMissAd.SetActive(true);
            gBtnMissAd.GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 0.8f);

            DOTween.Sequence()
            .Append(gBtnMissAd.GetComponent<RectTransform>().DOScale(1f, 0.3f).SetEase(Ease.OutBack))
            .OnComplete(() =>
            {
                PopTextAd(_sQuality);
            });
        }
    }

    /// <summary>
    /// Good slides the side text to x -30 and Miss lifts the bottom text to y 60. Each text fades
    /// in over 0.5s from the pose Default set.
    /// </summary>
    void PopTextAd(string _sQuality)
    {
        if (_sQuality == "Good")
        {
            popTextSide.GetComponent<RectTransform>().DOAnchorPosX(-30f, 1f).SetEase(Ease.OutBack);
            popTextSide.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
        }
        else if (_sQuality == "Miss")
        {
            popTextBottom.GetComponent<RectTransform>().DOAnchorPosY(60f, 1f).SetEase(Ease.OutBack);
            popTextBottom.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
        }
    }

    void Default()
    {
        // Zero-duration tweens set the start poses at once: the panel at y -30 and transparent,
        // the side text at x -10 and the bottom text at y 45, both texts transparent.
        GetComponent<RectTransform>().DOAnchorPosY(-30f, 0f);
        GetComponent<CanvasGroup>().DOFade(0f, 0f);

        popTextSide.GetComponent<RectTransform>().DOAnchorPosX(-10f, 0f);
        popTextSide.GetComponent<CanvasGroup>().DOFade(0f, 0f);

        popTextBottom.GetComponent<RectTransform>().DOAnchorPosY(45f, 0f);
        popTextBottom.GetComponent<CanvasGroup>().DOFade(0f, 0f);

        if (gr_PerfectButtons.activeSelf)
        {
            gr_PerfectButtons.SetActive(false);
        }
        if (gr_GoodButtons.activeSelf)
        {
            gr_GoodButtons.SetActive(false);
        }
        if (gr_MissButtons.activeSelf)
        {
            gr_MissButtons.SetActive(false);
        }
    }

    GameObject ButtonsObject(string _sQuality)
    {
        switch (_sQuality)
        {
            case "Perfect":
                return gr_PerfectButtons;
            case "Good":
                return gr_GoodButtons;
            case "Miss":
                return gr_MissButtons;
            default:
                return null;
        }
    }
}
