/*
 * Turns motion codes such as "L_Walk" or "F_Stop" into animator states for the customer character,
 * mirroring the sprite for left-facing side motions. Reload refreshes the outfit and carried item
 * for a non-empty code, then picks the state. Side motions gain a "_Have" suffix whenever the
 * manager's sHave is non-empty. HaveFlyer forces the carrying walk and shows the box, using the
 * last facing that Mirror recorded.
 */
using UnityEngine;

public class CC_Motion : MonoBehaviour
{

    [SerializeField] private CC_Manager sc_CC_Manager;  // 고객 전체

    [SerializeField] private CC_Fashion sc_CC_Fashion;  // 의상

    [SerializeField] private CC_Have sc_CC_Have;        // 물건

    [SerializeField] private GameObject gr_Have;        // 상자

    Animator animator;   // 걷기,멈추기

    Animation anim;

    SpriteRenderer srOwn;

    /// <summary>
    /// Starts true and changes only in Mirror, so a box shown before any side motion is flipped.
    /// </summary>
    bool AngleLeft = true;

    void Awake()
    {
        animator = GetComponent<Animator>(); // animator에 Animator Component를 불러와 할당합니다.

        anim     = GetComponent<Animation>();

        srOwn    = GetComponent<SpriteRenderer>();
    }


    private void OnEnable()
    {
        
    }


    private void Start()
    {

    }


    private void Update()
    {
        
    }


    private void OnDisable()
    {
        
    }





    // 다시 불러오기
    public void Reload(string _sAnim)
    {
        // An empty code skips both reloads, and MotionType then matches no case, so nothing plays.
        if(_sAnim != "")
        {
            sc_CC_Fashion.Reload(_sAnim);  // 의상 다시 불러오기

            sc_CC_Have.Reload(_sAnim);     // 물건 다시 불러오기
        }

        MotionType(_sAnim);   // 모션 타입 변환
    }

    // 유펀을 향해 흔듬
    public void HaveFlyer()
    {
        // Plays the carrying walk even when sHave is empty, and keeps the sprite's current flip
        // because Mirror is not called.
        Play("Side_Walk_Have");

        gr_Have.SetActive(true);

        // The box graphic is flipped when the customer last faced left, and set back otherwise.
        if(AngleLeft == true)
        {
            gr_Have.transform.localScale = new Vector3(-1f,1f,1f);
        }
        else
        {
            gr_Have.transform.localScale = new Vector3(1f,1f,1f);
        }
    }



    // 모션 타입 변환
    void MotionType(string str)
    {
        // For example, a non-empty sHave with "L_Stop" plays "Side_Stop_Have", mirrored; back and
        // front states never take the suffix.
        string _sHave = sc_CC_Manager.sHave != "" ? "_Have" : "";   // 상자 가졌는지

        switch (str)
                    {

                        case "L_Walk":

                            Play("Side_Walk" + _sHave);
                            Mirror(true);

                        break;


                        case "L_Stop":

                            Play("Side_Stop" + _sHave);
                            Mirror(true);

                        break;


                        case "R_Walk":

                            Play("Side_Walk" + _sHave);
                            Mirror(false);

                        break;


                        case "R_Stop":

                            Play("Side_Stop" + _sHave);
                            Mirror(false);

                        break;


                        case "B_Walk":

                            Play("Back_Walk");

                        break;


                        case "B_Stop":

                            Play("Back_Stop");

                        break;


                        case "F_Walk":

                            Play("Front_Walk");

                        break;


                        case "F_Stop":

                            Play("Front_Stop");

                        break;


                    }
    }


    // 좌우 반전
    void Mirror(bool b)
    {
        srOwn.flipX = b;
        AngleLeft = b;
    }

    // 모션 타입 변환 값 넣어주기
    void Play(string str)
    {
        // Layer 0 from normalized time 0, so asking for the current state again restarts it.
        animator.Play(str,0,0);
    }



}
