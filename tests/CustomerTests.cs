/*
 * Checks customer behaviour in the shop hall: passers-by, basket sales at the register, eat-in
 * diners, drink stations, the megaphone rush and tray payout. Shop seeds two full baskets and
 * relaunches. Walkers finds the street's customers through the Lookup extension at the end, and
 * CallInUntil taps them in over and over while polling a condition. Most tests wait on game time
 * up to a cap, then check DB fields, LogClass counters and UI text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CustomerTests
{
    const string Street = "Canvas/World_Hall/Area_Character";

    /// <summary>A player past the tutorial with two stocked baskets, started again on whatever else the save is given.</summary>
    static Player Shop(Action save = null)
    {
        Player player = new Player();
        player.Launch(Scenes.Main);
        Player.PastTutorial();
        DB.D_BasketBreadName = new Dictionary<string, string> { { "Basket_0", "Mini" }, { "Basket_1", "Roll@good" } };
        DB.D_BasketBreadCount = new Dictionary<string, int> { { "Basket_0", 10 }, { "Basket_1", 10 } };
        // Both baskets hold 10 loaves with a time two hours ahead. The Mini basket and the good
        // Roll basket set the sale totals checked later, 20 loaves in all.
        DateTime fresh = DateTime.Now.AddHours(2);
        DB.D_BasketBreadTime = new Dictionary<string, DateTime> { { "Basket_0", fresh }, { "Basket_1", fresh } };
        save?.Invoke();
        player.Launch(Scenes.Main);
        player.Wait(1f);
        return player;
    }

    static CC_Manager[] Walkers()
    {
        // Only direct children of the street that are named Customer_L and carry a CC_Manager are
        // returned.
        return GameObject.Find(Street).GetComponentsInChildrenNamed<CC_Manager>("Customer_L");
    }

    /// <summary>Taps every passer-by outside, as a player calling them in, until the condition holds.</summary>
    static void CallInUntil(Player player, Func<bool> done, float seconds)
    {
        player.Tap("Canvas/SafeArea_Hall/btnOutSide");
        // Polls every half second of game time until done returns true or the seconds run out.
        // Each pass taps only walkers whose sHave is empty, so walkers already marked, such as
        // Out, are left alone.
        for (float t = 0; t < seconds && !done(); t += 0.5f)
        {
            foreach (CC_Manager walker in Walkers())
                if (walker.sHave == "") walker.GetComponent<CC_TapAction>().PointerClick();
            player.Wait(0.5f);
        }
    }

    [Fact]
    public void TappingAPasserByGivesACoinHeartOrTicketOrBringsThemIn()
    {
        using (Player player = Shop())
        {
            player.Tap("Canvas/SafeArea_Hall/btnOutSide");
            // Waits up to 60 seconds for an unmarked walker; First throws if none has come by
            // then.
            for (int s = 0; s < 60 && !Walkers().Any(w => w.sHave == ""); s++) player.Wait(1f);
            CC_Manager walker = Walkers().First(w => w.sHave == "");
            walker.GetComponent<CC_TapAction>().PointerClick();
            player.Wait(0.5f);
            // Either the tap paid out exactly one of coin, heart or ticket, or it marked the
            // walker Out. The street then shows the note group or the reward text to match.
            Assert.True(DB.D_Coin + DB.D_Heart + DB.D_Ticket == 1 || walker.sHave == "Out");
            Assert.Contains(walker.sHave == "Out" ? "grNote" : "grAdd/gText", player.Show(Street));
        }
    }

    [Fact]
    public void ACustomerTakesBreadFromABasketAndPaysAtTheRegister()
    {
        using (Player player = Shop())
        {
            CallInUntil(player, () => LogClass.Get("SellBread") > 0, 300f);
            Assert.True(LogClass.Get("SellBread") > 0);
            // Mini sells at 10 and the good Roll at 18, so two Minis and one Roll, for example,
            // must log 38 in SalesMoney.
            int sold = LogClass.Get("SellMini") * 10 + LogClass.Get("SellRoll") * 18;
            Assert.Equal(sold, LogClass.Get("SalesMoney"));
            // Loaves are conserved: the 20 at the start, minus those sold, minus those still on
            // trays, must equal what the baskets hold.
            Assert.Equal(20 - LogClass.Get("SellBread") - DB.D_TrayBread.Values.Sum(), DB.D_BasketBreadCount.Values.Sum());
            // Basket_1 holds only Roll@good, so every Roll sold must be counted as a good one.
            Assert.Equal(LogClass.Get("SellRoll"), LogClass.Get("SellRollGood"));
            Assert.Equal("cash", GameObject.FindWithTag("Master").GetComponent<Animator>().state);
        }
    }

    [Fact]
    public void CustomersBuyWhileTheShopPopupIsOpen()
    {
        using (Player player = Shop())
        {
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnShop");
            for (int s = 0; s < 300 && LogClass.Get("SellBread") == 0; s++) player.Wait(1f);
            Assert.True(LogClass.Get("SellBread") > 0);
            Assert.True(DB.D_BasketBreadCount.Values.Sum() < 20);
        }
    }

    [Fact]
    public void CustomersFindingNoBreadLeaveWithoutTrouble()
    {
        using (Player player = Shop(() => DB.D_BasketBreadCount = new Dictionary<string, int>()))
        {
            HashSet<CC_Manager> invited = new HashSet<CC_Manager>();
            // The condition only collects walkers marked Out and always returns false, so calling
            // in runs the full 60 seconds.
            CallInUntil(player, () => { invited.UnionWith(Walkers().Where(w => w.sHave == "Out")); return false; }, 60f);
            player.Tap("Canvas/SafeArea_Hall/btnOutSide");
            // After 90 more seconds, every invited customer must have been destroyed, which
            // Unity's object-to-bool conversion reports as false. No sale may be logged against
            // the empty baskets.
            player.Wait(90f);
            Assert.NotEmpty(invited);
            Assert.All(invited, customer => Assert.False(customer));
            Assert.Equal(0, LogClass.Get("SellBread"));
        }
    }

    /// <summary>
    /// Nine chair slots named by table index 0 to 2 and side C, L or R; EatInOpen furnishes them
    /// all, and the diner test cycles through them.
    /// </summary>
    static readonly string[] Chairs = { "Chair_0_C", "Chair_1_C", "Chair_2_C", "Chair_0_L", "Chair_0_R", "Chair_1_L", "Chair_1_R", "Chair_2_L", "Chair_2_R" };

    /// <summary>An eat-in corner open with every chair, a water station with berry water, and the plain coffee station.</summary>
    static void EatInOpen()
    {
        DB.D_Level = DB.Val(DB.D_Level, "eatRank", 1);
        Dictionary<string, string> interior = DB.D_InteriorSet;
        foreach (string chair in Chairs) interior[chair] = "other@chair@default";
        interior["e_Water"] = "shop@drink_water@water_berry";
        DB.D_InteriorSet = interior;
        // Coffee stock is 0 and fruit is 20, so the diner test expects Berry from the water
        // station and never Coffee.
        DB.D_DrinkServerCount = new Dictionary<string, int> { { "i_coffee", 0 }, { "i_fruit", 20 } };
    }

    [Fact]
    public void DinersSitEatAndLeave()
    {
        using (Player player = Shop(EatInOpen))
        {
            HashSet<CC_Manager> seated = new HashSet<CC_Manager>();
            CallInUntil(player, () =>
            {
                foreach (CC_Manager c in Walkers())
                    if (c.transform.Find("Character_Sit").gameObject.activeSelf) seated.Add(c);
                // Stops once any diner seen seated has been destroyed.
                return seated.Count > 0 && seated.Any(c => !c);
            }, 900f);

            Assert.True(LogClass.Get("CountEat") > 0);
            Assert.True(DB.D_Heart >= 1);
        }
    }

    [Fact]
    public void DinersDrinkFromTheStationTheyVisitAndLeaveFacingTheirWay()
    {
        using (Player player = Shop(EatInOpen))
        {
            // Diners made as the street makes customers, sent to a seat as the register sends them;
            // with the shop this full, none of them wanders in to shop on its own.
            CD.C_CustomerCount = 11;
            CC_Create street = GameObject.Find(Street).GetComponent<CC_Create>();
            // The customer prefab is read from CC_Create's private pf_Customer_L field by
            // reflection, so the diners are built from the same prefab the street uses.
            GameObject prefab = (GameObject)typeof(CC_Create).GetField("pf_Customer_L", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(street);
            List<CC_Manager> diners = new List<CC_Manager>();
            for (int n = 0; n < 25; n++)
            {
                GameObject diner = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
                diner.name = "Customer_L";
                diner.transform.SetParent(street.transform);
                // Each diner starts at the hall point Les and is named Customer_L, so Walkers
                // would count it.
                diner.transform.localPosition = GameObject.Find(Street + "/MovePoint_Hall/Les").transform.localPosition;
                diners.Add(diner.GetComponent<CC_Manager>());
                // n % 9 spreads 25 diners over the nine chairs: seven chairs get three diners and
                // two get two.
                diner.GetComponent<CC_Move_List_Eat>().StartMoveEatIn(Chairs[n % Chairs.Length]);
            }
            HashSet<string> drinks = new HashSet<string>();
            HashSet<CC_Manager> seated = new HashSet<CC_Manager>();
            for (float t = 0; t < 200f && diners.Any(d => d); t += 0.25f)
            {
                foreach (CC_Manager d in diners.Where(d => d))
                {
                    if (d.sDrink != "") drinks.Add(d.sDrink);
                    if (d.transform.Find("Character_Sit").gameObject.activeSelf) seated.Add(d);
                    else if (seated.Contains(d)) Assert.Equal(1f, d.transform.localScale.x);
                }
                player.Wait(0.25f);
            }
            Assert.Contains("Berry", drinks);
            Assert.DoesNotContain("Coffee", drinks);
            // All 25 must have sat at some point, so none can have stopped short of its chair.
            Assert.Equal(25, seated.Count);
        }
    }

    [Fact]
    public void SeatsOpenWhenTheToDoListClosesAfterTheEatInRankRises()
    {
        using (Player player = Shop())
        {
            // NoEnter covers the corner at first. Once eatRank becomes 3 and the to-do list is
            // opened and closed, it is gone and five chairs with Table_0 are furnished, while
            // Table_1 stays empty.
            Assert.True(GameObject.Find("Canvas/World_Hall/EatIn/NoEnter"));
            DB.D_Level = DB.Val(DB.D_Level, "eatRank", 3);
            PopMain.Open("popTodoList");
            player.Wait(0.5f);
            player.Tap("PopMain/popTodoList/btnClose");
            player.Wait(1f);
            Assert.False(GameObject.Find("Canvas/World_Hall/EatIn/NoEnter"));
            foreach (string open in new[] { "Chair_0_C", "Chair_1_C", "Chair_2_C", "Chair_0_L", "Table_0", "Chair_0_R" })
                Assert.True(GameObject.Find("Canvas/World_Hall/EatIn/" + open + "/img_Interior"));
            Assert.False(GameObject.Find("Canvas/World_Hall/EatIn/Table_1/img_Interior"));

            // After a restart they show at launch, when the to-do list that the scene holds open is closed.
            player.Launch(Scenes.Main);
            player.Wait(1f);
            Assert.True(GameObject.Find("Canvas/World_Hall/EatIn/Table_0/img_Interior"));
        }
    }

    [Fact]
    public void ADrinkStationIsRefilledFromTheStock()
    {
        using (Player player = Shop(() =>
        {
            DB.D_InteriorSet = DB.Val(DB.D_InteriorSet, "e_Water", "shop@drink_water@water_lemon");
            DB.D_Inventory = new Dictionary<string, int> { { "i_fruit", 2 } };
        }))
        {
            player.Tap("Canvas/World_Hall/EatIn/e_Coffee");
            player.Wait(0.5f);
            // The coffee station opens no quick pop here; the water station, set to lemon water,
            // shows the 2 fruit in stock.
            Assert.DoesNotContain("PopQuick/PopQuick", player.Show("PopQuick"));

            player.Tap("Canvas/World_Hall/EatIn/e_Water");
            player.Wait(0.5f);
            Assert.Contains("tst_ItemCount: \"2\"", player.Show("PopQuick"));
            player.Tap("PopQuick/PopQuick/g_btnWater");
            player.Wait(0.5f);
            // Refilling spends one fruit, 2 to 1, fills the station to 20 and moves the meter
            // slider to full.
            Assert.Equal(20, DB.D_DrinkServerCount["i_fruit"]);
            Assert.Equal(1, DB.D_Inventory["i_fruit"]);
            Assert.Equal(1f, GameObject.Find("Canvas/World_Hall/EatIn/e_Water/Meter/gSlider").GetComponent<Slider>().value);
        }
    }

    /// <summary>The megaphone's video watched from outside, up to the rush it starts.</summary>
    static void Rush(Player player)
    {
        player.Tap("Canvas/SafeArea_Hall/btnOutSide");
        player.Wait(1f);
        // Before the video the button reads Call in; after it, D_CustomerSpeedUp must be on.
        Assert.Contains("gTxtCount: \"Call in\"", player.Show("Canvas/SafeArea_Hall/btnAdMegaphone"));
        player.Tap("Canvas/SafeArea_Hall/btnAdMegaphone/gBtnAd");
        player.Wait(0.5f);
        player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
        player.Wait(3f);
        player.Tap("PopSub/popAdStamp/btn_Close");
        player.Wait(1f);
        Assert.True(DB.D_CustomerSpeedUp);
    }

    [Fact]
    public void TheMegaphoneVideoRushesCustomersForAWhile()
    {
        using (Player player = Shop())
        {
            Rush(player);
            Assert.Equal("call_megaphone", GameObject.Find("Canvas/World_Hall/Area_Character/OutSide_Master").GetComponent<Animator>().state);
            // The megaphone button switches from Call in to a countdown that starts with 4:5.
            Assert.Contains("btnAdMegaphone/gTxtCount: \"4:5", player.Show("Canvas/SafeArea_Hall"));
            player.Wait(8f);
            // Eight seconds later at least five walkers are out; after 30 more seconds the
            // speed-up has ended and the balloon is gone.
            Assert.True(Walkers().Length >= 5);
            player.Wait(30f);
            Assert.False(DB.D_CustomerSpeedUp);
            Assert.False(GameObject.Find("Canvas/SafeArea_Hall/gBalloon"));
        }
    }

    [Fact]
    public void ARushCutShortByLeavingTheHallEndsItsSpeedUp()
    {
        using (Player player = Shop())
        {
            Rush(player);
            player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Make");
            player.Wait(1f);
            // Switching to the Make screen ends the speed-up at once, without waiting out the
            // rush.
            Assert.False(DB.D_CustomerSpeedUp);
        }
    }

    [Fact]
    public void BreadLeftOnTheTraysIsPaidOnceAtTheNextStart()
    {
        // Good bread pays a fifth more: a toast of 25 pays 30.
        using (Player player = Shop(() => DB.D_TrayBread = new Dictionary<string, int> { { "Mini", 1 }, { "Roll@good", 1 }, { "Toast@good", 1 } }))
        {
            // The trays are paid during Shop's relaunch: 10 for the Mini, 18 for the good Roll and
            // 30 for the good Toast make 58. A second launch leaves the coin at 58.
            Assert.Equal(58, DB.D_Coin);
            Assert.Equal(58, LogClass.Get("SalesMoney"));
            player.Launch(Scenes.Main);
            player.Wait(1f);
            Assert.Equal(58, DB.D_Coin);
        }
    }
}

static class Lookup
{
    /// <summary>
    /// Searches only the direct children of parent and compares names exactly. Children without a T
    /// are skipped, and no match gives an empty array.
    /// </summary>
    public static T[] GetComponentsInChildrenNamed<T>(this GameObject parent, string name) where T : Component
    {
        List<T> found = new List<T>();
        foreach (Transform child in parent.transform)
            if (child.name == name && child.GetComponent<T>() != null) found.Add(child.GetComponent<T>());
        return found.ToArray();
    }
}
