/*
 * Plays a one-shot title logo intro with DOTween. Awake caches the fade groups of the logo icon
 * and title. Start picks the title for the system language, hides the icon and title, shrinks both
 * circles to zero and starts the sequence. The sequence runs its steps one after another, about
 * five seconds in all, and ends with the title fading in.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LogoAnimation : MonoBehaviour
{
        [SerializeField] private GameObject     g_circle_yellow     = default;
        [SerializeField] private GameObject     g_circle_white      = default;
        [SerializeField] private GameObject     g_LogoIcon          = default;
        [SerializeField] private GameObject     g_LogoTitle         = default;
        [SerializeField] private GameObject     g_icon              = default;
        [SerializeField] private GameObject     g_rises             = default;
        [SerializeField] private GameObject     g_stick             = default;
        [SerializeField] private GameObject     g_flag              = default;
        [SerializeField] private GameObject     g_Title_jp          = default;
        [SerializeField] private GameObject     g_Title_en          = default;

        private CanvasGroup cg_LogoIcon;
        private CanvasGroup cg_LogoTitle;

        //システム//-----------------------//
        private void Awake()                                                                    //起動//
        {
            cg_LogoIcon = g_LogoIcon.GetComponent<CanvasGroup>();
            cg_LogoTitle = g_LogoTitle.GetComponent<CanvasGroup>();
        }

        private void Start()                                                                    //スタート//
        {
            LocalizeTitle();
            cg_LogoIcon.alpha = 0;
            cg_LogoTitle.alpha = 0;

            g_circle_yellow.transform.localScale = Vector2.zero;
            g_circle_white.transform.localScale = Vector2.zero;

            LogoTitleAnimation();
        }

        private void	LogoTitleAnimation()
        {
            DG.Tweening.Sequence seq = DOTween.Sequence();
            // The stick jumps 900 up and the flag collapses to zero width with zero duration, so
            // both start out of view and can animate back later in the sequence.
            seq.Append(g_stick.transform.DOLocalMoveY(900, 0.0f).SetRelative()).
            Append(g_flag.transform.DOScaleX(0, 0.0f)).AppendInterval(0.5f).
            Append(g_circle_yellow.transform.DOScale(8, 0.5f)).
            Append(g_circle_white.transform.DOScale(8, 0.3f)).AppendInterval(0.2f).
            Append(g_LogoIcon.transform.DOLocalMoveY(70f, 0.3f).From()).
            Join(cg_LogoIcon.DOFade(1f, 0.2f)).
            Append(g_rises.transform.DOScale(new Vector3(0.1f, -0.1f, 1.0f), 0.2f).SetRelative()).                                     
            Append(g_rises.transform.DOScale(new Vector3(-0.1f, 0.1f, 1.0f), 0.2f).SetEase(Ease.InOutBack).SetRelative()).AppendInterval(0.5f).
            Append(g_stick.transform.DOLocalMoveY(-900, 0.5f).SetRelative()).
            Append(g_icon.transform.DOScale(new Vector3(0.1f, -0.1f, 1.0f), 0.2f).SetRelative()).                                     
            Append(g_icon.transform.DOScale(new Vector3(-0.1f, 0.1f, 1.0f), 0.2f).SetEase(Ease.InOutBack).SetRelative()).AppendInterval(0.3f).
            Append(g_flag.transform.DOScaleX(1, 0.3f)).AppendInterval(0.5f).
            Append(cg_LogoTitle.DOFade(1.0f, 0.3f));
        }

        private void	LocalizeTitle()
        {
            // Only the non-Japanese case changes anything; for Japanese the active states set in
            // the scene stay as they are.
            if(Application.systemLanguage != SystemLanguage.Japanese)
            {
                g_Title_jp.SetActive(false);
                g_Title_en.SetActive(true);
            }
        }
}
