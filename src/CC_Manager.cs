using UnityEngine;
using System;

public class CC_Manager : MonoBehaviour
{

    [SerializeField] private GameObject g_Character; // 캐릭터

    [SerializeField] private GameObject g_Balloon;   // 말풍선

    [HideInInspector]  // 고객이 상자를 가지고 나오는 여부
    public string sHave = "";

    [HideInInspector]  // 세트 빵_1
    public string sBread_1 = "";

    [HideInInspector]  // 세트 빵_2
    public string sBread_2 = "";

    [HideInInspector]  // 세트 빵_3
    public string sBread_3 = "";

    [HideInInspector]  // 세트 음료
    public string sDrink = "";

    [HideInInspector]
    public bool CustomerSpeedUp;  // 퀘스트 속도업 구매 여부

    private CC_Move sc_CC_Move;          // 이동

    private CC_Move_List sc_CC_Move_List;  // 이동 목록

    private CC_Motion sc_CC_Motion;  // 모션

    private CC_Popup sc_CC_Popup;    // 팝업

    private Action aAction;



    private void Awake()
    {
        sc_CC_Move_List = GetComponent<CC_Move_List>();  // 이동 목록

        sc_CC_Move     = GetComponent<CC_Move>();       // 이동

        sc_CC_Motion   = g_Character.GetComponent<CC_Motion>();  // 모션

        sc_CC_Popup    = g_Balloon.GetComponent<CC_Popup>();    // 팝업
    }


    private void OnEnable()
    {

    }


    private void Start()
    {
        CustomerSpeedUp = DB.D_CustomerSpeedUp;
    }


    private void Update()
    {

    }


    private void OnDisable()
    {

    }



    // 탭 시작
    public void Tap_Start()
    {
        // The touch count picks which tap-probability table applies; counts 0–4, 5–8 and 9–12 use
        // the three tables, anything higher ignores chance.
        int nCustomerCount = CD.C_CustomerCount;  // 고객이 터치된 횟수

        float nRandValue   = UnityEngine.Random.value;  // 확률



        if(nCustomerCount <= 4)        // 5번 미만으로 고객이 터치됐을때
        {
            // Random.value is in [0,1], so a table value of 0.3 sends about 30% of taps into the
            // shop and the rest to GetItem.
            if(nRandValue < J_Data.fValue("CustomerTap5","value"))
            {
                InShop(true);      // 매장 진입
            }
            else
            {
                GetItem();         // 아이템 획득
            }
        }
        else if(nCustomerCount <= 8)   // 10번 미만으로 고객이 터치됐을때
        {
            if(nRandValue < J_Data.fValue("CustomerTap10", "value"))
            {
                InShop(true);

            }
            else
            {
                GetItem();       
            }
        }
        else if(nCustomerCount <= 12)  // 15번 미만으로 고객이 터치됐을때
        {
            if(nRandValue < J_Data.fValue("CustomerTap15", "value"))
            {
                InShop(true);

            }
            else
            {
                GetItem();          
            }
        }
        else
        {
            // Past twelve touches the result is fixed: speed-up owners always enter the shop,
            // everyone else always gets an item.
            if(DB.D_CustomerSpeedUp)
            {
                InShop(true);
            }
            else
            {
                GetItem();
            }
        }

    }




    // 고속이동
    public void FastMove(GameObject obj)
    {
        // sc_CC_Move에서 받으로줄 내용
        aAction = ()=>{

            // The customer object is destroyed on arrival only when it carries no box; a customer
            // holding a box stays alive.
            if(sHave == "")
            {
                Destroy(gameObject);
            }
        };

        sc_CC_Move.NextMove(aAction,obj);
    }


    // 매장 진입
    public void InShop(bool _bSE)
    {

        // The note popup is skipped while the screen name is "Change", but the move to a seat
        // still happens.
        if(CD.C_ScreenName != "Change")
        {
            sc_CC_Popup.Send("Note");  // 팝업
        }


        sc_CC_Move_List.Move_Shopping();  // 이동 목록 -> 구매좌석
    }


    // 아이템 획득
    public void GetItem()
    {

        float nRandValue = UnityEngine.Random.value;  // 확률

        // One roll splits the reward: below 0.1 is a heart (10%), 0.1 to 0.15 a ticket (5%), the
        // remaining 85% a coin.
        if(nRandValue < 0.1f)
        {
            sc_CC_Popup.Send("Heart");  // 팝업 : 하트

            Count.Heart ++;             // 하트 개수

            sc_CC_Motion.HaveFlyer();   // 유펀을 향해 흔듬
        }
        else if(nRandValue < 0.15f)
        {
            sc_CC_Popup.Send("Ticket");

            Count.Ticket ++;

            sc_CC_Motion.HaveFlyer();   // 유펀을 향해 흔듬
        }
        else
        {

            sc_CC_Popup.Send("Coin");

            Count.Coin ++;

            sc_CC_Motion.HaveFlyer();   // 유펀을 향해 흔듬
        }

    }
}
