/*
 * Drives a shop with four horizontal sections and a marker character that walks under the selected
 * tab button. MoveScroll tweens the scroll view to a section's normalized position. When the tween
 * completes, it starts that section's tutorial if its event flag is unset; otherwise it posts one
 * of three random greeting lines. It then records the section in CD.C_ShopPosition, but only on
 * the first arrival at each section per opening, gated by the bIn flags that OnEnable resets.
 * IconAnimation turns the marker toward the new tab and slides it there. OnDisable restores the
 * saved BGM, kills this object's scroll tweens and clears the recorded section.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx.Triggers;

public class PopShopTab : MonoBehaviour
{

    [SerializeField]
    private ScrollRect scrollRect;
    [SerializeField]
    private GameObject btn_Market;
    [SerializeField]
    private GameObject btn_Ticket;
    [SerializeField]
    private GameObject btn_Heart;
    [SerializeField]
    private GameObject btn_Fukubiki;
    [SerializeField]
    private GameObject img_Marker;
    /// <summary>
    /// Cached from the marker in Awake; it plays "walk" while the marker moves and "wait" when the
    /// slide ends.
    /// </summary>
    Animator anir;

    [SerializeField]
    private FlowText scCoinText;
    [SerializeField]
    private FlowText scTicketText;
    [SerializeField]
    private FlowText scHeartText;
    [SerializeField]
    private FlowText scStampText;

    /// <summary>
    /// One flag per section, cleared on each enable, so a section's tutorial or greeting fires at
    /// most once per opening however often its tab is revisited.
    /// </summary>
    private bool bInCoin;
    private bool bInTicket;
    private bool bInHeart;
    private bool bInStamp;

    /// <summary>
    /// Survives disable, so reopening returns to the last tab; IconAnimation reads it for the
    /// facing direction before overwriting it.
    /// </summary>
    private int iTabNumber = 0;

    void Awake()
    {
        anir = img_Marker.GetComponent<Animator>();
    }

    void OnEnable()
    {
        BGM.Change("WakuWaku");
        bInCoin = false;
        bInTicket = false;
        bInHeart = false;
        bInStamp = false;
        // Until the ticket tutorial flag is set, MoveScroll(0) runs first and its IconAnimation
        // sets iTabNumber to 0. The next call is therefore also MoveScroll(0), so the shop always
        // reopens on the coin section. Whichever of the two completions runs second finds bInCoin
        // set and returns.
        if (!EventClass.GetBool("Tutorial_TicketShop"))
        {
            MoveScroll(0);
        }

        MoveScroll(iTabNumber);
    }

    void Start()
    {
        // Start runs only once, so only the first opening snaps the scroll to the coin end; later
        // openings start from wherever it was left.
        scrollRect.horizontalNormalizedPosition = 0;
    }

    void Update()
    {
       
    }

    void OnDisable()
    {
        // Undoes the "WakuWaku" switch made in OnEnable by going back to the BGM stored in
        // DB.D_BGM.
        BGM.Change(DB.D_BGM);
        // A tab's scroll still running stops here, so it cannot set a position after closing.
        DOTween.Kill(this);
        CD.C_ShopPosition = "";
    }


    /// <summary>
    /// Index mapping: 0 is coin at 0, 1 is ticket at 0.335, 2 is heart at 0.665, and any other
    /// value is stamp at 1.
    /// </summary>
    public void MoveScroll(int i)
    {
        switch (i)
        {
            case 0:
                // SetTarget(this) ties the sequence to this object, which is what lets
                // DOTween.Kill(this) in OnDisable find it.
                DOTween.Sequence().SetTarget(this)
                .Append(scrollRect.DOHorizontalNormalizedPos(0, 0.2f))
                .OnComplete(() => {
                    if (bInCoin) return;
                    bInCoin = true;

                    if (!EventClass.GetBool("Tutorial_CoinShop"))
                    {
                        GetComponent<Tutorial_Shop>().StartTutorial("Coin");
                    }
                    else
                    {
                        // Range(0, 3) returns 0, 1 or 2: 1 picks Shop_Coin_1, 2 picks Shop_Coin_0,
                        // and 0 falls to default, which picks Shop_Coin_2. The other sections pick
                        // their lines the same way.
                        int iRand = UnityEngine.Random.Range(0, 3);
                        switch (iRand)
                        {
                            case 1:
                                scCoinText.Send(L10N.Key("Shop_Coin_1"));
                                break;
                            case 2:
                                scCoinText.Send(L10N.Key("Shop_Coin_0"));
                                break;
                            default:
                                scCoinText.Send(L10N.Key("Shop_Coin_2"));
                                break;
                        }
                    }

                    // Written after the tutorial or greeting, and skipped along with them by the
                    // early return on later arrivals.
                    CD.C_ShopPosition = "Coin";
                }
            );
                break;
            case 1:
                DOTween.Sequence().SetTarget(this)
                    .Append(scrollRect.DOHorizontalNormalizedPos(0.335f, 0.2f))
                    .OnComplete(() => {
                    if (bInTicket) return;
                    bInTicket = true;

                    // This is the same ticket tutorial flag that OnEnable checks before forcing
                    // the coin section.
                    if (!EventClass.GetBool("Tutorial_TicketShop"))
                    {
                        GetComponent<Tutorial_Shop>().StartTutorial("Ticket");
                    }
                    else
                    {
                        int iRand = UnityEngine.Random.Range(0, 3);
                        switch (iRand)
                        {
                            case 1:
                                    scTicketText.Send(L10N.Key("Shop_Ticket_1"));
                                    break;
                            case 2:
                                    scTicketText.Send(L10N.Key("Shop_Ticket_0"));
                                    break;
                            default:
                                    scTicketText.Send(L10N.Key("Shop_Ticket_2"));
                                    break;
                        }
                    }

                    CD.C_ShopPosition = "Ticket";
                }
            );
                break;
            case 2:
                DOTween.Sequence().SetTarget(this)
                    .Append(scrollRect.DOHorizontalNormalizedPos(0.665f, 0.2f))
                    .OnComplete(() => {
                        if (bInHeart) return;
                    bInHeart = true;

                    if (!EventClass.GetBool("Tutorial_HeartShop"))
                    {
                        GetComponent<Tutorial_Shop>().StartTutorial("Heart");
                    }
                    else
                    {
                        int iRand = UnityEngine.Random.Range(0, 3);
                        switch (iRand)
                        {
                            case 1:
                                    scHeartText.Send(L10N.Key("Shop_Heart_1"));
                                    break;
                            case 2:
                                    scHeartText.Send(L10N.Key("Shop_Heart_0"));
                                    break;
                            default:
                                    scHeartText.Send(L10N.Key("Shop_Heart_2"));
                                    break;
                        }
                    }

                    CD.C_ShopPosition = "Heart";
                }
            );
                break;
            // Any index outside 0 to 2, including negatives, goes to the stamp section.
            default:
                DOTween.Sequence().SetTarget(this)
                    .Append(scrollRect.DOHorizontalNormalizedPos(1, 0.2f))
                    .OnComplete(() => {
                        if (bInStamp) return;
                        bInStamp = true;

                        if (!EventClass.GetBool("Tutorial_StampShop"))
                        {
                            GetComponent<Tutorial_Shop>().StartTutorial("Stamp");
                        }
                        else
                        {
                            int iRand = UnityEngine.Random.Range(0, 3);
                            switch (iRand)
                            {
                                case 1:
                                    scStampText.Send(L10N.Key("Shop_Stamp_1"));
                                    break;
                                case 2:
                                    scStampText.Send(L10N.Key("Shop_Stamp_0"));
                                    break;
                                default:
                                    scStampText.Send(L10N.Key("Shop_Stamp_2"));
                                    break;
                            }
                        }

                        CD.C_ShopPosition = "Stamp";
                    }
                );
                break;
        }


        // Runs right after the scroll tween starts, not when it completes, so the marker and the
        // scroll move together.
        IconAnimation(i);
    }


    /// <summary>
    /// Flips and slides the marker under the tab button for index i; the default case uses
    /// btn_Fukubiki, matching MoveScroll's stamp section.
    /// </summary>
    void IconAnimation(int i)
    {
        // Restarts "walk" from its first frame on every call, even when the tab does not change.
        anir.Play("walk", 0, 0.0f);
        Vector3 vSwich;
        // Moving to a higher index faces right (x = 1), and anything else faces left: from 1 to 3
        // gives 1, from 2 to 0 gives -1, and staying on 2 gives -1.
        int x = iTabNumber < i ? 1 : -1;
        img_Marker.transform.localScale = new Vector3(x, 1, 1);
        iTabNumber = i;
        switch (i)
        {
            case 0:
                vSwich = btn_Market.transform.localPosition;
                // These move tweens take the transform as their target, not this, so
                // DOTween.Kill(this) in OnDisable does not stop them.
                img_Marker.transform.DOLocalMoveX(vSwich.x, 0.2f).OnComplete(() => {
                    anir.Play("wait", 0, 0.0f);
                });
                break;
            case 1:
                vSwich = btn_Ticket.transform.localPosition;
                img_Marker.transform.DOLocalMoveX(vSwich.x, 0.2f).OnComplete(() => {
                    anir.Play("wait", 0, 0.0f);
                });
                break;
            case 2:
                vSwich = btn_Heart.transform.localPosition;
                img_Marker.transform.DOLocalMoveX(vSwich.x, 0.2f).OnComplete(() => {
                    anir.Play("wait", 0, 0.0f);
                });
                break;
            default:
                vSwich = btn_Fukubiki.transform.localPosition;
                img_Marker.transform.DOLocalMoveX(vSwich.x, 0.2f).OnComplete(() => {
                    anir.Play("wait", 0, 0.0f);
                });
                break;
        }
    }
}
