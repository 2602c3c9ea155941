using System.Collections;
using UnityEngine;

//
// - 소속 : 캐릭터
//
// - 설명 : 고객 식음료 동작
//
public class CC_Move_List_Eat : MonoBehaviour
{
    [SerializeField]
    private GameObject g_Character;             //포인트 캐릭터 오브젝트
    [SerializeField]
    private GameObject g_Balloon;               //포인트 캐릭터 말풍선 오브젝트
    [SerializeField]
    private GameObject g_Character_Sit;         //포인트 캐릭터 앉기 오브젝트

    private CC_Manager sc_CC_Manager;           //캐릭터 관리 스크립트
    private CC_Move sc_CC_Move;		            //캐릭터 이동 소스 스크립트
    private CC_Have sc_CC_Have;		            //캐릭터 소유 소스 스크립트
    private CC_Motion sc_CC_Motion;             //캐릭터 모션 스크립트
    private CC_Popup sc_CC_Popup;               //캐릭터 말풍선 스크립트
    private CC_Sit_Motion sc_CC_Sit_Motion;     //캐릭터 앉기 모션 스크립트

    [SerializeField]
    private GameObject gCoffee;
    [SerializeField]
    private GameObject gWater;

    private bool bMoving;
    private GameObject g_MP_Eat;			    //이동 포인트(식음료)

    private System.Action aAction;

    private string sTableName = "";
    private string sDrinkName = "";

    // 초기화 함수
    // - 오브젝트가 생성될 때 시작
    // - 1회 실행
    void Awake()
    {
        //소스 스크립트 불러오기
        sc_CC_Manager = GetComponent<CC_Manager>();
        sc_CC_Move = GetComponent<CC_Move>();
        sc_CC_Have = GetComponent<CC_Have>();
        sc_CC_Motion = g_Character.GetComponent<CC_Motion>();
        sc_CC_Popup = g_Balloon.GetComponent<CC_Popup>();
        sc_CC_Sit_Motion = g_Character_Sit.GetComponent<CC_Sit_Motion>();

        //오브젝트 불러오기
        g_MP_Eat = GameObject.FindWithTag("MovePoint_Eat").gameObject;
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
    /// 캐릭터 식음료 포인트 이동 + 음료 구매
    /// </summary>
    public void StartMoveEatIn(string _sEatTable)
    {
        LogClass.Set("CountEat");

        //해당 테이블 설정
        sTableName = _sEatTable;

        //해당 테이블 이용중 체크
        sc_CC_Manager.sHave = "Eat";
        D_EatTable = true;

        StartCoroutine(Move_Drink());
    }

    /// <summary>
    /// Runs the whole visit in order: drink station, the two forks, table, sit and eat, leave the
    /// table, tray, exit. Each step waits on bMoving, which only the callback from the last Move or
    /// TableAnimation sets.
    /// </summary>
    private IEnumerator Move_Drink()
    {
        //음료 주문하기
        float fPer = ValueClass.RandomFloat(1f);
        string _sDrinkName = "";
        // With fPer in [0, 1), about 30% of visits try coffee and 30% try water. The remaining 40%
        // order nothing and only walk past the water point.
        if (fPer < 0.3)
        {
            // A station still on its "default" interior set counts as not bought, so no drink is
            // ordered from it.
            if (D_InteriorSet("e_Coffee") != "other@drink_coffee@default")
                _sDrinkName = D_InteriorSet("e_Coffee") != "" ? "Coffee" : "";
        }
        else if (fPer < 0.6)
        {
            if (D_InteriorSet("e_Water") != "other@drink_water@default")
                _sDrinkName = D_InteriorSet("e_Water") != "" ? "Water" : "";
        }

        //이동 : 음료주문 다녀오기
        if (_sDrinkName == "")
        {
            // With no order the customer still walks to the water point, so every route starts
            // from the same place.
            MoveEat("Water");
            yield return new WaitUntil(() => bMoving);
        }
        else
        {
            MoveEat(_sDrinkName);
            yield return new WaitUntil(() => bMoving);

            // The stop motion uses the same flag, so this wait only ends once CC_Motion runs the
            // callback it was given.
            sc_CC_Motion.Reload("B_Stop");
            yield return new WaitUntil(() => bMoving);

            ////////////////////////////////////
            //음료가 있을 경우

            yield return new WaitForSeconds(ValueClass.RandomFloat(1, 3));
            // sDrinkName must be set before D_DrinkServerCount is read, because that property is
            // keyed by it. Any choice other than Coffee maps to the "i_fruit" key.
            sDrinkName = (_sDrinkName == "Coffee" ? "i_coffee" : "i_fruit");
            // The station stock goes down by one per served customer. At zero the customer gets no
            // drink and may show an empty-stock bubble.
            if (D_DrinkServerCount != 0)
            {
                D_DrinkServerCount--;
                if (_sDrinkName == "Coffee")
                {
                    sc_CC_Manager.sDrink = "Coffee";
                    // Refreshes the coffee station's slider so it shows the stock that is now one
                    // lower.
                    gCoffee.GetComponent<DrinkServer_Tap>().Reload();
                }
                else
                {
                    switch (D_InteriorSet("e_Water").Split('@')[2])
                    {
                        case "water_berry": sc_CC_Manager.sDrink = "Berry"; break;
                        case "water_lemon": sc_CC_Manager.sDrink = "Lemon"; break;
                        case "water_orange": sc_CC_Manager.sDrink = "Orange"; break;
                        // A water interior that is not one of the three known fruits falls back to
                        // showing a coffee cup.
                        default: sc_CC_Manager.sDrink = "Coffee"; break;
                    }
                    gWater.GetComponent<DrinkServer_Tap>().Reload();
                }
                sc_CC_Popup.Send("Heart");
                Count.Heart++;

                sc_CC_Have.Reload("Eat", "B");

                //돌아오기전 대기
                yield return new WaitForSeconds(ValueClass.RandomFloat(1, 3));
            }
            else
            {
                //음료가 없을 경우
                int i = Random.Range(0, 3);
                // Random.Range(0, 3) gives 0, 1 or 2, so about one time in three no bubble is
                // shown.
                if (i == 1) sc_CC_Popup.Send(L10N.Key("Customer_Empty_2"));
                if (i == 2) sc_CC_Popup.Send(L10N.Key("Customer_Empty_1"));

                yield return new WaitForSeconds(ValueClass.RandomFloat(1, 3));
                ////////////////////////////////////
            }
        }

        ///////////////////////////////////////////////////

        //이동 : A갈래길
        MoveEat("Road_1");
        yield return new WaitUntil(() => bMoving);

        //이동 : B갈래길
        MoveEat("Road_2");
        yield return new WaitUntil(() => bMoving);

        //이동 : 테이블로 이동
        MoveEat(sTableName.Substring(0, 7));
        yield return new WaitUntil(() => bMoving);
        MoveEat(sTableName);
        yield return new WaitUntil(() => bMoving);

        //멈추기
        sc_CC_Motion.Reload("B_Stop");
        yield return new WaitUntil(() => bMoving);
        yield return new WaitForSeconds(ValueClass.RandomFloat(1));

        //앉기모션
        transform.Find("Have_Back").gameObject.SetActive(false);
        transform.Find("Character").gameObject.SetActive(false);
        transform.Find("Character_Sit").gameObject.SetActive(true);
        // Finishes through its callback only after all the bread has been eaten.
        TableAnimation(sTableName);
        yield return new WaitUntil(() => bMoving);
        transform.Find("Character").gameObject.SetActive(true);
        transform.Find("Character_Sit").gameObject.SetActive(false);

        //음료컵 버리기
        if (sc_CC_Manager.sDrink != "")
            sc_CC_Manager.sDrink = (sc_CC_Manager.sDrink == "Coffee" ? "Coffee_off" : "Water_off");

        //식사시작 : 소유 체크
        sc_CC_Have.Reload("Eat", "F");

        //몸 방향 변경
        sc_CC_Motion.Reload("F_Stop");
        yield return new WaitForSeconds(1);

        ///////////////////////////////////////////////////
        //이동 : 원위치

        //이동 : 테이블에서 나가기
        MoveEat(sTableName.Substring(0, 7));
        yield return new WaitUntil(() => bMoving);

        //해당 테이블 이용중 체크 해제
        D_EatTable = false;

        //이동 : B갈래길
        MoveEat("Road_2");
        yield return new WaitUntil(() => bMoving);

        //이동 : 쓰레기통
        MoveEat("Tray");
        yield return new WaitUntil(() => bMoving);

        Debug.Log("_sDrinkName ：" + _sDrinkName);
        sc_CC_Manager.sDrink = "";
        sc_CC_Have.Reload("Out", "B");

        //조금 대기
        sc_CC_Popup.Send("Heart");
        Count.Heart++;
        sc_CC_Motion.Reload("B_Stop");
        yield return new WaitUntil(() => bMoving);
        yield return new WaitForSeconds(ValueClass.RandomFloat(0.5f));

        //식사완료 : 플레이어 보유 체크 및 끄기
        sc_CC_Have.Reload("", "B");

        //이동 : 출구
        MoveEat("Exit");
        yield return new WaitUntil(() => bMoving);

        //오브젝트 삭제
        Destroy(this.gameObject);
    }

    /////////////////////////////////////////////////////////////////////////////////////////
    //식사 : 이동(오브젝트)
    private void MoveEat(string _PointName)
    {
        // The point name must exist as a child of the MovePoint_Eat object, or Find returns null.
        Move(g_MP_Eat.transform.Find(_PointName).gameObject);
    }
    /// <summary>
    /// Clears bMoving first so the next WaitUntil blocks until CC_Move calls back on arrival.
    /// </summary>
    public void Move(GameObject obj)
    {
        bMoving = false;
        aAction = () => { bMoving = true; };
        sc_CC_Move.NextMove(aAction, obj);
    }

    private void TableAnimation(string _sTableName)
    {
        bMoving = false;
        aAction = () => { bMoving = true; };
        sc_CC_Sit_Motion.TableAnimation(aAction, _sTableName);
    }

    /// <summary>
    /// Station stock, keyed by the "i_coffee" or "i_fruit" drink name set just before use.
    /// </summary>
    int D_DrinkServerCount { get { return DB.Val(DB.D_DrinkServerCount, sDrinkName); } set { DB.D_DrinkServerCount = DB.Val(DB.D_DrinkServerCount, sDrinkName, value); } }

    //기호 : 인테리어_구입
    string D_InteriorSet(string _ObjectName) { return DB.Val(DB.D_InteriorSet, _ObjectName); }

    //테이블 이용중
    bool D_EatTable { get { return DB.Val(CD.C_EatTable, sTableName); } set { CD.C_EatTable = DB.Val(CD.C_EatTable, sTableName, value); } }
}
