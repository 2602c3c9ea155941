/*
 * Animates a popup panel in and out with DOTween and keeps an open count on a sibling object named
 * popBackFilter. Awake finds that sibling and makes sure a CanvasGroup exists. Each time the
 * object is enabled, PopOpen raises the filter's PopOpenCount, activates the filter and plays the
 * Open_Type animation. PopClose lowers the count, calls Filter_Close and plays the Close_Type
 * animation. Every close animation deactivates this object when its fade finishes, so the next
 * activation opens it again.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PopContents : MonoBehaviour
{
    /// <summary>
    /// Non only fades, with no movement or scaling.
    /// </summary>
    enum Animation_Type
    {
        Fade,
        Up,
        Bottom,
        Right,
        Left,
        Non,
    }

    /// <summary>
    /// Each popup picks its own open and close motion in the Inspector, and both default to sliding
    /// from or to below.
    /// </summary>
    [SerializeField]
    Animation_Type Open_Type = Animation_Type.Bottom;
    [SerializeField]
    Animation_Type Close_Type = Animation_Type.Bottom;

    GameObject PopBackFilter;

    CanvasGroup canvasGroup;

    // Set from a close until the next open, so a second close during the close animation counts nothing.
    bool bClose;

    Ease EaseAni()
    {
        return Ease.Linear;
    }

    /// <summary>
    /// Slide openings last 0.15 s, while slide closes use a fixed 0.2 s.
    /// </summary>
    float Speed
    {
        get
        {
            return 0.15f;
        }
    }

    void Awake()
    {
        // The parent must have a child named popBackFilter that carries a PopBackFilter component,
        // because open and close both use it.
        PopBackFilter = transform.parent.Find("popBackFilter").gameObject;

        CreateCanvasGroup();
    }

    /// <summary>
    /// Opening is driven only by activation, for example PopManager.Open setting this object
    /// active.
    /// </summary>
    void OnEnable()
    {
        PopOpen();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {

    }

    void PopOpen()
    {
        PopBackFilter PBF = PopBackFilter.GetComponent<PopBackFilter>();
        PBF.PopOpenCount = PBF.PopOpenCount + 1;
        // Clearing the flag lets PopClose run once again for this opening.
        bClose = false;

        PopBackFilter.SetActive(true);
        PopAnimation(true);
    }

    public void PopClose()
    {
        // Each opening lowers the count by exactly one, even when close is requested twice, for
        // example by AllHide and by a button.
        if (bClose) return;
        bClose = true;
        PopBackFilter PBF = PopBackFilter.GetComponent<PopBackFilter>();
        PBF.PopOpenCount = PBF.PopOpenCount - 1;

        PopBackFilter.GetComponent<PopBackFilter>().Filter_Close();
        PopAnimation(false);
    }

    /// <summary>
    /// Turning the child off and on again sends OnDisable and then OnEnable to the components on
    /// Contents.
    /// </summary>
    public void Reload()
    {
        if (transform.Find("Contents").gameObject)
        {
            transform.Find("Contents").gameObject.SetActive(false);
            transform.Find("Contents").gameObject.SetActive(true);
        }
    }

    void PopAnimation(bool b)
    {
        // The reset is needed because slide closes leave the panel at ±350, and the From()
        // openings slide back to wherever the panel currently is.
        transform.localPosition = Vector3.zero;
        Animation_Type type;
        if (b)
        {
            // Opening always starts fully transparent so every variant fades in to 1, while a
            // close fades from the current alpha.
            canvasGroup.alpha = 0;
            type = Open_Type;
        }
        else
        {
            type = Close_Type;
        }
        switch (type)
        {
            case Animation_Type.Fade:
                PopAnimationFade(b);
                break;

            case Animation_Type.Up:
                PopAnimationUp(b);
                break;

            case Animation_Type.Bottom:
                PopAnimationBottom(b);
                break;

            case Animation_Type.Left:
                PopAnimationLeft(b);
                break;

            case Animation_Type.Right:
                PopAnimationRight(b);
                break;

            case Animation_Type.Non:
                PopAnimationNon(b);
                break;

            // Any value outside the enum falls back to the fade.
            default:
                PopAnimationFade(b);
                break;
        }
    }

    void PopAnimationFade(bool b)
    {
        if (b)
        {
            // Scale starts at 0.95 and grows to 1 over 0.5 s while alpha reaches 1 in 0.3 s, so
            // this opening takes 0.5 s.
            transform.localScale = new Vector2(0.95f, 0.95f);
            DOTween.Sequence()
                .Append(canvasGroup.DOFade(1, 0.3f))
                .Join(transform.DOScale(Vector2.one, 0.5f).SetEase(EaseAni()));
        }
        else
        {
            // Shrinks to 0.95 and fades out together over 0.3 s, then deactivates.
            DOTween.Sequence()
                .Append(transform.DOScale(new Vector2(0.95f, 0.95f), 0.3f))
                .Join(canvasGroup.DOFade(0, 0.3f).OnComplete(() => gameObject.SetActive(false)));
        }
    }
    void PopAnimationUp(bool b)
    {
        if (b)
        {
            // From() starts the panel at y = 350 and moves it to the current y, which is 0 after
            // the reset. It fades in at the same time over 0.15 s. Bottom, Right and Left mirror
            // this with -350 on Y or ±350 on X.
            DOTween.Sequence()
                .Append(transform.DOLocalMoveY(350, Speed).From().SetEase(EaseAni()))
                .Join(canvasGroup.DOFade(1, Speed));
        }
        else
        {
            // Slides from 0 to y = 350 while fading out over 0.2 s, then deactivates.
            DOTween.Sequence()
                .Append(transform.DOLocalMoveY(350, 0.2f))
                .Join(canvasGroup.DOFade(0, 0.2f).OnComplete(() => gameObject.SetActive(false)));
        }
    }
    void PopAnimationBottom(bool b)
    {
        if (b)
        {
            DOTween.Sequence()
                .Append(transform.DOLocalMoveY(-350, Speed).From().SetEase(EaseAni()))
                .Join(canvasGroup.DOFade(1, Speed));
        }
        else
        {
            DOTween.Sequence()
                .Append(transform.DOLocalMoveY(-350, 0.2f))
                .Join(canvasGroup.DOFade(0, 0.2f).OnComplete(() => gameObject.SetActive(false)));
        }
    }
    void PopAnimationRight(bool b)
    {
        if (b)
        {
            DOTween.Sequence()
                .Append(transform.DOLocalMoveX(350, Speed).From().SetEase(EaseAni()))
                .Join(canvasGroup.DOFade(1, Speed));
        }
        else
        {
            DOTween.Sequence()
                .Append(transform.DOLocalMoveX(350, 0.2f))
                .Join(canvasGroup.DOFade(0, 0.2f).OnComplete(() => gameObject.SetActive(false)));
        }
    }
    void PopAnimationLeft(bool b)
    {
        if (b)
        {
            DOTween.Sequence()
                .Append(transform.DOLocalMoveX(-350, Speed).From().SetEase(EaseAni()))
                .Join(canvasGroup.DOFade(1, Speed));
        }
        else
        {
            DOTween.Sequence()
                .Append(transform.DOLocalMoveX(-350, 0.2f))
                .Join(canvasGroup.DOFade(0, 0.2f).OnComplete(() => gameObject.SetActive(false)));
        }
    }

    void PopAnimationNon(bool b)
    {
        if (b)
        {
            // With no movement, only the 0.15 s fade from alpha 0 is visible.
            DOTween.Sequence()
                .Append(canvasGroup.DOFade(1, 0.15f));
        }
        else
        {
            DOTween.Sequence()
                .Append(canvasGroup.DOFade(0, 0.2f).OnComplete(() => gameObject.SetActive(false)));
        }
    }

    /// <summary>
    /// A CanvasGroup is added when missing, so canvasGroup is set before any fade uses it.
    /// </summary>
    void CreateCanvasGroup()
    {
        if (GetComponent<CanvasGroup>() == null)
            gameObject.AddComponent<CanvasGroup>();

        canvasGroup = GetComponent<CanvasGroup>();
    }
}
