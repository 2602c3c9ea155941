/*
 * Gives a UI object press feedback: it shrinks on press, restores when the pointer leaves while
 * held, and bounces on an in-bounds release. It can also call Taptic.Light on press and SE.Play
 * with a clip on release. Awake routes the four pointer events through an added EventTrigger, and
 * the handlers share the bPush, bEnter and bCancel flags. Animation and sound both need an
 * attached Button to be enabled and interactable, and need CD.C_ScreenName to equal sScreenName
 * when that is set. All tweens scale relative to vScl, the scale read on enable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ButtonTapActions : MonoBehaviour
{
    [SerializeField] private bool bAnimation = true; // アニメーション設定
    [SerializeField] private bool bSE = true; // SE設定
    [SerializeField] private bool bTaptic = true; // フィードバック設定

    [SerializeField] private string sScreenName; // スクリーン名
    [SerializeField] private AudioClip acSE; // タップ音
    /// <summary>
    /// These flags last for one press: bPush runs from down to up, bEnter is true while the pointer
    /// is inside, and bCancel is set once the pointer leaves during a press; PointerUp clears bPush
    /// and bCancel.
    /// </summary>
    private bool bPush; // 押された時
    private bool bEnter; // 枠に入った時
    private bool bCancel; // 押下げ解除
    private Vector3 vScl; // 初期サイズ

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
        // A fresh EventTrigger component receives the four entries; the handlers below are private
        // and are reached only through these entries.
        var trigger = gameObject.AddComponent<EventTrigger>();
        trigger.triggers.Add(eventTriggerPointerEnter);
        trigger.triggers.Add(eventTriggerPointerDown);
        trigger.triggers.Add(eventTriggerPointerExit);
        trigger.triggers.Add(eventTriggerPointerUp);

        // 音源の読み込み
        acSE = (acSE == null) ? Resources.Load<AudioClip>("Audio/SE/Click") : acSE;
    }
    private void OnEnable()
    {
        // The scale is captured on every enable and written back on disable, so a press tween cut
        // off by deactivation does not leave the object shrunk.
        vScl = this.transform.localScale; // 大きさを取得 
    }
    private void Start()
    {
        
    }
    private void Update()
    {
        
    }
    private void OnDisable()
    {
        this.transform.localScale = vScl; // 大きさを戻す
    }

    // ポインタが触れた時
    private void PointerEnter()
    {
        // Ignoring enter during a press keeps bEnter false when a held pointer comes back, so that
        // release will not play the Fixed bounce.
        if (bPush) return;
        bEnter = true;
    }
    // 押された時
    private void PointerDown()
    {
        // Push animates only when the pointer entered first and no cancel is pending; Taptic.Light
        // below fires whenever bTaptic is set, without the Button or screen checks.
        if (bAnimation && bEnter && !bCancel)
        {
            ButtonAnimation("Push");
        }
        bPush = true; // フラグ切り替え

        // フィードバック
        if (bTaptic) Taptic.Light();
    }
    // ポインタが外れた時
    private void PointerExit()
    {
        if (bPush) bCancel = true; // フラグ切り替え

        // 押されてたらの処理
        if (bAnimation && bPush)
        {
            ButtonAnimation("Cancel");
        }

        bEnter = false; // フラグ切り替え
    }
    // 離れた時
    private void PointerUp()
    {
        // bTap must be read before bCancel is cleared below; a press that left the object and came
        // back still counts as cancelled, so it gives no sound.
        bool bTap = !bCancel;
        // 押されていた場合の処理
        if (bAnimation && bEnter && bPush && !bCancel)
        {
            ButtonAnimation("Fixed");
        }

        // The flags are reset before the Button and screen checks, so an early return still leaves
        // the next press starting clean.
        bPush = false; // フラグ切り替え
        bCancel = false; // フラグ切り替え

        // クリック可能な時のみ実行
        if (GetComponent<Button>() != null)
        {
            if (GetComponent<Button>().enabled == false || GetComponent<Button>().interactable == false) return;
        }

        // 画面が一致したら実行
        if (sScreenName != "")
        {
            // Processing goes on only when the screen names are equal; an empty sScreenName skips
            // this check.
            if (CD.C_ScreenName == sScreenName) { } else { return; }
        }

        // タップ音
        if (bTap && bSE)
        {
            // The sound plays on an uncancelled release of an enabled, interactable button on its
            // screen.
            SE.Play(acSE);
        }
    }

    // ボタンのアニメーション
    private void ButtonAnimation(string _sAction)
    {
        // クリック可能な時のみ実行
        if (GetComponent<Button>() != null)
        {
            if (GetComponent<Button>().enabled == false || GetComponent<Button>().interactable == false) return;
        }

        // 画面が一致したら実行
        if (sScreenName != "")
        {
            if (CD.C_ScreenName != sScreenName) return;
        }

        switch (_sAction)
        {
            case "Push":
                // Example: a vScl of (2, 2, 1) tweens to (1.9, 1.9, 0.95) over 0.1 s.
                transform.DOScale(new Vector3(vScl.x * 0.95f, vScl.y * 0.95f, vScl.z * 0.95f), 0.1f);
                break;
            case "Cancel":
                transform.DOScale(new Vector3(vScl.x * 1.0f, vScl.y * 1.0f, vScl.z * 1.0f), 0.1f);
                break;
            case "Fixed":
                // Fixed overshoots to 1.1 × vScl and then returns to vScl, taking 0.2 s in total.
                DOTween.Sequence()
                .Append(transform.DOScale(new Vector3(vScl.x * 1.1f, vScl.y * 1.1f, vScl.z * 1.1f), 0.1f))
                .Append(transform.DOScale(new Vector3(vScl.x * 1.0f, vScl.y * 1.0f, vScl.z * 1.0f), 0.1f));
                break;
        }
    }
}
