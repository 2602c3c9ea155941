/*
 * Plays a one-shot disco stage show on every enable. A single DOTween sequence raises the center
 * stand, starts the machine, stand and character animators, and raises four colored pieces. It
 * then lets the pieces bob for 12 seconds before sending everything down and stopping the
 * animators. The RectTransforms are cached in Awake because the sequence and its helpers move them
 * by anchored Y.
 */
using DG.Tweening;
using UnityEngine;

public class Stage : MonoBehaviour
{
    [SerializeField] private GameObject gCenter;
    [SerializeField] private GameObject gPink, gGreen, gYellow, gPurple;

    //---------------------------------------------------------
    RectTransform rtCenter, rtPink, rtGreen, rtYellow, rtPurple;

    [SerializeField] private Animator aniCharacter;
    [SerializeField] private Animator aniDiscoMachin;
    [SerializeField] private Animator aniCenterStand;

    Sequence aniPink, aniGreen, aniYellow, aniPurple;

    //---------------------------------------------------------
    void Awake ()
    {
        rtCenter = gCenter.GetComponent<RectTransform>();
        rtPink = gPink.GetComponent<RectTransform>();
        rtGreen = gGreen.GetComponent<RectTransform>();
        rtYellow = gYellow.GetComponent<RectTransform>();
        rtPurple = gPurple.GetComponent<RectTransform>();
    }
    void OnEnable()
    {
        DiscoStart();
    }
    void Start() { }
    void Update() { }

    //---------------------------------------------------------
    void DiscoStart()
    {
        // Measured from enable, the center rises from 0 to 3s and the animators start at 4s. The
        // colored pieces rise from 4 to 8s and bob from 8 to 20s, lowering begins at 20s, and the
        // animators stop at 22s. Back-to-back AppendCallbacks fire at the same moment, in the
        // order listed.
        DOTween.Sequence().Append(rtCenter.DOAnchorPosY(0f, 3f)).AppendInterval(1f).AppendCallback(
            () => 
            {
                aniDiscoMachin.Play("Play", 0, 0);
            }).AppendCallback(
            () => 
            {
                aniCenterStand.Play("Play", 0, 0);
            }).AppendCallback(
            () => 
            {
                aniCharacter.Play("Turn", 0, 0);
            }).Append(
            rtPink.DOAnchorPosY(0f, 4f)).Join(
            rtGreen.DOAnchorPosY(0f, 4f)).Join(
            rtYellow.DOAnchorPosY(0f, 4f)).Join(
            rtPurple.DOAnchorPosY(0f, 4f)).AppendCallback(
            () => 
            {
                DiscoTime(true);
            }).AppendInterval(12).AppendCallback(
            () => 
            {
                DiscoTime(false);
            }).AppendCallback(
            () => 
            {
                DiscoEnd();
            }).AppendInterval(2f).AppendCallback(
            () => 
            {
                aniDiscoMachin.Play("Stop", 0, 0);
            }).AppendCallback(
            () => 
            {
                aniCenterStand.Play("Stop", 0, 0);
            }).AppendCallback(
            () => 
            {
                aniCharacter.Play("BackTurn", 0, 0);
            });
    }
    void DiscoEnd()
    {
        // Three separate sequences stagger the descent to Y -160. Yellow and purple move at once,
        // pink and green after 1s, and the center after 3s, so the center arrives last, 7s after
        // DiscoEnd runs.
        DOTween.Sequence().Append(rtYellow.DOAnchorPosY(-160f, 4f)).Join(rtPurple.DOAnchorPosY(-160f, 4f));

        DOTween.Sequence().Append(rtPink.DOAnchorPosY(-160f, 4f)).Join(rtGreen.DOAnchorPosY(-160f, 4f)).SetDelay(1f);

        DOTween.Sequence().Append(rtCenter.DOAnchorPosY(-160f, 4f)).SetDelay(3);
    }
    void DiscoTime(bool b)
    {
        if(b)
        {
            // Each piece's bob height and durations are drawn once here and repeated on every
            // loop. The integer Random.Range(5, 10) gives 5 to 9, and each duration falls between
            // 1 and 3 seconds.
            aniPink = DOTween.Sequence().Append(rtPink.DOAnchorPosY(Random.Range(5, 10), Random.Range(1f, 3f))).
                Append(rtPink.DOAnchorPosY(0f, Random.Range(1f, 3f))).SetLoops(-1);

            aniGreen = DOTween.Sequence().Append(rtGreen.DOAnchorPosY(Random.Range(5, 10), Random.Range(1f, 3f))).
                Append(rtGreen.DOAnchorPosY(0f, Random.Range(1f, 3f))).SetLoops(-1);

            aniYellow = DOTween.Sequence().Append(rtYellow.DOAnchorPosY(Random.Range(5, 10), Random.Range(1f, 3f))).
                Append(rtYellow.DOAnchorPosY(0f, Random.Range(1f, 3f))).SetLoops(-1);

            aniPurple = DOTween.Sequence().Append(rtPurple.DOAnchorPosY(Random.Range(5, 10), Random.Range(1f, 3f))).
                Append(rtPurple.DOAnchorPosY(0f, Random.Range(1f, 3f))).SetLoops(-1);
        }
        else
        {
            // Killing the loops leaves each piece wherever its bob stopped, and DiscoEnd, called
            // right after, lowers it from that point.
            aniPink.Kill();
            aniGreen.Kill();
            aniYellow.Kill();
            aniPurple.Kill();
        }
    }
}
