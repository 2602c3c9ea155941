using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

//
// - 소속 : 캐릭터
//
// - 설명 : Client Tap 기능 연결
//
public class CC_TapAction : MonoBehaviour
{
    [SerializeField]
    private GameObject g_Balloon;
    [SerializeField]
    private AudioClip acTap;

    private CC_Manager sc_CC_Manager;           //Client 관리 소스 오브젝트

    private Sequence xAni;
    private BoxCollider2D xBoxCollider2D;
    private bool bOneTap;

    // 초기화 함수
    // - 오브젝트가 생성될 때 시작
    // - 1회 실행
    void Awake()
    {
        sc_CC_Manager = GetComponent<CC_Manager>();

        //이벤트 트리거로 누르기 액션 부여하기
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((data) => { PointerClick(); });
        gameObject.AddComponent<EventTrigger>().triggers.Add(entry);

        xBoxCollider2D = GetComponent<BoxCollider2D>();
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
        AutoShopIn();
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

    //터치하면 상점에 들어간다
    //이벤트 트리거에 파라매타 전달
    public void PointerClick()
    {
        string sNowScreenName = CD.C_ScreenName;

        //상점으로 들어가기
        if (!bOneTap && sNowScreenName == "OutSide" && sc_CC_Manager.sHave == "")
        {
            bOneTap = true;
            sc_CC_Manager.Tap_Start();
        }

        // The tap sound and squash animation also play in the Hall, without changing what the
        // customer does.
        if (sNowScreenName == "Hall" || sNowScreenName == "OutSide")
        {
            if (acTap)
                SE.Play(acTap);

            Animation();
        }
    }

    //작은 말풍선 표시하기
    void Balloon()
    {
        switch (UnityEngine.Random.Range(0, 4))
        {
            case 1:
                g_Balloon.GetComponent<CC_Popup>().Send(L10N.Key("Customer_OutSide_1"));
                break;
            case 2:
                g_Balloon.GetComponent<CC_Popup>().Send(L10N.Key("Customer_OutSide_2"));
                break;
            case 3:
                g_Balloon.GetComponent<CC_Popup>().Send(L10N.Key("Customer_OutSide_3"));
                break;
            default:
                g_Balloon.GetComponent<CC_Popup>().Send(L10N.Key("Customer_OutSide_0"));
                break;
        }
    }

    private void AutoShopIn()
    {
        // About 20% of customers walk in by themselves after 5–13 s, unless more than 10 customers
        // are already counted.
        if (UnityEngine.Random.value > 0.2f) return;
        if (CD.C_CustomerCount > 10) return;

        Invoke("AutoClick", Random.Range(5f, 13f));
    }

    private void AutoClick()
    {
        // Skips the automatic walk-in if a tap has already sent this customer inside.
        if (bOneTap) return;

        sc_CC_Manager.InShop(false);
    }

    void Animation()
    {
        // The collider stays off for the 0.3 s squash, so a second tap cannot start an overlapping
        // tween.
        xBoxCollider2D.enabled = false;
        xAni = DOTween.Sequence()
            .Append(transform.DOScale(new Vector3(1.1f, 0.9f, 1), .1f))
            .Append(transform.DOScale(new Vector3(0.95f, 1.05f, 1), .1f))
            .Append(transform.DOScale(new Vector3(1, 1, 1), .1f))
            .OnComplete(() =>
            {
                xBoxCollider2D.enabled = true;
                return;
            });
    }
}
