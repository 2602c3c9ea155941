using UnityEngine;
using UnityEngine.U2D;

//
// - 소속 : 시스템
//
// - 설명 : 앉기
//
public class CC_Sit : MonoBehaviour
{
    [SerializeField]
    private CC_Manager sc_CC_Manager;       //Manager

    [SerializeField]
    private GameObject g_Glass;             //타일 안경
    [SerializeField]
    private GameObject g_Hat;               //타일 모자
    [SerializeField]
    private GameObject g_Bread_1;           //빵 1
    [SerializeField]
    private GameObject g_Bread_2;           //빵 2
    [SerializeField]
    private GameObject g_Bread_3;           //빵 3
    [SerializeField]
    private GameObject g_eTray;             //식판

    [SerializeField]
    private GameObject g_Drink;             //타일 음료

    [SerializeField]
    private CC_Fashion_Item sc_FashionGlass;     //타일 안경 스크립트
    [SerializeField]
    private CC_Fashion_Item sc_FashionHat;      //타일 모자 스크립트
    [SerializeField]
    private SpriteAtlas sa_Bread;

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
        // Copies the customer's accessories, drink and bread onto the seated figure once. The
        // Manager fields must already be filled before Start runs.
        Read_Fashion();
        Read_Drink();
        Read_Bread();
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

    private void Read_Fashion()
    {
        /// 안경
        if (sc_FashionGlass.srFashionItem != null)
        {
            g_Glass.GetComponent<SpriteRenderer>().sprite = sc_FashionGlass.srFashionItem;
        }
        else
        {
            g_Glass.gameObject.SetActive(false);
        }

        /// 모자
        if (sc_FashionHat.srFashionItem != null)
        {
            g_Hat.GetComponent<SpriteRenderer>().sprite = sc_FashionHat.srFashionItem;
        }
        else
        {
            g_Hat.gameObject.SetActive(false);
        }
    }

    void Read_Bread()
    {
        if (sc_CC_Manager.sBread_1 != "")
        {
            g_Bread_1.SetActive(true);
            // The "@good" tag is stripped so good and plain bread share one sprite. For example,
            // "croissant@good" becomes "bread_croissant".
            string sBread = sc_CC_Manager.sBread_1.Replace("@good", "");
            g_Bread_1.GetComponent<SpriteRenderer>().sprite = sa_Bread.GetSprite("bread_" + sBread);
        }
        else
        {
            g_Bread_1.SetActive(false);
        }

        if (sc_CC_Manager.sBread_2 != "")
        {
            g_Bread_2.SetActive(true);
            string sBread = sc_CC_Manager.sBread_2.Replace("@good", "");
            g_Bread_2.GetComponent<SpriteRenderer>().sprite = sa_Bread.GetSprite("bread_" + sBread);
        }
        else
        {
            g_Bread_2.SetActive(false);
        }

        if (sc_CC_Manager.sBread_3 != "")
        {
            g_Bread_3.gameObject.SetActive(true);
            string sBread = sc_CC_Manager.sBread_3.Replace("@good", "");
            g_Bread_3.GetComponent<SpriteRenderer>().sprite = sa_Bread.GetSprite("bread_" + sBread);
        }
        else
        {
            g_Bread_3.SetActive(false);
        }
    }

    /// <summary>
    /// 음료
    /// </summary>
    private void Read_Drink()
    {
        // sDrink must match a child name under g_Drink, such as "Coffee_off" or "Water_off", or
        // Find returns null.
        if (sc_CC_Manager.sDrink != "")
        {
            g_Drink.transform.Find(sc_CC_Manager.sDrink).gameObject.SetActive(true);
        }
    }
}
