/*
 * Gives a UI button a pressed-in look by moving xObject down by xDown in local space on pointer
 * down and back on pointer up. Awake adds an EventTrigger at runtime to wire both handlers and
 * caches the two positions, so xObject and a Button on this object must exist by then.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonActionPush : MonoBehaviour
{
    /// <summary> 変位させるボタンの gameObject </summary>
    public GameObject xObject;
    /// <summary> 押した時に変位してほしい量 </summary>
    public float xDown;

    Button xButton;
    Vector2 xPosUp;
    Vector2 xPosDown;

    void Awake()
    {
        // 【ボタンをクリックした】イベントを作り、ボタン本体にトリガーを登録します
        // https://docs.unity3d.com/jp/2018.2/ScriptReference/EventSystems.EventTrigger.Entry-ctor.html

        var trgDown = new EventTrigger.Entry();
        trgDown.eventID = EventTriggerType.PointerDown;
        trgDown.callback.AddListener((data) => PointerDown());

        var trgUp = new EventTrigger.Entry();
        trgUp.eventID = EventTriggerType.PointerUp;
        trgUp.callback.AddListener((data) => PointerUp());

        EventTrigger trigger = this.gameObject.AddComponent<EventTrigger>();
        trigger.triggers.Add(trgDown);
        trigger.triggers.Add(trgUp);

        xButton = GetComponent<Button>();
        // ボタンのローカル位置を退避
        xPosUp = xObject.transform.localPosition;
        // Only y changes: with xPosUp (0, 10) and xDown 4, xPosDown is (0, 6). Assigning this
        // Vector2 to localPosition later sets z to 0.
        xPosDown = new Vector2(xPosUp.x, xPosUp.y - xDown);
    }
    private void Start()
    {
    }

    /// <summary> ボタンが押下された時のイベント </summary>
    public void PointerDown()
    {
        // A disabled or non-interactable button stays put; if it turns non-interactable while
        // held, PointerUp also returns early and xObject stays down.
        if (xButton.enabled == false || xButton.interactable == false ) { return; }
        xObject.transform.localPosition = xPosDown;
    }

    /// <summary> ボタンが離された時のイベント </summary>
    public void PointerUp()
    {
        if (xButton.enabled == false || xButton.interactable == false ) { return; }
        xObject.transform.localPosition = xPosUp;
    }


}
