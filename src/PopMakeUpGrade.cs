/*
 * Keeps an arrow slider and an upgrade board in step with one tab index. TapAction moves the
 * slider to the index and asks the board to reload for the same index, and Start selects index 0.
 * Awake caches the Slider from the assigned object, so it has to run before any TapAction call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// ポップメイクアップグレード
/// </summary>
public class PopMakeUpGrade : MonoBehaviour
{
    [SerializeField] private UpgradeBoard scUpgradeBoard;
    [SerializeField] private GameObject gSliderArrow;
    
    private Slider sliderArrow;

    private Sequence xAni;

    /// <summary>
    /// 初期化
    /// </summary>
    void Awake()
    {
        // 初期化
        sliderArrow = gSliderArrow.GetComponent<Slider>();
    }

    void OnEnable()
    {
        
    }

    void Start()
    {
        TapAction(0);
    }
    
    void Update()
    {
        
    }
    
    void OnDisable()
    {
        xAni.Kill();
    }

    public void TapAction(int _iNumber)
    {
        SliderMove(_iNumber);
        scUpgradeBoard.ReloadObject(_iNumber);
    }

    private void SliderMove(int _iNumber)
    {
        sliderArrow.value = _iNumber;
    }
}
