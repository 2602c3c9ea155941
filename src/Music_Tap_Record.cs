/*
 * Makes a record-shaped button that selects background music. Tapping stores the object's name as
 * the current track in DB.D_BGM, switches the music, starts a spin animation and asks every
 * sibling to stop its own. On enable the button hides itself unless an interior entry keyed by its
 * name is owned, and it spins if it is already the current track. bActive tracks whether a spin is
 * running, so Reload only stops records that are playing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Music_Tap_Record : MonoBehaviour
{
    RectTransform gCover;
    RectTransform gRecord;
    Sequence xAni;

    bool bActive = false;

    void Awake()
    {
        gCover = transform.Find("imgCover").GetComponent<RectTransform>();
        gRecord = transform.Find("imgRecord").GetComponent<RectTransform>();

        if (gameObject.GetComponent<Button>() != null)
        {
            gameObject.GetComponent<Button>().onClick.AddListener(TapActions);
        }
    }

    void OnEnable()
    {
        UnlockShow();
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
        xAni.Kill();
        Reload();
    }

    /// <summary>
    /// Expects every child of the parent to carry this component, since each child's Reload is
    /// called through GetComponent.
    /// </summary>
    public void AllReload()
    {
        foreach (Transform child in gameObject.transform.parent)
        {
            child.GetComponent<Music_Tap_Record>().Reload();
        }
    }

    public void Reload()
    {
        Debug.Log("D_BGM ：" + DB.D_BGM);

        if (DB.D_BGM == name)
        {
            return;
        }

        if (!bActive) return;

        StopAnimation();
    }

    void TapActions()
    {
        if (DB.D_BGM == name)
        {
            return;
        }

        DB.D_BGM = name;
        BGM.Change(name);
        PlayAnimation();
        AllReload();
    }


    void UnlockShow()
    {
        if (!DB.D_InteriorHave.ContainsKey("other@music@" + gameObject.name))
        {
            gameObject.SetActive(false);
        }

        if (DB.D_BGM == name)
        {
            PlayAnimation();
        }
    }

    /// <summary>
    /// Slides the cover to x -20 and the record to x 10 over 0.3s, then loops a 2s full turn
    /// forever. Rotation is reset first so each start begins upright.
    /// </summary>
    void PlayAnimation()
    {
        bActive = true;
        gRecord.transform.localRotation = Quaternion.identity;

        gCover.DOLocalMoveX(-20f, 0.3f);
        gRecord.DOLocalMoveX(10f, 0.3f);

        xAni = DOTween.Sequence()
        .Append(gRecord.DOLocalRotate(new Vector3(0f, 0f, 359f), 2f, RotateMode.FastBeyond360))
        .SetLoops(-1, LoopType.Restart);
    }

    void StopAnimation()
    {
        bActive = false;

        gCover.DOLocalMoveX(0f, 0.2f);
        gRecord.DOLocalMoveX(0f, 0.2f);
        xAni.Kill();
    }
}
