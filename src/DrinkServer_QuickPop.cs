using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//
// - 소속 : 메인_UI
//
// - 설명 : 음료서버 팝업(빨리모으기)
//
public class DrinkServer_QuickPop : MonoBehaviour
{
    [SerializeField]
    private Text tst_ItemCount;     //재고 숫자

    [SerializeField]
    private GameObject g_btnCoffee;     //커피 버튼
    [SerializeField]
    private GameObject g_btnWater;    //음료 버튼

    private string sDrinkName;
    private System.Action aAction;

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
    /// 팝업 생성시
    /// </summary>
    public void PopShow(System.Action _action, string _sDrinkName)
    {
        // sDrinkName must be set before the stock count is read, because D_Inventory is keyed by
        // it.
        sDrinkName = _sDrinkName;
        aAction = _action;

        g_btnCoffee.SetActive(false);
        g_btnWater.SetActive(false);
        // Any drink name other than "i_coffee" shows the water button.
        if (_sDrinkName == "i_coffee") g_btnCoffee.SetActive(true);
        else g_btnWater.SetActive(true);

        tst_ItemCount.text = D_Inventory.ToString();
    }

    /// <summary>
    /// 음료서버 :: 재고 있는가?
    /// </summary>
    public void Tap_UseDrinkServer()
    {
        //재고가 있으면
        if (D_Inventory != 0)
        {
            LogClass.Set((sDrinkName == "i_coffee") ? "DrinkCoffee" : "DrinkWater");
            // Each refill uses one unit of stock and resets the station to 20 servings. Any
            // servings still left are overwritten, not added to.
            D_Inventory--;
            D_DrinkServerCount = 20;

            // Runs the station's Reload so its slider shows the new count.
            aAction();
        }
        else
        {
            PopClass.PopCheck(L10N.Key((sDrinkName == "i_coffee") ? "NoStockCoffee" : "NoStockFruits"), L10N.Key("Close"));
        }

        // The popup closes whether or not the refill happened.
        GetComponent<PopQuickContents>().popClose();
    }

    int D_Inventory { get { return DB.Val(DB.D_Inventory, sDrinkName); } set { DB.D_Inventory = DB.Val(DB.D_Inventory, sDrinkName, value); } }
    int D_DrinkServerCount { get { return DB.Val(DB.D_DrinkServerCount, sDrinkName); } set { DB.D_DrinkServerCount = DB.Val(DB.D_DrinkServerCount, sDrinkName, value); } }
}
