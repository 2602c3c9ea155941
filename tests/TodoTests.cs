/*
 * Drives the to-do list through its three tabs (easy requests, daily challenges and tiered
 * missions) by tapping scene paths, then checks both the Show text and the D_ fields on DB. Each
 * test builds its game with Player, which launches once, sets the values it needs and launches
 * again so start-up runs against them. Open and WatchVideo hold the tap sequences several tests
 * share. A test fails if either the screen or the stored value drifts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TodoTests
{
    const string Todo = "PopMain/popTodoList";
    const string Easy = Todo + "/Scroll/scroll_Easy/List";
    const string Daily = Todo + "/Scroll/scroll_Daily/List";
    const string Missions = Todo + "/Scroll/scroll_Todo/Content";

    /// <summary>A player past the tutorial with some history in the logs, started again on whatever else the save is given.</summary>
    static Player Player(Action save = null)
    {
        Player player = new Player();
        player.Launch(Scenes.Main);
        // The type must be qualified here because inside this class the bare name Player, used as
        // an expression, resolves to this static method rather than the type.
        global::Player.PastTutorial();
        // These counts are set before the callback runs, so a test that assigns its own D_LogInt
        // replaces them rather than merging with them.
        DB.D_LogInt = new Dictionary<string, int> { { "BakeBread", 12 }, { "CountFlour", 5 }, { "WheatHarvest", 3 } };
        save?.Invoke();
        // Launching again after the values are set means start-up code, such as the daily renewal
        // checked in ANewDayRenewsAllThreeDailyChallengesAtLaunch, sees them.
        player.Launch(Scenes.Main);
        player.Wait(1f);
        return player;
    }

    static void Open(Player player, string tab)
    {
        player.Tap("Canvas/SafeArea_Com/ui_TodoList");
        player.Wait(0.5f);
        player.Tap(Todo + "/Tabs/btn" + tab);
        player.Wait(0.5f);
    }

    static void WatchVideo(Player player)
    {
        // Callers first tap the button that raises the confirm; this accepts it, waits out the
        // video and closes the stamp popup that follows.
        player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
        player.Wait(3f);
        player.Tap("PopSub/popAdStamp/btn_Close");
        player.Wait(1f);
    }

    [Fact]
    public void AFinishedEasyRequestGivesTicketsAndAllThreeGiveANewList()
    {
        using (Player player = Player())
        {
            Open(player, "Easy");
            Assert.Contains("ListItem_0/txtCount: \"2/2\"", player.Show(Easy));
            player.Tap(Easy + "/ListItem_0/btnGet");
            player.Wait(1f);
            // The claim shows +3, and after the 4 second wait D_Ticket is 3 and the slot's status
            // is 3, the claimed value the later steps rely on; one of three claimed reads 1 / 3.
            Assert.Contains("txtCount: \"+3\"", player.Show("PopSub/popTodoEasyResult"));
            player.Wait(4f);
            Assert.Equal(3, DB.D_Ticket);
            Assert.Equal(3, DB.D_TodoEasyStatus["ListItem_0"]);
            player.Tap("PopSub/popTodoEasyResult/btnClose");
            player.Wait(0.5f);
            Assert.Contains("gTxtCount: \"1 / 3\"", player.Show(Easy));

            // Refresh is refused while any slot is unclaimed. Setting all three statuses to 3
            // reaches the accepted path, after which every status is back to 1 and the counter
            // reads 0 / 3.
            player.Tap(Easy + "/gBtnRefresh");
            player.Wait(0.5f);
            Assert.Contains("\"Finish all three requests to get new ones.\"", player.Show("CoverManager/popCheck"));
            player.Tap("CoverManager/popCheck/gButtonPanel/g_No");
            player.Wait(0.5f);
            DB.D_TodoEasyStatus = new Dictionary<string, int> { { "ListItem_0", 3 }, { "ListItem_1", 3 }, { "ListItem_2", 3 } };
            player.Tap(Easy + "/gBtnRefresh");
            player.Wait(0.5f);
            player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
            player.Wait(1f);
            Assert.All(DB.D_TodoEasyStatus.Values, s => Assert.Equal(1, s));
            Assert.Contains("gTxtCount: \"0 / 3\"", player.Show(Easy));
        }
    }

    [Fact]
    public void EasyRequestsRenewAfterTwelveHoursOrByVideo()
    {
        // A refresh time one second in the past makes opening the Easy tab trigger the timed
        // renewal.
        using (Player player = Player(() => DB.D_TodoEasyRefresh = DateTime.Now.AddSeconds(-1)))
        {
            Open(player, "Easy");
            player.Wait(1f);
            Assert.True(DB.D_TodoEasyRefresh > DateTime.Now.AddHours(11));
            // A drawn target is the log value at draw time plus the easy key for that log name, so
            // only later progress counts. For example, a log of 12 with a key of 2 gives a target
            // of 14.
            Assert.Equal(LogClass.Get(DB.D_TodoEasyName["ListItem_0"]) + int.Parse(J_InChallenge.instance.Key(DB.D_TodoEasyName["ListItem_0"], "easy")), DB.D_TodoEasyCount["ListItem_0"]);

            DB.D_TodoEasyStatus = new Dictionary<string, int> { { "ListItem_0", 3 }, { "ListItem_1", 3 }, { "ListItem_2", 3 } };
            // With all three slots claimed, the video renewal resets every status to 1 and leaves
            // btnAd non-interactable.
            player.Tap(Easy + "/btnAd");
            player.Wait(0.5f);
            WatchVideo(player);
            Assert.All(DB.D_TodoEasyStatus.Values, s => Assert.Equal(1, s));
            Assert.False(Make(Easy + "/btnAd").GetComponent<Button>().interactable);
        }
    }

    /// <summary>
    /// GameObject.Find returns null for missing or inactive objects, and Unity converts a null
    /// GameObject to false, which the Assert.True and Assert.False checks on its result rely on.
    /// </summary>
    static GameObject Make(string path) { return GameObject.Find(path); }

    [Fact]
    public void RefillingADrinkStationBringsTheDrinkRequests()
    {
        using (Player player = Player(() =>
        {
            DB.D_InteriorSet = DB.Val(DB.D_InteriorSet, "e_Water", "shop@drink_water@water_lemon");
            DB.D_Inventory = new Dictionary<string, int> { { "i_fruit", 1 } };
        }))
        {
            player.Tap("Canvas/World_Hall/EatIn/e_Water");
            player.Wait(0.5f);
            player.Tap("PopQuick/PopQuick/g_btnWater");
            player.Wait(0.5f);
            Assert.Equal(1, LogClass.Get("DrinkWater"));
            Open(player, "Easy");
            Easy_List_Create easy = Make(Easy).GetComponent<Easy_List_Create>();
            HashSet<string> drawn = new HashSet<string>();
            // Requests are drawn at random, so the list is redrawn forty times and every name is
            // collected; DrinkWater only needs to turn up in one draw.
            for (int n = 0; n < 40; n++)
            {
                easy.ListRefresh();
                drawn.UnionWith(DB.D_TodoEasyName.Values);
            }
            Assert.Contains("DrinkWater", drawn);
        }
    }

    [Fact]
    public void DailyChallengesGiveGoldTicketsOnceAndRenewEachDay()
    {
        using (Player player = Player(() =>
        {
            // With every start count at zero, progress equals the seeded logs (5, 50 and 30). Here
            // that is enough for the refresh button to be interactable, which is how the daily
            // reward is claimed.
            DB.D_TodoDailyName = new Dictionary<string, string> { { "pfListItemDaily_0", "CountFlour" }, { "pfListItemDaily_1", "BakeBread" }, { "pfListItemDaily_2", "WheatHarvest" } };
            DB.D_TodoDailyCountStart = new Dictionary<string, int> { { "pfListItemDaily_0", 0 }, { "pfListItemDaily_1", 0 }, { "pfListItemDaily_2", 0 } };
            DB.D_LogInt = new Dictionary<string, int> { { "BakeBread", 50 }, { "CountFlour", 5 }, { "WheatHarvest", 30 } };
        }))
        {
            Open(player, "Daily");
            Assert.True(Make(Daily + "/gBtnRefresh").GetComponent<Button>().interactable);
            player.Tap(Daily + "/gBtnRefresh");
            player.Wait(1f);
            // The claim pays 3 gold tickets, shown as x3 with the shine effect, and the button is
            // disabled afterwards, so the reward is paid once.
            Assert.Equal(3, DB.D_GoldTicket);
            string result = player.Show("PopSub/popTodoDailyResult");
            Assert.Contains("txtRewardCount: \"x3\"", result);
            Assert.Contains("FX_Shine: [fx_shine]", result);
            player.Tap("PopSub/popTodoDailyResult/btnClose");
            player.Wait(0.5f);
            Assert.False(Make(Daily + "/gBtnRefresh").GetComponent<Button>().interactable);

            // The next day brings three new challenges counted from that day on.
            DB.D_TodoDailyGetTime = DB.D_TodoDailyGetTime - 1;
            // D_TodoDailyGetTime uses the year*10000+month*100+day form shown below, so lowering
            // it by one makes the stored day earlier than today. The renewal is then checked after
            // closing and reopening the list.
            player.Tap(Todo + "/btnClose");
            player.Wait(1f);
            Open(player, "Daily");
            Assert.False(DB.D_TodoDailyGetReward);
            Assert.Equal(3, DB.D_TodoDailyName.Values.Distinct().Count());
            // A renewed day clears the reward flag, draws three distinct names and sets each start
            // count to the current log value, so progress restarts at zero.
            Assert.All(DB.D_TodoDailyName.Keys, slot => Assert.Equal(LogClass.Get(DB.D_TodoDailyName[slot]), DB.D_TodoDailyCountStart[slot]));
        }
    }

    [Fact]
    public void ANewDayRenewsAllThreeDailyChallengesAtLaunch()
    {
        using (Player player = Player(() =>
        {
            DB.D_TodoDailyName = new Dictionary<string, string> { { "pfListItemDaily_0", "CountFlour" }, { "pfListItemDaily_1", "BakeBread" }, { "pfListItemDaily_2", "WheatHarvest" } };
            DB.D_TodoDailyCountStart = new Dictionary<string, int> { { "pfListItemDaily_0", 0 }, { "pfListItemDaily_1", 0 }, { "pfListItemDaily_2", 0 } };
            DateTime yesterday = DateTime.Now.AddDays(-1);
            // Yesterday is encoded in the same day-number form; nothing is tapped before Open, so
            // the renewal observed comes from launch.
            DB.D_TodoDailyGetTime = yesterday.Year * 10000 + yesterday.Month * 100 + yesterday.Day;
        }))
        {
            Open(player, "Daily");
            Assert.All(DB.D_TodoDailyName.Keys, slot => Assert.Equal(LogClass.Get(DB.D_TodoDailyName[slot]), DB.D_TodoDailyCountStart[slot]));
        }
    }

    [Fact]
    public void ADailyChallengeIsSwappedByVideo()
    {
        using (Player player = Player())
        {
            Open(player, "Daily");
            string before = DB.D_TodoDailyName["pfListItemDaily_1"];
            player.Tap(Daily + "/pfListItemDaily_1/btnRefresh");
            player.Wait(0.5f);
            WatchVideo(player);
            // Only slot 1 changes, and the three names must stay distinct, so the new draw cannot
            // repeat either other slot.
            Assert.NotEqual(before, DB.D_TodoDailyName["pfListItemDaily_1"]);
            Assert.Equal(3, DB.D_TodoDailyName.Values.Distinct().Count());
        }
    }

    [Fact]
    public void TwoCoinRewardsClaimedCloseTogetherBothLand()
    {
        // MissionTiersAreClaimedForTheirRewards shows BakeBread's first tier paying 100 from a
        // zero balance, so 150 also needs the 50 from WheatHarvest. That second claim comes 1.5
        // seconds after the first popup closes, and the 8 second wait lets it land.
        using (Player player = Player(() => DB.D_LogInt = new Dictionary<string, int> { { "BakeBread", 12 }, { "WheatHarvest", 25 } }))
        {
            Open(player, "Todo");
            player.Tap(Missions + "/BakeBread/btnGet");
            player.Wait(1f);
            player.Tap("PopSub/popRewardView/btnClose");
            player.Wait(1.5f);
            player.Tap(Missions + "/WheatHarvest/btnGet");
            player.Wait(8f);
            Assert.Equal(150, DB.D_Coin);
        }
    }

    [Fact]
    public void MissionTiersAreClaimedForTheirRewards()
    {
        using (Player player = Player(() => DB.D_LogInt = new Dictionary<string, int> { { "BakeBread", 200 } }))
        {
            player.Wait(6f);
            Assert.Contains("ui_TodoList/gImgBatch: [badge]", player.Show("Canvas/SafeArea_Com"));
            Open(player, "Todo");
            // At 200 logs BakeBread has three tiers claimable in a row: +100 coins, the Roll
            // recipe, then eat rank 1 with a default chair in Chair_0_C. After them D_Todo holds 3
            // and the next target reads 200/400.
            player.Tap(Missions + "/BakeBread/btnGet");
            player.Wait(0.5f);
            Assert.Contains("txtReward: \"+100\"", player.Show("PopSub/popRewardView"));
            player.Wait(4f);
            Assert.Equal(100, DB.D_Coin);
            player.Tap("PopSub/popRewardView/btnClose");
            player.Wait(0.5f);

            player.Tap(Missions + "/BakeBread/btnGet");
            player.Wait(0.5f);
            Assert.Contains("\"You got a new recipe!\"", player.Show("PopSub/popRewardView"));
            Assert.Equal(1, DB.D_Bread["Roll"]);
            player.Tap("PopSub/popRewardView/btnClose");
            player.Wait(0.5f);

            player.Tap(Missions + "/BakeBread/btnGet");
            player.Wait(0.5f);
            Assert.Equal(1, DB.D_Level["eatRank"]);
            Assert.Equal("other@chair@default", DB.D_InteriorSet["Chair_0_C"]);
            player.Tap("PopSub/popRewardView/btnClose");
            player.Wait(0.5f);
            Assert.Equal(3, DB.D_Todo["BakeBread"]);
            Assert.Contains("BakeBread/txtCount: \"200/400\"", player.Show(Missions));

            // Closing the list takes the badge off and opens the seats the rank brings.
            player.Tap(Todo + "/btnClose");
            player.Wait(1f);
            Assert.DoesNotContain("gImgBatch", player.Show("Canvas/SafeArea_Com"));
            Assert.True(Make("Canvas/World_Hall/EatIn/Chair_0_C/img_Interior"));
        }
    }

    [Fact]
    public void AMissionWaitingOnAnotherLogStaysHidden()
    {
        using (Player player = Player())
        {
            Open(player, "Todo");
            player.Wait(0.5f);
            // CountOrder is absent while SellToast has no log. After logging it, switching to Easy
            // and back rebuilds the list, and the mission then appears with its label.
            Assert.DoesNotContain("Content/CountOrder", player.Show(Missions));
            LogClass.Set("SellToast");
            player.Tap(Todo + "/Tabs/btnEasy");
            player.Tap(Todo + "/Tabs/btnTodo");
            player.Wait(0.5f);
            Assert.Contains("Content/CountOrder/txtLabel: \"Deliver orders\"", player.Show(Missions));
        }
    }
}
