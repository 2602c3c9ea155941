using UniRx.Async;
using UnityEngine;
using UnityEngine.UI;

//
// - 소속 : 메인_UI
//
// - 설명 : 음료서버 및 찻잔 처리
//
public class DrinkServer_Tap : MonoBehaviour
{
    [SerializeField]
    private string sDrinkName;

    [SerializeField]
    private GameObject pf_PopQuick;         //(팝)_빠른구입_주방기구

    [SerializeField]
    private Slider slider_Count;					//슬라이더

    private GameObject g_PopPos;		    //팝업툴팁 위치
    private GameObject g_PopQuick;		    //팝업 부모

    // 초기화 함수
    // - 오브젝트가 생성될 때 시작
    // - 1회 실행
    void Awake()
    {
        g_PopQuick = GameObject.Find("PopQuick").gameObject;
        g_PopPos = transform.Find("PopPoint").gameObject;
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
        Reload();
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

    //터치 시작
    public void Click()
    {
        // The refill popup opens only on the Hall screen.
        if (CD.C_ScreenName != "Hall") return;

        System.Action aReload = () => { Reload(); };
        PopRead(aReload);
    }

    //재장전
    public void Reload()
    {
        float _max = 0.05f;
        // Each serving fills 0.05 of the slider, so 20 servings fill it to 1.
        slider_Count.value = _max * D_DrinkServerCount(sDrinkName);
    }

    //음료서버 빠른구입 생성하기
    async void PopRead(System.Action _action)
    {
        //수리해야 이용이 가능
        if (D_InteriorSet.Split('@')[2] == "default")
        {
            return;
        }

        // Waits 100 ms before creating the popup.
        await UniTask.Delay(100);
        GameObject go = Instantiate(pf_PopQuick, Vector3.one, Quaternion.identity);
        go.transform.SetParent(g_PopQuick.transform);
        go.transform.localScale = Vector3.one;
        // Each new popup is named "PopQuick", the same name as the parent object that Awake looks
        // up with GameObject.Find.
        go.name = "PopQuick";
        go.transform.position = g_PopPos.transform.position;
        go.GetComponent<DrinkServer_QuickPop>().PopShow(_action, sDrinkName);
    }

    //재고 관리
    int D_Inventory(string _key) { return DB.Val(DB.D_Inventory, _key); }
    void D_Inventory(string _key, object _value) { DB.D_Inventory = DB.Val(DB.D_Inventory, _key, _value); }

    //재고 관리
    int D_DrinkServerCount(string _key) { return DB.Val(DB.D_DrinkServerCount, _key); }
    void D_DrinkServerCount(string _key, object _value) { DB.D_DrinkServerCount = DB.Val(DB.D_DrinkServerCount, _key, _value); }

    //기호 : 인테리어_구입
    string D_InteriorSet { get { return DB.Val(DB.D_InteriorSet, name); } set { DB.D_InteriorSet = DB.Val(DB.D_InteriorSet, name, value); } }
}
