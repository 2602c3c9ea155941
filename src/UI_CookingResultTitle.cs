/*
 * Shows the title for a cooking grade. The matching title object appears with its sound, the panel
 * drops in with a bounce and fades up, and then a localized comment is written below it. TitleHide
 * puts the panel back at y -75, transparent, with every title and the comment hidden; it runs at
 * Start and on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_CookingResultTitle : MonoBehaviour
{
    [SerializeField]
    private GameObject gPerfect;
    [SerializeField]
    private GameObject gGood;
    [SerializeField]
    private GameObject gMiss;

    [SerializeField]
    private GameObject gComment;

    [SerializeField]
    private AudioClip acPerfect;
    [SerializeField]
    private AudioClip acGood;
    [SerializeField]
    private AudioClip acMiss;

    Text txtComment;
    Sequence xAni;

    void Awake()
    {
        // txtComment is cached once from gComment so CommentShow can set the text without a
        // lookup.
        txtComment = gComment.GetComponent<Text>();
    }

    void OnEnable()
    {

    }

    void Start()
    {
        TitleHide();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {
        // A drop-in still playing stops here, so it cannot bring the old result back later.
        xAni.Kill();
        TitleHide();
    }

    public void Send_TitleShow(string _sQuality)
    {
        TitleShow(_sQuality);
    }

    /// <summary>
    /// An unknown grade turns on no title but still runs the drop-in, and CommentShow then sets an
    /// empty comment.
    /// </summary>
    void TitleShow(string _sQuality)
    {
        switch (_sQuality)
        {
            case "Perfect":
                gPerfect.SetActive(true);
                // Each clip is optional; an unassigned slot plays nothing.
                if (acPerfect) SE.Play(acPerfect);
                break;
            case "Good":
                gGood.SetActive(true);
                if (acGood) SE.Play(acGood);
                break;
            case "Miss":
                gMiss.SetActive(true);
                if (acMiss) SE.Play(acMiss);
                break;
        }

        // The panel falls to y -35 over 1s while fading in over 0.3s; after a 0.1s pause the
        // comment is shown.
        xAni = DOTween.Sequence()
        .Append(GetComponent<RectTransform>().DOLocalMoveY(-35f, 1f).SetEase(Ease.OutBounce))
        .Join(GetComponent<CanvasGroup>().DOFade(1f, 0.3f))
        .AppendInterval(0.1f)
        .OnComplete(()=> 
        {
            gComment.SetActive(true);
            CommentShow(_sQuality);
        });
    }

    void CommentShow(string _sQuality)
    {
        switch (_sQuality)
        {
            case "Perfect":
                txtComment.text = L10N.Key("PerfectDough");
                break;
            case "Good":
                txtComment.text = L10N.Key("PrettyGood");
                break;
            case "Miss":
                txtComment.text = L10N.Key("NextMyBest");
                break;
            default:
                txtComment.text = "";
                break;
        }
    }

    void TitleHide()
    {
        GetComponent<RectTransform>().DOLocalMoveY(-75f, 0f);
        GetComponent<CanvasGroup>().DOFade(0f, 0f);

        if (gPerfect.activeSelf)
        {
            gPerfect.SetActive(false);
        }
        if (gGood.activeSelf)
        {
            gGood.SetActive(false);
        }

        if (gMiss.activeSelf)
        {
            gMiss.SetActive(false);
        }

        gComment.SetActive(false);
    }
}
