/*
 * Makes the owner wobble when pressed, but only while the current screen matches the serialized
 * ScreenName. A PointerDown EventTrigger added in Awake calls PointerClick, which plays the
 * optional tap sound and runs a 0.3 s squash sequence based on the scale captured in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class TapOwner : MonoBehaviour
{
    [SerializeField] private AudioClip acTap;

    [SerializeField] private string ScreenName;

    private Sequence xAni;

    private BoxCollider2D xBoxCollider2D;
    private Vector3 v3;

    void Awake()
    {
        var entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback.AddListener((data)=> PointerClick());
        gameObject.AddComponent<EventTrigger>().triggers.Add(entry);

        xBoxCollider2D = this.GetComponent<BoxCollider2D>();
        v3 = this.transform.localScale;
    }

    void OnEnable()
    {

    }

    void Start()
    {

    }

    void Update()
    {
    }
    

    void OnDisable()
    {
        // Puts back the base scale in case the object is disabled partway through the wobble.
        this.transform.localScale = v3;
    }





    public void PointerClick()
    {
        if (CD.C_ScreenName != ScreenName) return;
        if (acTap)
        {
            SE.Play(acTap);
        }
        Animation();
    }

    private void Animation()
    {
        // The collider stays off while the tween runs and is switched back on in OnComplete.
        xBoxCollider2D.enabled = false;

        xAni = DOTween.Sequence()
        .Append(this.transform.DOScale(new Vector3(v3.x * 1.1f, v3.y * 0.9f, v3.z), 0.1f))
        .Append(this.transform.DOScale(new Vector3(v3.x * 0.95f, v3.y * 1.05f, v3.z), 0.1f))
        .Append(this.transform.DOScale(v3, 0.1f))
        .OnComplete(() => { xBoxCollider2D.enabled = true; });
    }
}
