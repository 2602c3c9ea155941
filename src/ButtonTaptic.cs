/*
 * Calls Taptic.Light as soon as the pointer goes down on the object, through an EventTrigger added
 * in Awake, so the feedback comes on press rather than on click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ButtonTaptic : MonoBehaviour
{
    private Button xButton; // Buttonコンポーネント

    private void Awake()
    {
        // タッチ動作
        var eventTriggerPointerDown = new EventTrigger.Entry
        {
            eventID = EventTriggerType.PointerDown
        };
        eventTriggerPointerDown.callback.AddListener((data) => { PointerDown(); });
        var trigger = gameObject.AddComponent<EventTrigger>();
        trigger.triggers.Add(eventTriggerPointerDown);
        // The Button is required here, because PointerDown reads its enabled and interactable
        // state and skips the feedback when either is false.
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

    // 押された時の処理
    private void PointerDown()
    {
        // クリック可能な時のみ実行
        if (xButton.enabled == false || xButton.interactable == false) return;

        // フィードバック
        Taptic.Light();
    }
}
