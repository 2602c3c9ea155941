/*
 * Picks one random variant of an accessory and switches its sprite to match the facing direction.
 * Reload runs in Awake. It lists the textures under Fashion/<object name>/ and re-rolls until the
 * name is neither "default" nor "cock_gold". It then replaces aListSprite with that texture's
 * sliced sprites, which Turn indexes by the first letter of a direction.
 */
using UnityEngine;

public class CC_Fashion_Item : MonoBehaviour
{
    [SerializeField] private CC_Manager sc_CC_Manager;

    private Object[] aListSprite;
    private SpriteRenderer srOwn;

    [HideInInspector] public Sprite srFashionItem;

    void Awake()
    {
        srOwn = GetComponent<SpriteRenderer>();
        Reload();
    }

    void OnEnable()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {

    }





    public void Turn(string _sTurn)
    {
        // Only the first letter counts, so "Back" and "B" both select slice 2. Slices 0 to 3 are
        // read as L, F, B, R.
        _sTurn = _sTurn.Substring(0,1);
        switch (_sTurn)
        {
            case "B":
                srOwn.sprite = (Sprite)aListSprite[2];
                break;
            case "R":
                srOwn.sprite = (Sprite)aListSprite[3];
                break;
            case "F":
                srOwn.sprite = (Sprite)aListSprite[1];
                break;
            case "L":
                srOwn.sprite = (Sprite)aListSprite[0];
                break;
            default:
                Debug.LogError("服装の指定がない");
                break;
        }
    }

    private void Reload()
    {
        string sName;
        string sPath = "Fashion/" + this.name + "/";
        aListSprite = Resources.LoadAll(sPath, typeof(Texture2D));

        int iNumber;
        do
        {
            iNumber = Random.Range(0, aListSprite.Length);
            sName = ((Texture2D)aListSprite[iNumber]).name;
        } while (sName == "default" || sName == "cock_gold");
        aListSprite = Resources.LoadAll<Sprite>(sPath + sName);
        // srFashionItem keeps the first slice as the item's representative sprite.
        srFashionItem = (Sprite)aListSprite[0];
    }
}
