using UnityEngine;

//
// - 소속 : 메인_UI
//
// - 설명 : 음료서버 팝업(충전하기)
//
public class DrinkServer_Reload : MonoBehaviour
{
    [SerializeField]
    private GameObject gSlider;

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
        ShowSlider();
    }

    // 생성 함수
    // - 컴포넌트가 인스턴스화 될 때 시작
    // - Awake, OnEnable 다음 실행
    // - 1회 실행
    private void Start()
    {
        ShowSlider();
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
        ShowSlider();
    }

    void ShowSlider()
    {
        // The interior value is split on "@" and its third part is read. "default" means the
        // station has not been fixed yet, so the refill slider stays hidden. Values need at least
        // three parts, or the index throws.
        string[] strInfo = D_InteriorSet.Split('@');
        gSlider.SetActive(strInfo[2] != "default");
    }

    /// <summary>
    /// Keyed by the parent object's name, so this component must sit under the station object.
    /// </summary>
    string D_InteriorSet { get { return DB.Val(DB.D_InteriorSet, transform.parent.name); } set { DB.D_InteriorSet = DB.Val(DB.D_InteriorSet, transform.parent.name, value); } }
}
