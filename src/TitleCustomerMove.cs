/*
 * Walks one title-screen character across to the opposite road and removes it. On enable, it picks
 * the road on the other side of its parent's origin and plays the side walk animation facing that
 * way. It then tweens to a random point in that road's area and destroys itself once the tween's
 * duration has passed. The roads are found by name among its parent's children in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TitleCustomerMove : MonoBehaviour
{
  [SerializeField] private GameObject g_Character = default;
  private GameObject p_Road_L;
  private GameObject p_Road_R;
  private Animator animator;
  private Animation anim;
  private SpriteRenderer spriteRenderer;

  private void Awake()                                                                    //起動//
  {
    animator = g_Character.GetComponent<Animator>();
    anim = g_Character.GetComponent<Animation>();
    spriteRenderer = g_Character.GetComponent<SpriteRenderer>();

    // The parent needs children named exactly "p_Road_L" and "p_Road_R"; if Find returns null,
    // this line throws.
    p_Road_L = this.transform.parent.Find("p_Road_L").gameObject;
    p_Road_R = this.transform.parent.Find("p_Road_R").gameObject;
  }

  private void OnEnable()                                                                 //アクティブ//
  {
    OwnPosition();
  }

  private void Start()                                                                    //スタート//
  {
  }

  private void Update()                                                                   //ループ//
  {
  }

  private void OnDisable()                                                                //ノンアクティブ//
  {
  } 

  private void  OwnPosition()
  {
    StartCoroutine(MoveCross());
  }

  IEnumerator   MoveCross()
  {
    // A character right of the origin (x > 0) heads for the L road; one at or left of the origin
    // heads for the R road.
    string lr               = (this.transform.localPosition.x > 0) ? "L" : "R";
    AnimationType("Side_"+lr+"_"+ "Walk");
    var pos                 = MovePosition(Road(lr));
    // The returned value is used as the tween duration, so walking speed stays at 15 units a
    // second.
    float Speed             = MoveSpeed(Road(lr));
    GameObject customer     = this.gameObject;

    customer.transform.DOLocalMove(pos, Speed, false);

    // Waiting the same duration as the tween destroys the object as it arrives.
    yield return new WaitForSeconds(Speed);
    Destroy(customer);
  }

  private float MoveSpeed(GameObject obj)
  {
        Vector3             cu = this.transform.localPosition;
        Vector3             to = obj.transform.localPosition;
        // Vector2.Distance ignores z, so depth offsets don't change timing. For example, 450 units
        // apart gives a 30 s walk.
        float distance          = Vector2.Distance(cu, to);
        float speed             = distance / 15;

        return  speed;
  }

  private Vector3 MovePosition(GameObject obj)
  {
    Vector3             Position = obj.transform.localPosition;
    float               xSize = obj.GetComponent<RectTransform>().sizeDelta.x;
    float               ySize = obj.GetComponent<RectTransform>().sizeDelta.y;
    Position.x         += Random.Range(-xSize, xSize)/2;
    Position.y         += Random.Range(-ySize, ySize)/2;
    // Uses the same placement as the spawner: a jitter within half the area's size, then z raised
    // by half the final y.
    Position.z         += Position.y/2;
    return              Position;
  }

  private GameObject Road(string str)
  {
    if(str == "L")      return p_Road_L;
    return              p_Road_R;
  }

  private void AnimationType(string str)
  {
    // Mirroring is reset first, so only the L variants end with x scale -1; this also replaces any
    // scale set at spawn.
    Mirror(false);

    switch(str)
    {
      case "Side_L_Walk"    :
                            {
                              Play("Side_Walk");
                              Mirror(true);
                          }break;
      case "Side_L_Stop"    :
                            {
                              Play("Side_Stop");
                              Mirror(true);
                          }break;
      case "Side_R_Walk"    :
                            {
                              Play("Side_Walk");
                          }break;
      case "Side_R_Stop"    :
                            {
                              Play("Side_Stop");
                          }break;
          // The Back and Front cases never mirror; any unmatched name plays "Front_Stop".
          case "Back_Walk"      :
                                {
                                      Play("Back_Walk");
                                      break;
                                  }
          case "Back_Stop"      :
                                {
                                      Play("Back_Stop");
                                      break;
                                  }
          case "Front_Walk"     :
                                {
                                      Play("Front_Walk");
                                      break;
                                  }
          default               :
                                {
                                      Play("Front_Stop");
                                      break;
                                  }
    }
  }

  private void Mirror(bool b)
  {
    if(b)             this.transform.localScale = new Vector3(-1, 1, 1);
    else              this.transform.localScale = new Vector3(1, 1, 1);
  }

  private void Play(string str)
  {
    // Layer 0 at normalized time 0 restarts the state from its beginning, even if it is already
    // playing.
    animator.Play( str, 0, 0f );
  }
}
