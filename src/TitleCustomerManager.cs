/*
 * Spawns walking characters on the title screen. Every 1.5 s, Update rolls once and spawns with
 * about a 40% chance. Each spawn picks a prefab and one of two road areas, then places the
 * character at a random point inside that area as a child of this object.
 */
using UnityEngine;

public class TitleCustomerManager : MonoBehaviour
{
  [SerializeField] private GameObject p_Road_L = default;
  [SerializeField] private GameObject p_Road_R = default;
  [SerializeField] private GameObject pf_Character_L = default;
  [SerializeField] private GameObject pf_Character_S = default;
  private float xTime = 0;

  //システム//-----------------------//
  private void Awake()                                                                  //起動//
  {
    
  }

  private void OnEnable()                                                               //アクティブ//
  {
  }

  private void Start()                                                                  //スタート//
  {
  }

  private void Update()                                                                 //ループ//
  {
    xTime += Time.deltaTime;
    // Resetting to 0 rather than subtracting drops the overshoot, so intervals run slightly over
    // 1.5 s.
    if(xTime >= 1.5f)
    {
      var rm = Random.value;
      if(rm > 0.6f)             Create();
      xTime = 0;
    }
  }

  private void OnDisable()                                                              //ノンアクティブ//
  {
  } 

  private GameObject CharacterObject
  {
    // Picks the L prefab 70% of the time and the S prefab 30%.
    get                                                                                 => ( Random.value > 0.3f) ? pf_Character_L : pf_Character_S;
  }

  private GameObject CharacterPosition(string s)
  {
    return (s == "L") ? p_Road_L : p_Road_R;
  }

  private Vector3 MovePosition(GameObject obj)
  {
    Vector3             Position = obj.transform.localPosition;
    float               xSize = obj.GetComponent<RectTransform>().sizeDelta.x;
    float               ySize = obj.GetComponent<RectTransform>().sizeDelta.y;
    // Random.Range(-size, size)/2 keeps the offset within half the area's width or height around
    // its position.
    Position.x         += Random.Range(-xSize, xSize)/2;
    Position.y         += Random.Range(-ySize, ySize)/2;
    // Depth follows height: if y ends at 100, z rises by 50.
    Position.z         += Position.y/2;
    return              Position;
  }

  private void	Create()
  {
    string lr           = (Random.value > 0.5f) ? "L" : "R";
    GameObject  obj     = Instantiate( CharacterObject, Vector3.zero, Quaternion.identity );
    obj.name   = "Character";
    obj.transform.SetParent(gameObject.transform);
    obj.transform.localPosition         = MovePosition(CharacterPosition(lr));
    obj.transform.localScale            = Vector3.one;
    // Activation comes last, so for a prefab saved inactive, Awake and OnEnable run with the
    // parent and position already set.
    obj.SetActive( true );
  }
}
