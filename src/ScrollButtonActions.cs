/*
 * Gives press feedback to buttons inside scrolling content: a shrink on press, a restore on
 * leaving while held, and a bounce on release, all scaled from vScl captured on enable. It also
 * calls Taptic.Light on press and SE.Play with a clip on release. It implements the pointer
 * interfaces directly instead of adding an EventTrigger, which leaves drag events free to reach a
 * parent scroll view. A release more than 5 pixels from the press point counts as a scroll and
 * stays silent. This class has no screen-name check.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ScrollButtonActions : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler
{
    /// <summary>
    /// bSound is reset to true on every press and cleared in OnPointerUp when the pointer drifted
    /// out of the 5-pixel box.
    /// </summary>
    private bool bSound = true; // 音鳴るか判定

    [SerializeField] private bool bAnimation = true; // アニメーション設定
    [SerializeField] private bool bSE = true; // SE設定
    [SerializeField] private bool bTaptic = true; // Tapic設定

    [SerializeField] private AudioClip acSE; // タップ音
    private bool bPush; // 押された時
    private bool bEnter; // 枠に入った時
    private bool bCancel; // 押下げ解除

    private Vector3 vScl; // 初期サイズ
    /// <summary>
    /// vMax and vMin bound a box reaching 5 pixels each way around the press position, read from
    /// Input.mousePosition.
    /// </summary>
    private Vector3 vMax; // 許容誤差最大
    private Vector3 vMin; // 許容誤差最小

    private void Awake()
    {
        // 音源の読み込み
        acSE = (acSE == null) ? Resources.Load<AudioClip>("Audio/SE/Click") : acSE;
    }
    private void OnEnable()
    {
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

    // クリックされた時
    public void OnPointerClick(PointerEventData eventData)
    {

    }
    // ポインタが触れた時
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (bPush) return;
        bEnter = true;
    }
    // 押された時
    public void OnPointerDown(PointerEventData eventData)
    {
        if (bAnimation && bEnter && !bCancel)
        {
            ButtonAnimation("Push");
        }

        bSound = true;

        bPush = true; // フラグ切り替え

        // 誤差項目設定
        vMax = Input.mousePosition;
        vMin = Input.mousePosition;
        vMax = vMax + new Vector3(5f, 5.0f, 5.0f);
        vMin = vMin - new Vector3(5f, 5.0f, 5.0f);

        // フィードバック
        if (bTaptic) Taptic.Light();
    }
    // ポインタが外れた時
    public void OnPointerExit(PointerEventData eventData)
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
    public void OnPointerUp(PointerEventData eventData)
    {
        // ボタン間を指が移動するたび、音再生されるのを防止するための処理(Scrollに設定)
        Vector2 vMouse = Input.mousePosition;
        // Only x and y are compared. Example: a press at (100, 200) gives a box of 95–105 by
        // 195–205, and a release at (100, 207) exceeds 205, so there is no sound.
        if (vMax.x < vMouse.x || vMax.y < vMouse.y || vMin.x > vMouse.x || vMin.y > vMouse.y)
        {
            this.bSound = false;
        }

        // This is read before bCancel is cleared; the sound needs no cancel, no drift and bSE set.
        bool bTap = !bCancel;
        // 押されていた場合の処理
        if (bAnimation && bEnter && bPush && !bCancel)
        {
            ButtonAnimation("Fixed");
        }

        // The flags are reset before the Button check, so the next press starts clean even when
        // that check returns early.
        bPush = false; // フラグ切り替え
        bCancel = false; // フラグ切り替え

        // クリック可能な時のみ実行
        if (GetComponent<Button>() != null)
        {
            if (GetComponent<Button>().enabled == false || GetComponent<Button>().interactable == false) return;
        }

        // タップ音
        if (bTap && bSound && bSE)
        {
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

        switch (_sAction)
        {
            case "Push":
                // Example: a vScl of (1, 1, 1) shrinks to 0.95 in 0.1 s; Fixed goes to 1.1 and
                // then back to vScl over 0.2 s.
                transform.DOScale(new Vector3(vScl.x * 0.95f, vScl.y * 0.95f, vScl.z * 0.95f), 0.1f);
                break;
            case "Cancel":
                transform.DOScale(new Vector3(vScl.x * 1.0f, vScl.y * 1.0f, vScl.z * 1.0f), 0.1f);
                break;
            case "Fixed":
                DOTween.Sequence()
                .Append(transform.DOScale(new Vector3(vScl.x * 1.1f, vScl.y * 1.1f, vScl.z * 1.1f), 0.1f))
                .Append(transform.DOScale(new Vector3(vScl.x * 1.0f, vScl.y * 1.0f, vScl.z * 1.0f), 0.1f));
                break;
        }
    }
}
