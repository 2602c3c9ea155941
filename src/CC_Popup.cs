using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//
// - 소속 : 시스템
//
// - 설명 : Client 말풍선
//
public class CC_Popup : MonoBehaviour
{
    [SerializeField]
    private GameObject grBalloon;
    [SerializeField]
    private GameObject grNote;
    [SerializeField]
    private GameObject grAdd;

    [SerializeField]
    private GameObject txtBalloon;
    [SerializeField]
    private GameObject gTextCoin;
    [SerializeField]
    private GameObject gTextHeart;
    [SerializeField]
    private GameObject gTextTicket;

    // 초기화 함수
    // - 오브젝트가 생성될 때 시작
    // - 1회 실행
    void Awake()
    {

    }

    // 시작 함수
    // - 오브젝트가 활성화 될 때 시작
    // - Awake 다음 실행
    // - 비활성화->활성화 시 재실행
    private void OnEnable()
    {

    }

    // 생성 함수
    // - 컴포넌트가 인스턴스화 될 때 시작
    // - Awake, OnEnable 다음 실행
    // - 1회 실행
    private void Start()
    {

    }

    // 업데이트 함수
    // - 매 프레임 마다 실행
    // - 프레임간 시간 간격 : Time.deltaTime
    private void Update()
    {

    }

    // 종료 함수
    // - 오브젝트가 비활성화 될 때 시작
    private void OnDisable()
    {

    }

    /// <summary>
    /// 말풍선 보내기
    /// </summary>
    public void Send(string _sWord)
    {
        // No bubbles are shown while the screen is in its "Change" state.
        if (CD.C_ScreenName == "Change") return;

        // The Coin, Ticket and Heart rewards share one reward bubble that stays up for 1.5 s and
        // turns on the matching icon. Icons switched on earlier are not switched off here.
        if (_sWord == "Coin" || _sWord == "Ticket" || _sWord == "Heart")
        {
            BalloonAction(grAdd, 1.5f);
            switch (_sWord)
            {
                case "Coin":
                    gTextCoin.SetActive(true);
                    break;
                case "Heart":
                    gTextHeart.SetActive(true);
                    break;
                case "Ticket":
                    gTextTicket.SetActive(true);
                    break;
                default: break;
            }
        }
        else if (_sWord == "Note")
        {
            BalloonAction(grNote, 1);
        }
        else
        {
            // While a text bubble is already showing, any new text is dropped instead of replacing
            // it.
            if (!grBalloon.activeSelf)
            {
                BalloonAction(grBalloon, 2);
                txtBalloon.GetComponent<Text>().text = _sWord;
            }
        }
    }

    /// <summary>
    /// Starts the bubble at local y = -8, pops it up to y = 1 over 0.2 s, holds it for _wait
    /// seconds, then hides it.
    /// </summary>
    private void BalloonAction(GameObject _obj, float _wait)
    {
        _obj.SetActive(true);
        _obj.transform.localPosition = new Vector3(0, -8, 0);
        var seq = DOTween.Sequence();
        seq.Append(_obj.transform.DOLocalMoveY(1f, 0.2f).SetEase(Ease.OutBack))
            .AppendInterval(_wait)
            .OnComplete(() =>
            {
                _obj.SetActive(false);
            });
    }
}
