/*
 * Runs a timing meter: a slider swings in a looping DOTween sequence while a target area sits at
 * one of five random offsets. GetRank grades the slider's value at call time against zones tied to
 * that offset. StartSetMeter must run before SetMeter or MeterPause, which change the sequence's
 * timeScale. iMeterMode carries the offset chosen by SetMeterSize into RankCheck.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_CookingMeter : MonoBehaviour
{

    [SerializeField]
    private Slider sOwnSlider;
    [SerializeField]
    private RectTransform gMeterArea;

    [SerializeField]
    private GameObject gSliderMeter;

    [SerializeField]
    private GameObject gTxtPerfect;
    [SerializeField]
    private GameObject gTxtGood;
    [SerializeField]
    private GameObject gTxtMiss;

    [SerializeField]
    private AudioClip acPerfect;
    [SerializeField]
    private AudioClip acGood;
    [SerializeField]
    private AudioClip acMiss;

    Sequence aMeterSlider;

    int iMeterMode;

    void Awake()
    {

    }

    void OnEnable()
    {
        // Each enable recentres both the slider and the target area.
        sOwnSlider.value = 0.5f;
        gMeterArea.localPosition = new Vector2(0, 0);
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

    }

    public void StartSetMeter()
    {
        StartMeter();
    }

    /// <summary>
    /// Picks a new target offset, then sets the speed from the count: 2 runs at double speed, 1 at
    /// 1.5x, 0 at normal speed, and any other value freezes the meter.
    /// </summary>
    public void SetMeter(int _iCount)
    {
        SetMeterSize();

        switch (_iCount)
        {
            case 2:
                aMeterSlider.timeScale = 2f;
                break;
            case 1:
                aMeterSlider.timeScale = 1.5f;
                break;
            case 0:
                aMeterSlider.timeScale = 1f;
                break;
            default:
                aMeterSlider.timeScale = 0f;
                break;
        }
    }

    public string GetRank()
    {
        string rank = RankCheck();
        ValuateTextShow(rank);
        return rank;
    }

    public void MeterPause()
    {
        aMeterSlider.timeScale = 0f;
    }

    void StartMeter()
    {
        // One loop goes from 0.5 to 1 in 0.5s, from 1 to 0 in 1s and back to 0.5 in 0.5s. That is
        // 2s per loop at timeScale 1, repeating forever.
        aMeterSlider = DOTween.Sequence()
        .Append(sOwnSlider.DOValue(1f, 0.5f))
        .Append(sOwnSlider.DOValue(0f, 1f))
        .Append(sOwnSlider.DOValue(0.5f, 0.5f))
        .SetLoops(-1, LoopType.Restart);
    }

    void ValuateTextShow(string _sRank)
    {
        GameObject _gText = TextObject(_sRank);
        _gText.SetActive(true);

        // Fades the text in and lifts it 15 units in 0.1s, holds it for 0.7s, then fades and drops
        // it back and hides it at the end.
        DOTween.Sequence()
        .Append(_gText.GetComponent<CanvasGroup>().DOFade(1f, 0.1f))
        .Join(_gText.GetComponent<RectTransform>().DOAnchorPosY(15, 0.1f))
        .AppendInterval(0.7f)
        .Append(_gText.GetComponent<CanvasGroup>().DOFade(0f, 0.1f))
        .Join(_gText.GetComponent<RectTransform>().DOAnchorPosY(0, 0.1f))
        .OnComplete(() =>
        {
            _gText.SetActive(false);
        });
    }

    void SetMeterSize()
    {
        // Random.Range with ints excludes the upper bound, so modes run from 0 to 4.
        iMeterMode = UnityEngine.Random.Range(0, 5);
        float meterPosX;

        switch (iMeterMode)
        {
            case 4:
                meterPosX = -10f;
                break;
            case 3:
                meterPosX = 10f;
                break;
            case 2:
                meterPosX = -5f;
                break;
            case 1:
                meterPosX = 5f;
                break;
            default:
                meterPosX = 0f;
                break;
        }

        gMeterArea.localPosition = new Vector2(meterPosX, 0f);
    }

    string RankCheck()
    {
        float _sliderValue = sOwnSlider.value;
        float _badZone;
        float _goodZone;
    
        switch (iMeterMode)
        {
            case 4:
                _goodZone = 0.245f;
                _badZone = 0.095f;
                break;
            case 3:
                _goodZone = 0.65f;
                _badZone = 0.5f;
                break;
            case 2:
                _goodZone = 0.345f;
                _badZone = 0.195f;
                break;
            case 1:
                _goodZone = 0.55f;
                _badZone = 0.4f;
                break;
            default:
                _goodZone = 0.445f;
                _badZone = 0.3f;
                break;
        }

        // The Perfect window is 0.105 wide above _goodZone and the Good window 0.405 wide above
        // _badZone, both with open ends. For example, mode 0 gives Perfect for 0.445 < v < 0.55
        // and otherwise Good for 0.3 < v < 0.705. Each +5 shift of the area moves both zones up by
        // about 0.1.
        if (_sliderValue > _goodZone && _sliderValue < _goodZone + 0.105)
        {
            return "Perfect";
        }
        else if(_sliderValue > _badZone && _sliderValue < _badZone + 0.405f)
        {
            return "Good";
        }
        else
        {
            return "Miss";
        }
    }

    /// <summary>
    /// Plays the matching sound as a side effect; an unknown rank returns null.
    /// </summary>
    GameObject TextObject(string _sQuality)
    {
        switch (_sQuality)
        {
            case "Perfect":
                SE.Play(acPerfect);
                return gTxtPerfect;
            case "Good":
                SE.Play(acGood);
                return gTxtGood;
            case "Miss":
                SE.Play(acMiss);
                return gTxtMiss;
            default:
                return null;
        }
    }
}
