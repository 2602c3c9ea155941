/*
 * Hooks the Button's onClick in Awake and, on each click, passes acSE to SE.Play unless the Button
 * is disabled or not interactable. TapAction is public, so it can also be triggered directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ButtonTapSE : MonoBehaviour
{
    [SerializeField] private AudioClip acSE;

    private Button xButton; // Buttonコンポーネント

    private void Awake()
    {
        // ボタン押された時の事前に登録する処理
        GetComponent<Button>().onClick.AddListener(TapAction);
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

    // ボタンが押された時の処理
    public void TapAction()
    {
        // クリック可能な時のみ実行
        if (xButton.enabled == false || xButton.interactable == false) return;

        // ボタン (SE)
        SE.Play(acSE);
    }
}
