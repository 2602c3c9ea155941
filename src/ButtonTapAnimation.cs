/*
 * Plays press, cancel and release scale bounces on a Button through an EventTrigger added in
 * Awake. bArea tracks whether the pointer counts as over the object, and bPush tracks whether a
 * press began there; together they decide which animation PointerExit and PointerUp start. Every
 * tween targets an absolute scale and ends at Vector3.one, and no animation plays while the Button
 * is disabled or not interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ButtonTapAnimation : MonoBehaviour
{
    private Button xButton; // Buttonコンポーネントを取得
    private bool bPush; // 押された判定
    private bool bArea; // 範囲判定

    private void Awake()
    {
        // タッチ動作
        var eventTriggerPointerEnter = new EventTrigger.Entry
        {
            eventID = EventTriggerType.PointerEnter
        };
        eventTriggerPointerEnter.callback.AddListener((data) => { PointerEnter(); });
        var eventTriggerPointerDown = new EventTrigger.Entry
        {
            eventID = EventTriggerType.PointerDown
        };
        eventTriggerPointerDown.callback.AddListener((data) => { PointerDown(); });
        var eventTriggerPointerExit = new EventTrigger.Entry
        {
            eventID = EventTriggerType.PointerExit
        };
        eventTriggerPointerExit.callback.AddListener((data) => { PointerExit(); });
        var eventTriggerPointerUp = new EventTrigger.Entry
        {
            eventID = EventTriggerType.PointerUp
        };
        eventTriggerPointerUp.callback.AddListener((data) => { PointerUp(); });
        var trigger = gameObject.AddComponent<EventTrigger>();
        trigger.triggers.Add(eventTriggerPointerEnter);
        trigger.triggers.Add(eventTriggerPointerDown);
        trigger.triggers.Add(eventTriggerPointerExit);
        trigger.triggers.Add(eventTriggerPointerUp);

        // A Button on the same object is needed, since ButtonAnimation reads xButton's enabled and
        // interactable state on every call.
        xButton = GetComponent<Button>();
    }
    private void OnEnable()
    {
        
    }
    private void Start()
    {

    }
    private void Update()
    {
        
    }
    private void OnDisable()
    {
    }

    // ポインタが触れた時
    private void PointerEnter()
    {
        bArea = true;
    }
    // 押された時
    private void PointerDown()
    {
        // bPush is set only when the pointer entered first, but the Push shrink to 0.95 plays
        // either way.
        if(bArea) bPush = true; // フラグ切り替え

        ButtonAnimation("Push");
    }
    // ポインタが外れた時
    private void PointerExit()
    {
        // bArea is cleared only when the pointer leaves during a press; leaving without a press
        // keeps it true. A press that leaves plays the Cancel sequence: a dip to 0.9, an overshoot
        // to 1.1, then a settle at one over 0.3 s.
        if (bPush) bArea = false;
        if (bPush == false) return;
        
        ButtonAnimation("Cancel");
    }
    // 離れた時
    private void PointerUp()
    {
        // bPush is cleared before the check, so every release ends the press; the Fixed bounce to
        // 1.05 and back plays only if the pointer did not leave while pressed.
        bPush = false; // フラグ切り替え

        if (bArea == false) return;

        ButtonAnimation("Fixed");
    }

    // ボタンのアニメーション
    private void ButtonAnimation(string _sAction)
    {
        // クリック可能な時のみ実行
        if (xButton.enabled == false || xButton.interactable == false) return;

        switch (_sAction)
        {
            case "Push":
                DOTween.Sequence()
                .Append(transform.DOScale(new Vector3(0.95f, 0.95f, 0.95f), 0.1f));
                break;
            case "Cancel":
                DOTween.Sequence()
                .Append(transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.1f))
                .Append(transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f))
                .Append(transform.DOScale(Vector3.one, 0.1f));
                break;
            case "Fixed":
                DOTween.Sequence()
                .Append(transform.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 0.1f))
                .Append(transform.DOScale(Vector3.one, 0.1f));
                break;
        }
    }
}
