/*
 * Drives one shopper through the bakery hall as a chain of coroutines. Move_Shopping rolls how
 * many baskets the shopper may look at and how many items they may take, then Move_Start walks
 * them in and picks a first basket. Move_ViewBasket decides at each basket whether to take bread,
 * move to another basket through Move_Basket and Move_Opposite, or head out. Move_Les pays and
 * leaves, or hands off to the eat-in script; Move_Back leaves without paying; both destroy the
 * object at the road. Every walk leg goes through Move, which clears bMoving and gives CC_Move a
 * callback that sets it again, so each WaitUntil(() => bMoving) waits for arrival. The D_
 * properties read the shared save data for whichever basket sBasketName names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CC_Move_List : MonoBehaviour
{
    [SerializeField]
    private GameObject g_Character;
    [SerializeField]
    private GameObject g_Balloon;

    private CC_Manager sc_CC_Manager;
    private CC_Move sc_CC_Move;
    private CC_Have sc_CC_Have;
    private CC_Move_List_Eat sc_CC_Move_List_Eat;
    private CC_Motion sc_CC_Motion;
    private CC_Popup sc_CC_Popup;

    private GameObject g_MP_Hall;
    private GameObject g_MP_Eat;
    private GameObject g_MP_Out;

    private string sBasketName;
    private string sPositionName;
    private string sNowBasketName;
    private string sNowPositionName;
    private bool bMoving;
    private int iViewCount;
    private int iBuyCount;
    private bool EmptyBasket;
    private Action aAction;

    private void Awake()
    {
        // Sibling scripts on this object; the motion script sits on the serialized character
        // child.
        sc_CC_Manager = GetComponent<CC_Manager>();
        sc_CC_Move = GetComponent<CC_Move>();
        sc_CC_Have = GetComponent<CC_Have>();
        sc_CC_Move_List_Eat = GetComponent<CC_Move_List_Eat>();
        sc_CC_Motion = g_Character.GetComponent<CC_Motion>();
        // The scene must hold objects tagged MovePoint_Hall and MovePoint_Out; their children are
        // the named walk points MoveHall and MoveOut look up.
        g_MP_Hall = GameObject.FindWithTag("MovePoint_Hall").gameObject;
        g_MP_Out = GameObject.FindWithTag("MovePoint_Out").gameObject;
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
        // Cleared so no WaitUntil passes before the first leg has been handed to CC_Move.
        bMoving = false;
    }

    private void Update()
    {
    }

    private void OnDisable()
    {
    }

    public void Move_Shopping()
    {
        // Counts this shopper as present; Move_Les and Move_Back take it off again.
        CD.C_CustomerCount++;
        // Random.Range with ints excludes the maximum, so the look budget is 2, 3 or 4, or a flat
        // 2 in speed-up mode.
        iViewCount = DB.D_CustomerSpeedUp ? 2 : UnityEngine.Random.Range(2, 5);

        // One roll splits into 35% for one item, 35% for two, 15% for three and 15% for none,
        // where a shopper with none only browses and leaves.
        float roll = UnityEngine.Random.value;
        if (roll < 0.35f)
        {
            iBuyCount = 1;
        }
        else if (roll < 0.7f)
        {
            iBuyCount = 2;
        }
        else if (roll < 0.85f)
        {
            iBuyCount = 3;
        }
        else
        {
            iBuyCount = 0;
        }

        if (DB.D_CustomerSpeedUp)
        {
            // Speed-up overrides the roll with 1 or 2, so these shoppers always buy.
            iBuyCount = UnityEngine.Random.Range(1, 3);
        }

        sc_CC_Manager.sHave = "Out";
        StartCoroutine(Move_Start());
    }

    private IEnumerator Move_Start()
    {
        MoveHall("Road_In");
        // Each MoveHall is followed by this wait, because Move cleared bMoving and only the
        // arrival callback sets it.
        yield return new WaitUntil(() => bMoving);
        MoveHall("Tray");
        yield return new WaitUntil(() => bMoving);
        yield return new WaitForSeconds(1f);
        sc_CC_Have.Reload("Hall", "B");
        yield return new WaitUntil(() => bMoving);
        // Picks the first basket; when nothing is stocked it may start Move_Les or Move_Back
        // itself and set EmptyBasket, which ends this coroutine at once.
        BreadInBasket();
        if (EmptyBasket) yield break;
        yield return new WaitForSeconds(RandomFloat(1f, 2f));
        yield return new WaitUntil(() => bMoving);

        string downPoint;
        // Left-side basket points are approached from Down_L and all others from Down_R, matching
        // the L group in OppositeCheck.
        switch (sPositionName)
        {
            case "Basket_0":
            case "Basket_1L":
            case "Basket_3":
            case "Basket_4L":
            case "Basket_6":
                downPoint = "Down_L";
                break;
            default:
                downPoint = "Down_R";
                break;
        }

        // The BalloonShow value is used as a chance between 0 and 1 for each speech balloon in
        // this class.
        if (UnityEngine.Random.value < J_Data.fValue("BalloonShow", "value"))
        {
            StartCoroutine(ShowBalloon("InShop"));
        }

        MoveHall(downPoint);
        yield return new WaitUntil(() => bMoving);
        MoveHall(sPositionName);
        yield return new WaitUntil(() => bMoving);
        // The shopper's later visits continue in Move_ViewBasket, so this coroutine finishes here.
        StartCoroutine(Move_ViewBasket());
        LogClass.Set("CountCustomer");
    }

    private IEnumerator Move_ViewBasket()
    {
        yield return new WaitForSeconds(RandomFloat(0.4f));

        // The facing side differs from the walking side for the split baskets: Basket_1R and
        // Basket_4R face L while Basket_1L and Basket_4L face R.
        string side;
        switch (sPositionName)
        {
            case "Basket_0":
            case "Basket_1R":
            case "Basket_3":
            case "Basket_4R":
            case "Basket_6":
                side = "L";
                break;
            default:
                side = "R";
                break;
        }
        sc_CC_Motion.Reload(side + "_Stop");
        yield return new WaitForSeconds(RandomFloat(3f, 5f));

        // Either budget at zero ends the visit, and the shopper pays when tray slot 1 holds bread
        // or leaves otherwise. With iViewCount 2, the first look leaves 1, the second leaves 0 and
        // the third look lands here.
        if (iBuyCount == 0 || iViewCount == 0)
        {
            if (sc_CC_Manager.sBread_1 != "")
            {
                StartCoroutine(Move_Les());
            }
            else
            {
                StartCoroutine(Move_Back());
            }
            iViewCount--;
            yield break;
        }

        // Bad bread in this basket ends the whole visit, not only this basket.
        if (D_BasketBreadBad)
        {
            if (UnityEngine.Random.value < J_Data.fValue("BalloonShow", "value"))
            {
                StartCoroutine(ShowBalloon("BadBread"));
            }
            if (sc_CC_Manager.sBread_1 != "")
            {
                StartCoroutine(Move_Les());
            }
            else
            {
                StartCoroutine(Move_Back());
            }
            iViewCount--;
            yield break;
        }

        // 30% of looks are pure browsing: the shopper moves on without taking anything.
        if (UnityEngine.Random.value < 0.3f)
        {
            if (UnityEngine.Random.value < J_Data.fValue("BalloonShow", "value"))
            {
                StartCoroutine(ShowBalloon("ShowBread"));
            }
            yield return new WaitForSeconds(RandomFloat(2f, 3f));
            StartCoroutine(Move_Basket());
            iViewCount--;
            yield break;
        }

        // An empty basket sets EmptyBasket, and Move_Basket then sends the shopper to pay or
        // leave, so one empty basket ends the trip.
        if (D_BasketBreadCount == 0)
        {
            EmptyBasket = true;
            yield return new WaitForSeconds(RandomFloat(1f, 2f));
            StartCoroutine(Move_Basket());
            iViewCount--;
            yield break;
        }

        // The shopper never takes a second item with the same name as one already on the tray.
        if (DoubleCheck())
        {
            StartCoroutine(Move_Basket());
            iViewCount--;
            yield break;
        }

        OutBasketInTray();
        // One item of the rolled buy count is taken; at 0 the next look sends the shopper on.
        iBuyCount--;
        yield return new WaitForSeconds(RandomFloat(1f, 3f));
        // A filled third slot means the tray is full, so the shopper goes to pay whatever budget
        // is left.
        if (sc_CC_Manager.sBread_3 != "")
        {
            StartCoroutine(Move_Les());
        }
        else
        {
            StartCoroutine(Move_Basket());
        }
        iViewCount--;
    }

    /// <summary>
    /// Moves the shopper from the current basket to a newly chosen one, crossing the hall when the
    /// two sit on different sides.
    /// </summary>
    private IEnumerator Move_Basket()
    {
        if (EmptyBasket)
        {
            if (sc_CC_Manager.sBread_1 != "")
            {
                StartCoroutine(Move_Les());
            }
            else
            {
                StartCoroutine(Move_Back());
            }
            yield break;
        }

        BreadInBasket();
        // If BreadInBasket started Move_Les or Move_Back, bMoving turns true only when that walk's
        // first leg arrives; EmptyBasket is then set, so this coroutine stops and leaves the walk
        // to the other coroutine.
        yield return new WaitUntil(() => bMoving);
        if (EmptyBasket)
        {
            yield break;
        }

        // sNowPositionName holds the previous point, saved by BreadInBasket before it chose the
        // new one.
        if (OppositeCheck(sNowPositionName) != OppositeCheck(sPositionName))
        {
            // Yielding the started coroutine waits for the full three-point crossing before the
            // final leg.
            yield return StartCoroutine(Move_Opposite());
        }
        yield return new WaitUntil(() => bMoving);
        MoveHall(sPositionName);
        yield return new WaitUntil(() => bMoving);
        StartCoroutine(Move_ViewBasket());
    }

    /// <summary>
    /// Crosses to the side of the new basket along the Up row or the Down row, chosen 50/50, always
    /// passing the centre point.
    /// </summary>
    private IEnumerator Move_Opposite()
    {
        if (OppositeCheck(sPositionName) == "L")
        {
            if (RandomBool())
            {
                MoveHall("Up_R");
                yield return new WaitUntil(() => bMoving);
                MoveHall("Up_C");
                yield return new WaitUntil(() => bMoving);
                MoveHall("Up_L");
                yield return new WaitUntil(() => bMoving);
            }
            else
            {
                MoveHall("Down_R");
                yield return new WaitUntil(() => bMoving);
                MoveHall("Down_C");
                yield return new WaitUntil(() => bMoving);
                MoveHall("Down_L");
                yield return new WaitUntil(() => bMoving);
            }
        }
        else if (RandomBool())
        {
            MoveHall("Up_L");
            yield return new WaitUntil(() => bMoving);
            MoveHall("Up_C");
            yield return new WaitUntil(() => bMoving);
            MoveHall("Up_R");
            yield return new WaitUntil(() => bMoving);
        }
        else
        {
            MoveHall("Down_L");
            yield return new WaitUntil(() => bMoving);
            MoveHall("Down_C");
            yield return new WaitUntil(() => bMoving);
            MoveHall("Down_R");
            yield return new WaitUntil(() => bMoving);
        }
    }

    /// <summary>
    /// Walks to the register, pays for the tray, and then either sits down to eat or leaves with a
    /// pack.
    /// </summary>
    private IEnumerator Move_Les()
    {
        CD.C_CustomerCount--;

        // The approach to the register starts from the Up point on the shopper's own side of the
        // hall.
        string point = "Up_R";
        switch (sPositionName)
        {
            case "Basket_0":
            case "Basket_1L":
            case "Basket_3":
            case "Basket_4L":
            case "Basket_6":
                point = "Up_L";
                break;
            default:
                point = "Up_R";
                break;
        }

        MoveHall(point);
        yield return new WaitUntil(() => bMoving);
        MoveHall("Les");
        yield return new WaitUntil(() => bMoving);
        sc_CC_Motion.Reload("B_Stop");
        yield return new WaitForSeconds(RandomFloat(1f, 2f));
        BreadPayment();

        // Eat-in is only offered when the eatRank level is above zero and a chair is free;
        // Range(0, 3) == 0 makes it a one-in-three chance.
        if (R_Level("eatRank") != 0)
        {
            string chair = TableChairCheck();
            if (chair != "" && UnityEngine.Random.Range(0, 3) == 0)
            {
                // CC_Move_List_Eat takes over the shopper, so this coroutine ends without
                // destroying the object.
                sc_CC_Move_List_Eat.StartMoveEatIn(chair);
                yield break;
            }
        }

        if (UnityEngine.Random.value < J_Data.fValue("BalloonShow", "value"))
        {
            StartCoroutine(ShowBalloon("BuyBack"));
        }

        // sHave changes to Pack after paying, where Move_Back sets Out.
        sc_CC_Manager.sHave = "Pack";
        MoveHall("Up_R");
        yield return new WaitUntil(() => bMoving);
        MoveHall("Down_R");
        yield return new WaitUntil(() => bMoving);
        MoveHall("Door");
        yield return new WaitUntil(() => bMoving);
        MoveHall("Road_In");
        yield return new WaitUntil(() => bMoving);
        point = RandomBool() ? "Road_L" : "Road_R";
        MoveOut(point);
        yield return new WaitUntil(() => bMoving);
        Destroy(gameObject);
    }

    /// <summary>
    /// Leaves without paying.
    /// </summary>
    private IEnumerator Move_Back()
    {
        CD.C_CustomerCount--;

        // sPositionName stays null when no basket was ever chosen, so the shopper walks from the
        // tray straight to the door and may say the NoBread line.
        if (sPositionName != null)
        {
            if (UnityEngine.Random.value < J_Data.fValue("BalloonShow", "value"))
            {
                StartCoroutine(ShowBalloon("OutBack"));
            }

            string point = "Down_R";
            switch (sPositionName)
            {
                case "Basket_0":
                case "Basket_1L":
                case "Basket_3":
                case "Basket_4L":
                case "Basket_6":
                    point = "Down_L";
                    break;
                default:
                    point = "Down_R";
                    break;
            }
            MoveHall(point);
            yield return new WaitUntil(() => bMoving);
        }
        else if (UnityEngine.Random.value < J_Data.fValue("BalloonShow", "value"))
        {
            StartCoroutine(ShowBalloon("NoBread"));
        }

        sc_CC_Manager.sHave = "Out";
        MoveHall("Door");
        yield return new WaitUntil(() => bMoving);
        MoveHall("Road_In");
        yield return new WaitUntil(() => bMoving);
        MoveOut(RandomBool() ? "Road_L" : "Road_R");
        yield return new WaitUntil(() => bMoving);
        Destroy(gameObject);
    }

    private void MoveHall(string _PointName)
    {
        // The name must match a child of the hall root, since the Transform.Find result is used
        // without a check.
        Move(g_MP_Hall.transform.Find(_PointName).gameObject);
    }

    private void MoveOut(string _PointName)
    {
        Move(g_MP_Out.transform.Find(_PointName).gameObject);
    }

    /// <summary>
    /// Public entry for one walk leg: bMoving drops to false at once and the stored callback raises
    /// it when CC_Move reports arrival.
    /// </summary>
    public void Move(GameObject obj)
    {
        bMoving = false;
        aAction = () =>
        {
            bMoving = true;
        };
        sc_CC_Move.NextMove(aAction, obj);
    }

    /// <summary>
    /// Chooses the next stocked basket, different from the current one, and sets bMoving when it
    /// succeeds. The previous basket and point are saved first, and sBasketName is cleared so a
    /// failed search leaves it null.
    /// </summary>
    private void BreadInBasket()
    {
        bMoving = false;
        sNowPositionName = sPositionName;
        sNowBasketName = sBasketName;
        sBasketName = null;

        List<string> baskets = new List<string>() { "Basket_7", "Basket_6", "Basket_5", "Basket_4", "Basket_3", "Basket_2", "Basket_1", "Basket_0" };
        // Removes unlevelled baskets from the top down and stops at the first levelled one or at
        // Basket_1, so Basket_0 and Basket_1 always remain. Example: levels 0, 0 and 2 for
        // Basket_7, 6 and 5 leave Basket_5 down to Basket_0.
        int number = 7;
        while (number != 1 && R_Level("Basket_" + number) == 0)
        {
            baskets.Remove("Basket_" + number);
            number--;
        }

        // Random draws without replacement; the count is read with DB.Val on the candidate because
        // the D_ properties follow sBasketName, which is still null here.
        while (baskets.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, baskets.Count);
            string candidate = baskets[index];
            baskets.Remove(candidate);
            if (DB.Val(DB.D_BasketBreadCount, candidate) > 0 && sNowBasketName != candidate)
            {
                sBasketName = candidate;
                break;
            }
        }

        // With no stocked basket, 80% of shoppers give up and pay or leave, and the rest walk to a
        // random basket through RandomBaskets.
        if (sBasketName == "" || sBasketName == null)
        {
            if (UnityEngine.Random.value < 0.8f)
            {
                EmptyBasket = true;
                if (sc_CC_Manager.sBread_1 != "")
                {
                    Debug.Log("レジへ ：");
                    StartCoroutine(Move_Les());
                    return;
                }
                Debug.Log("帰る ：");
                StartCoroutine(Move_Back());
                return;
            }
            Debug.Log("からのパンへ ：");
            RandomBaskets();
            return;
        }

        sPositionName = sBasketName;
        // Basket_1 and Basket_4 each have two stand points, L and R, and one is picked at random.
        if (sPositionName == "Basket_1" || sPositionName == "Basket_4")
        {
            sPositionName = RandomBool() ? sPositionName + "L" : sPositionName + "R";
        }
        bMoving = true;
    }

    /// <summary>
    /// Picks a basket regardless of stock, from the same trimmed list, avoiding the current one.
    /// Only one entry can match sNowBasketName, and each draw removes the entry it took, so the
    /// loop ends within two draws.
    /// </summary>
    private void RandomBaskets()
    {
        List<string> baskets = new List<string>() { "Basket_7", "Basket_6", "Basket_5", "Basket_4", "Basket_3", "Basket_2", "Basket_1", "Basket_0" };
        int number = 7;
        while (number != 1 && R_Level("Basket_" + number) == 0)
        {
            baskets.Remove("Basket_" + number);
            number--;
        }

        do
        {
            int index = UnityEngine.Random.Range(0, baskets.Count);
            sBasketName = baskets[index];
            baskets.Remove(sBasketName);
        } while (sNowBasketName == sBasketName);

        sPositionName = sBasketName;
        if (sPositionName == "Basket_1" || sPositionName == "Basket_4")
        {
            sPositionName = RandomBool() ? sPositionName + "L" : sPositionName + "R";
        }
        bMoving = true;
    }

    /// <summary>
    /// Returns true when the current basket's bread name equals any filled tray slot.
    /// </summary>
    private bool DoubleCheck()
    {
        if (sc_CC_Manager.sBread_1 != "" && D_BasketBreadName == sc_CC_Manager.sBread_1)
        {
            return true;
        }
        if (sc_CC_Manager.sBread_2 != "" && D_BasketBreadName == sc_CC_Manager.sBread_2)
        {
            return true;
        }
        if (sc_CC_Manager.sBread_3 != "" && D_BasketBreadName == sc_CC_Manager.sBread_3)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Takes one bread from the current basket, when it has any, into the first empty tray slot, or
    /// slot 3 otherwise. The tray tally goes up by one, and the basket display and the held-item
    /// display are refreshed.
    /// </summary>
    private void OutBasketInTray()
    {
        if (D_BasketBreadCount != 0)
        {
            if (UnityEngine.Random.value < J_Data.fValue("BalloonShow", "value"))
            {
                StartCoroutine(ShowBalloon("GetBread"));
            }

            // Writes the lowered count back to the save data through the property setter.
            D_BasketBreadCount--;

            if (sc_CC_Manager.sBread_1 == "")
            {
                sc_CC_Manager.sBread_1 = D_BasketBreadName;
                D_TrayBread(D_BasketBreadName, 1);
            }
            else if (sc_CC_Manager.sBread_2 == "")
            {
                sc_CC_Manager.sBread_2 = D_BasketBreadName;
                D_TrayBread(D_BasketBreadName, 1);
            }
            else
            {
                sc_CC_Manager.sBread_3 = D_BasketBreadName;
                D_TrayBread(D_BasketBreadName, 1);
            }

            GameObject.Find("Event").GetComponent<Event_Bucket>().BasketReload(sBasketName);
            sc_CC_Have.Reload("Hall", "");
        }
    }

    /// <summary>
    /// Maps a stand point to its hall side, L or R; any other name, null included, gives an empty
    /// string.
    /// </summary>
    private string OppositeCheck(string _sPosition)
    {
        switch (_sPosition)
        {
            case "Basket_0":
            case "Basket_1L":
            case "Basket_3":
            case "Basket_4L":
            case "Basket_6":
                return "L";
            case "Basket_1R":
            case "Basket_2":
            case "Basket_4R":
            case "Basket_5":
            case "Basket_7":
                return "R";
            default:
                return "";
        }
    }

    /// <summary>
    /// Charges every filled tray slot, takes each item off the tray tally, and adds the sum to the
    /// coins, the sales log and each object tagged Master.
    /// </summary>
    private void BreadPayment()
    {
        int total = 0;

        if (sc_CC_Manager.sBread_1 != "")
        {
            string bread = sc_CC_Manager.sBread_1;
            D_TrayBread(bread, -1);
            // The price is looked up without the "@good" marker, and good bread costs 20% more,
            // rounded up per item. Example: 101 becomes 121.2, then 122. Times 6 over 5 keeps a whole
            // result whole, where times 1.2f makes 25 into 30.000001 and so 31.
            float price = Json_Price(bread.Replace("@good", ""));
            if (bread.Contains("@good"))
            {
                price = price * 6f / 5f;
            }
            total += (int)Mathf.Ceil(price);
            LogBuyName(bread);
        }

        if (sc_CC_Manager.sBread_2 != "")
        {
            string bread = sc_CC_Manager.sBread_2;
            D_TrayBread(bread, -1);
            float price = Json_Price(bread.Replace("@good", ""));
            if (bread.Contains("@good"))
            {
                price = price * 6f / 5f;
            }
            total += (int)Mathf.Ceil(price);
            LogBuyName(bread);
        }

        if (sc_CC_Manager.sBread_3 != "")
        {
            string bread = sc_CC_Manager.sBread_3;
            D_TrayBread(bread, -1);
            float price = Json_Price(bread.Replace("@good", ""));
            if (bread.Contains("@good"))
            {
                price = price * 6f / 5f;
            }
            total += (int)Mathf.Ceil(price);
            LogBuyName(bread);
        }

        Count.Coin += total;
        LogClass.Set("SalesMoney", total);

        foreach (GameObject master in GameObject.FindGameObjectsWithTag("Master"))
        {
            master.GetComponent<OwnerFashion>().SendCoin(total);
        }
    }

    /// <summary>
    /// Logs a sale in general and by bread name. A good item logs two more entries: "Roll@good"
    /// logs SellRoll, SellGoodBread and SellRollGood.
    /// </summary>
    private void LogBuyName(string _Name)
    {
        LogClass.Set("SellBread");
        LogClass.Set("Sell" + _Name.Replace("@good", ""));
        if (_Name.Contains("@good"))
        {
            LogClass.Set("SellGoodBread");
            LogClass.Set("Sell" + _Name.Replace("@good", "Good"));
        }
    }

    private bool RandomBool()
    {
        return UnityEngine.Random.value < 0.5f;
    }

    private int RandomInt(int _iMax)
    {
        // Unity's integer Range excludes the maximum, while the float overloads below include it.
        return UnityEngine.Random.Range(0, _iMax);
    }

    private int RandomInt(int _iMin, int _iMax)
    {
        return UnityEngine.Random.Range(_iMin, _iMax);
    }

    private float RandomFloat(float _fMax)
    {
        return UnityEngine.Random.Range(0f, _fMax);
    }

    private float RandomFloat(float _fMin, float _fMax)
    {
        return UnityEngine.Random.Range(_fMin, _fMax);
    }

    /// <summary>
    /// Collects chairs that have an interior entry and whose eat-table flag is clear, then returns
    /// one of them through LE_GetAtRandom, or an empty string when none qualify.
    /// </summary>
    private string TableChairCheck()
    {
        List<string> chairs = new List<string>();

        if (D_InteriorSet("Chair_0_C") != "" && !R_EatTable("Chair_0_C"))
        {
            chairs.Add("Chair_0_C");
        }
        if (D_InteriorSet("Chair_1_C") != "" && !R_EatTable("Chair_1_C"))
        {
            chairs.Add("Chair_1_C");
        }
        if (D_InteriorSet("Chair_2_C") != "" && !R_EatTable("Chair_2_C"))
        {
            chairs.Add("Chair_2_C");
        }
        if (D_InteriorSet("Chair_0_L") != "" && !R_EatTable("Chair_0_L"))
        {
            chairs.Add("Chair_0_L");
        }
        if (D_InteriorSet("Chair_0_R") != "" && !R_EatTable("Chair_0_R"))
        {
            chairs.Add("Chair_0_R");
        }
        if (D_InteriorSet("Chair_1_L") != "" && !R_EatTable("Chair_1_L"))
        {
            chairs.Add("Chair_1_L");
        }
        if (D_InteriorSet("Chair_1_R") != "" && !R_EatTable("Chair_1_R"))
        {
            chairs.Add("Chair_1_R");
        }
        if (D_InteriorSet("Chair_2_L") != "" && !R_EatTable("Chair_2_L"))
        {
            chairs.Add("Chair_2_L");
        }
        if (D_InteriorSet("Chair_2_R") != "" && !R_EatTable("Chair_2_R"))
        {
            chairs.Add("Chair_2_R");
        }

        if (chairs.Count == 0)
        {
            return "";
        }
        return chairs.LE_GetAtRandom();
    }

    /// <summary>
    /// Waits 1 to 3 seconds, then picks a localisation key from the category's set with a uniform
    /// roll and sends the localised text to the balloon's popup.
    /// </summary>
    private IEnumerator ShowBalloon(string str)
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 3f));

        string key = "";
        int pick;

        if (str == "OutBack")
        {
            pick = UnityEngine.Random.Range(0, 2);
            if (pick == 1)
            {
                key = "Hall_Customer_Exit_0";
            }
            else
            {
                key = "Hall_Customer_Exit_0";
            }
        }

        if (str == "NoBread")
        {
            pick = UnityEngine.Random.Range(0, 3);
            switch (pick)
            {
                case 1:
                    key = "Customer_Empty_1";
                    break;
                case 2:
                    key = "Customer_Empty_2";
                    break;
                default:
                    key = "Customer_Empty_0";
                    break;
            }
        }

        if (str == "InShop")
        {
            // Range(0, 4) gives four equally likely lines, with 0 taking the default branch.
            pick = UnityEngine.Random.Range(0, 4);
            switch (pick)
            {
                case 3:
                    key = "Hall_Customer_Walk_4";
                    break;
                case 2:
                    key = "Hall_Customer_Walk_6";
                    break;
                case 1:
                    key = "Hall_Customer_Walk_7";
                    break;
                default:
                    key = "Hall_Customer_Walk_2";
                    break;
            }
        }

        if (str == "GetBread")
        {
            pick = UnityEngine.Random.Range(0, 3);
            switch (pick)
            {
                case 1:
                    key = "Hall_Customer_Get_1";
                    break;
                case 2:
                    key = "Hall_Customer_Get_2";
                    break;
                default:
                    key = "Hall_Customer_Get_0";
                    break;
            }
        }

        if (str == "BadBread")
        {
            pick = UnityEngine.Random.Range(0, 6);
            switch (pick)
            {
                case 5:
                    key = "Customer_Rotten_5";
                    break;
                case 4:
                    key = "Customer_Rotten_4";
                    break;
                case 3:
                    key = "Customer_Rotten_3";
                    break;
                case 2:
                    key = "Customer_Rotten_2";
                    break;
                case 1:
                    key = "Customer_Rotten_1";
                    break;
                default:
                    key = "Customer_Rotten_0";
                    break;
            }
        }

        if (str == "BuyBack")
        {
            pick = UnityEngine.Random.Range(0, 6);
            switch (pick)
            {
                case 5:
                    key = "Customer_Buy_5";
                    break;
                case 4:
                    key = "Customer_Buy_4";
                    break;
                case 3:
                    key = "Customer_Buy_3";
                    break;
                case 2:
                    key = "Customer_Buy_2";
                    break;
                case 1:
                    key = "Customer_Buy_1";
                    break;
                default:
                    key = "Customer_Buy_0";
                    break;
            }
        }

        if (str == "ShowBread")
        {
            pick = UnityEngine.Random.Range(0, 9);
            switch (pick)
            {
                case 8:
                    key = "Hall_Customer_Walk_9";
                    break;
                case 7:
                    key = "Hall_Customer_Walk_8";
                    break;
                case 6:
                    key = "Hall_Customer_Walk_7";
                    break;
                case 5:
                    key = "Hall_Customer_Walk_6";
                    break;
                case 4:
                    key = "Hall_Customer_Walk_5";
                    break;
                case 3:
                    key = "Hall_Customer_Walk_4";
                    break;
                case 2:
                    key = "Hall_Customer_Walk_3";
                    break;
                case 1:
                    key = "Hall_Customer_Walk_1";
                    break;
                default:
                    key = "Hall_Customer_Walk_0";
                    break;
            }
        }

        g_Balloon.GetComponent<CC_Popup>().Send(L10N.Key(key));
    }

    private bool R_EatTable(string _sTableName)
    {
        // Reads the flag TableChairCheck uses to skip a chair.
        return DB.Val(CD.C_EatTable, _sTableName);
    }

    private int R_Level(string s)
    {
        return DB.Val(DB.D_Level, s);
    }

    /// <summary>
    /// These properties read and write the save-data entry of the basket named by sBasketName, so
    /// that name must be set before use. Each setter stores the dictionary that DB.Val returns back
    /// into DB.
    /// </summary>
    private int D_Level
    {
        get
        {
            return DB.Val(DB.D_Level, sBasketName);
        }
        set
        {
            DB.D_Level = DB.Val(DB.D_Level, sBasketName, value);
        }
    }

    private int D_BasketBreadCount
    {
        get
        {
            return DB.Val(DB.D_BasketBreadCount, sBasketName);
        }
        set
        {
            DB.D_BasketBreadCount = DB.Val(DB.D_BasketBreadCount, sBasketName, value);
        }
    }

    private string D_BasketBreadName
    {
        get
        {
            return DB.Val(DB.D_BasketBreadName, sBasketName);
        }
        set
        {
            DB.D_BasketBreadName = DB.Val(DB.D_BasketBreadName, sBasketName, value);
        }
    }

    private bool D_BasketBreadBad
    {
        get
        {
            return DB.Val(DB.D_BasketBreadBad, sBasketName);
        }
        set
        {
            DB.D_BasketBreadBad = DB.Val(DB.D_BasketBreadBad, sBasketName, value);
        }
    }

    private string D_InteriorSet(string _ObjectName)
    {
        return DB.Val(DB.D_InteriorSet, _ObjectName);
    }

    private int Json_Price(string _sBreadName)
    {
        // int.Parse throws if the price entry is not a whole number.
        return int.Parse(J_InBread.instance.Key(_sBreadName, "price"));
    }

    /// <summary>
    /// Adds a count to the tray tally for one bread name and creates the entry when it is missing.
    /// Payment passes -1, so entries can reach zero and stay. The dictionary is assigned back to
    /// DB.D_TrayBread so the setter stores it.
    /// </summary>
    private void D_TrayBread(string _bread, int _count)
    {
        Dictionary<string, int> tray = DB.D_TrayBread;
        if (tray.ContainsKey(_bread))
        {
            tray[_bread] += _count;
        }
        else
        {
            tray.Add(_bread, _count);
        }
        DB.D_TrayBread = tray;
    }
}
