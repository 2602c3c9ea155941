/*
 * Plays a seated customer's table routine on an Animator and reports back when it ends.
 * TableAnimation stores a completion callback and runs WaitAnimation, which mirrors the character
 * for most seats, waits, plays a random idle pose, then eats through each bread object still
 * shown, clearing the matching bread field on the manager. After a final sit pose the mirror is
 * undone and the callback runs. MotionType maps short motion keys to animator state names, and
 * Play restarts that state from its first frame.
 */
using System;
using System.Collections;
using UnityEngine;

//
// - 소속 : 캐릭터
//
// - 설명 : 테이블 앉기 모션
//
public class CC_Sit_Motion : MonoBehaviour
{
    [SerializeField]
    private CC_Manager sc_CC_Manager;       //캐릭터 관리 스크립트

    private Animator animator;
    private Animation anim;

    [SerializeField]
    private GameObject gBread_1;
    [SerializeField]
    private GameObject gBread_2;
    [SerializeField]
    private GameObject gBread_3;

    /// <summary>
    /// Completion callback held while WaitAnimation runs; a second TableAnimation call before the
    /// first finishes replaces it, so the first coroutine would invoke the newer callback.
    /// </summary>
    private Action aCallback;

    // 초기화 함수
    // - 오브젝트가 생성될 때 시작
    // - 1회 실행
    void Awake()
    {
        animator = GetComponent<Animator>();
        anim = GetComponent<Animation>();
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

    //시작 함수
    public void Reload(Action _action, string _sAnim)
    {
        MotionType(_sAnim);
        // Unlike TableAnimation, the callback fires at once, right after the state starts, not
        // when the animation ends.
        _action();
    }

    //시작 함수
    public void TableAnimation(Action _action, string _sTableName)
    {
        aCallback = _action;
        StartCoroutine(WaitAnimation(_sTableName));
    }

    IEnumerator WaitAnimation(string _sTableName)
    {
        // Only the three listed right-side chairs keep the default facing; every other table name
        // flips the parent on X so the character faces the other way.
        switch (_sTableName)
        {
            case "Chair_0_R":
                break;
            case "Chair_1_R":
                break;
            case "Chair_2_R":
                break;
            default:
                transform.parent.localScale = new Vector3(-1, 1, 1);
                break;
        }

        //조금 대기
        yield return new WaitForSeconds(UnityEngine.Random.Range(2f, 5f));
        // The int overload excludes the upper bound, giving 0 to 4; 0, 1 and 2 all pick Photo_p,
        // so it comes up three times in five, with SP_p and Book_p once each.
        switch (UnityEngine.Random.Range(0, 5))
        {
            case 1:
                MotionType("Photo_p");
                break;
            case 2:
                MotionType("Photo_p");
                break;
            case 3:
                MotionType("SP_p");
                break;
            case 4:
                MotionType("Book_p");
                break;
            default:
                MotionType("Photo_p");
                break;
        }

        //조금 대기
        yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 15f));
        MotionType("Eat_p");
        // Each bread still shown adds its own wait, so with all three the eating lasts between 30
        // and 45 seconds.
        if (gBread_1.activeSelf)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(15f, 20f));
            gBread_1.SetActive(false);
            sc_CC_Manager.sBread_1 = "";
        }

        if (gBread_2.activeSelf)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 15f));
            gBread_2.SetActive(false);
            sc_CC_Manager.sBread_2 = "";
        }

        if (gBread_3.activeSelf)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 10f));
            gBread_3.SetActive(false);
            sc_CC_Manager.sBread_3 = "";
        }

        //식사 끝나면 앉은 자세로 대기
        MotionType("Sit");
        yield return new WaitForSeconds(UnityEngine.Random.Range(2f, 5f));
        // Undoes the flip from the first switch before handing control back.
        transform.parent.localScale = Vector3.one;
        aCallback();
    }

    /// <summary>
    /// 모션 분류
    /// </summary>
    private void MotionType(string str)
    {
        // A key not listed here plays nothing and leaves the current state running.
        switch (str)
        {
            case "Sit":
                Play("Sit");
                break;
            case "Book_s":
                Play("Sit_Book_Start");
                break;
            case "Book_p":
                Play("Sit_Book_Play");
                break;
            case "Book_e":
                Play("Sit_Book_End");
                break;
            case "Eat_s":
                Play("Sit_Eat_Start");
                break;
            case "Eat_p":
                Play("Sit_Eat_Play");
                break;
            case "Eat_e":
                Play("Sit_Eat_End");
                break;
            case "Drink_s":
                Play("Sit_Drink_Start");
                break;
            case "Drink_p":
                Play("Sit_Drink_Play");
                break;
            case "Drink_e":
                Play("Sit_Drink_End");
                break;
            case "Smile_p":
                Play("Sit_Smile_Play");
                break;
            case "SP_p":
                Play("Sit_SP_Play");
                break;
            case "Photo_p":
                Play("Sit_Photo_Play");
                break;
            case "Speak_s":
                Play("Sit_Speak_Play");
                break;
        }
    }

    /// <summary>
    /// 애니메이션 플레이
    /// </summary>
    private void Play(string str)
    {
        // Layer 0 at normalized time 0 restarts the state even if it is already playing.
        animator.Play(str, 0, 0);
    }
}
