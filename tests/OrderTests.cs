/*
 * Tests of bread orders taken over the telephone. Baker launches once, marks the tutorial and a
 * toast sale as done, gives the player Mini and Roll breads, and sets the next order time to a
 * minute ago. It then runs the test's own seeding and launches again, so Main starts from that
 * save. The phone still takes about a minute of play to ring, which is why AnswerACall waits 61
 * seconds before tapping the telephone and its answer button. An answered order is stored in
 * DB.D_OrderListA under string keys such as BreadName_0, BreadCount_0 and RewardCount_0, which the
 * tests read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Notifications.Android;
using UnityEngine;
using Xunit;

public class OrderTests
{
    const string List = "PopMain/popOrderList";

    /// <summary>A player who has sold a toast and baked two breads, with the phone due to ring.</summary>
    static Player Baker(Action save = null)
    {
        Player player = new Player();
        player.Launch(Scenes.Main);
        Player.PastTutorial();
        LogClass.Set("SellToast");
        DB.D_Bread = new Dictionary<string, int> { { "Mini", 3 }, { "Roll", 3 } };
        DB.D_OrderTimeNext = DateTime.Now.AddMinutes(-1);
        save?.Invoke();
        player.Launch(Scenes.Main);
        player.Wait(1f);
        return player;
    }

    static void AnswerACall(Player player)
    {
        player.Wait(61f);
        player.Tap("Canvas/World_Hall/Telephone");
        player.Wait(0.5f);
        player.Tap("PopSub/popTelephoneCall/btnButton");
        // Two seconds let the answered call open popOrderCreate.
        player.Wait(2f);
    }

    [Fact]
    public void ThePhoneRingsAndAnsweringItMakesAnOrder()
    {
        using (Player player = Baker())
        {
            // The phone is silent right after launch, even though the order time is already past.
            Assert.DoesNotContain("gCall", player.Show("Canvas/World_Hall/Telephone"));
            player.Wait(61f);
            Assert.Contains("Telephone/gCall: [telephone_ringing]", player.Show("Canvas/World_Hall/Telephone"));
            player.Tap("Canvas/World_Hall/Telephone");
            player.Wait(0.5f);
            player.Tap("PopSub/popTelephoneCall/btnButton");
            player.Wait(2f);

            Dictionary<string, string> order = DB.D_OrderListA;
            // Customer names are keys that end in a suffix.
            Assert.StartsWith("Order_Customer_Name_", order["CustomerName"]);
            // The bread asked for is one of the two that the player has baked.
            Assert.Contains(order["BreadName_0"], new[] { "Mini", "Roll" });
            Assert.Contains("txtBreadCountA: \"x" + order["BreadCount_0"] + "\"", player.Show("PopSub/popOrderCreate"));
            // Answering pushes the next call into the future.
            Assert.True(DB.D_OrderTimeNext > DateTime.Now);
            player.Tap("PopSub/popOrderCreate/btnClose");
            player.Wait(1f);
            // The accepted order leaves a memo on the telephone.
            Assert.Contains("Telephone/gMemo_0: [memo]", player.Show("Canvas/World_Hall/Telephone"));
        }
    }

    [Fact]
    public void AnOrderIsPackedFromStorageAndDeliveredForItsReward()
    {
        // Four storage entries of 20 each make 80 breads in all, so the amount packed can be read
        // off the total.
        using (Player player = Baker(() => DB.D_StorageBreadCount = new Dictionary<string, int> { { "Mini", 20 }, { "Roll", 20 }, { "Mini@good", 20 }, { "Roll@good", 20 } }))
        {
            AnswerACall(player);
            player.Tap("PopSub/popOrderCreate/btnClose");
            player.Wait(1f);
            Dictionary<string, string> order = DB.D_OrderListA;
            // The reward is read now, before delivery empties D_OrderListA.
            int coins = int.Parse(order["RewardCount_0"]);
            player.Tap("Canvas/World_Hall/Telephone");
            player.Wait(0.5f);
            Assert.Contains("A/txtBreadCountA: \"0/" + order["BreadCount_0"] + "\"", player.Show(List));
            // Nothing is packed yet, so delivery is not offered.
            Assert.DoesNotContain("A/gBtnDelivery", player.Show(List));

            player.Tap(List + "/A/btnPackA");
            player.Wait(0.5f);
            player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
            player.Wait(0.5f);
            // A two-bread order needs its second bread packed on its own.
            if (order["OrderCount"] == "2")
            {
                player.Tap(List + "/A/gBreadB/btnPackB");
                player.Wait(0.5f);
                player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
                player.Wait(0.5f);
            }
            int packed = int.Parse(order["BreadCount_0"]) + int.Parse(order["BreadCount_1"]);
            // For example, an order for 3 breads and then 4 leaves 80 - 7 = 73 in storage.
            Assert.Equal(80 - packed, DB.D_StorageBreadCount.Values.Sum());
            player.Tap(List + "/A/gBtnDelivery");
            player.Wait(0.5f);
            player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
            player.Wait(1f);
            // The popup shows the reward at once and the order is already cleared; the coins
            // arrive during the wait, and the test expects the balance to equal the reward.
            Assert.Contains("gRewardCoin: \"" + coins + "\"", player.Show("PopSub/popOrderComplete"));
            Assert.Empty(DB.D_OrderListA);
            player.Wait(6f);
            Assert.Equal(coins, DB.D_Coin);
            player.Tap("PopSub/popOrderComplete/btnClose");
            player.Wait(1f);
            // The delivery is counted once in the CountOrder log, and the memo is removed.
            Assert.Equal(1, LogClass.Get("CountOrder"));
            Assert.DoesNotContain("gMemo_0", player.Show("Canvas/World_Hall/Telephone"));
        }
    }

    [Fact]
    public void AnOrderCanBeGivenUp()
    {
        using (Player player = Baker())
        {
            AnswerACall(player);
            player.Tap("PopSub/popOrderCreate/btnClose");
            player.Wait(1f);
            player.Tap("Canvas/World_Hall/Telephone");
            player.Wait(0.5f);
            player.Tap(List + "/A/gBtnCancel");
            player.Wait(0.5f);
            // Cancelling asks for confirmation; after Yes, both the order and its row in the list
            // are gone.
            player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
            player.Wait(0.5f);
            Assert.Empty(DB.D_OrderListA);
            Assert.DoesNotContain("List/A", player.Show(List));
        }
    }

    [Fact]
    public void AnOrderPastItsDeadlineIsGoneWhenTheListOpens()
    {
        // A one-bread order placed five minutes ago, written with the same string keys that
        // answered orders use.
        Dictionary<string, string> late = new Dictionary<string, string>
        {
            { "CustomerName", "Order_Customer_Name_1" }, { "OrderTime", DateTime.Now.AddMinutes(-5).ToString() }, { "OrderCount", "1" },
            { "BreadName_0", "Mini" }, { "BreadCount_0", "3" }, { "InBreadCount_0", "0" }, { "RewardName_0", "price" }, { "RewardCount_0", "30" },
        };
        using (Player player = Baker(() => DB.D_OrderListA = late))
        {
            player.Tap("Canvas/World_Hall/Telephone");
            player.Wait(0.5f);
            // Opening the list is enough to remove the order.
            Assert.Empty(DB.D_OrderListA);
            Assert.DoesNotContain("List/A", player.Show(List));
        }
    }

    [Fact]
    public void AnOrderForOneBreadPaysForThatBreadAlone()
    {
        using (Player player = Baker())
        {
            // Twelve rounds give the random choice of breads and counts several tries.
            for (int n = 0; n < 12; n++)
            {
                // Emptying the order lets each opening of popOrderCreate make a new one.
                DB.D_OrderListA = new Dictionary<string, string>();
                PopSub.Open("popOrderCreate");
                player.Wait(0.5f);
                Dictionary<string, string> order = DB.D_OrderListA;
                // For example, 3 of a bread priced 10 must give a RewardCount_0 of 30; when
                // OrderCount is 2, the second bread's price times its count is added.
                int price = J_Bread.iValue(order["BreadName_0"], "price") * int.Parse(order["BreadCount_0"]);
                if (order["OrderCount"] == "2") price += J_Bread.iValue(order["BreadName_1"], "price") * int.Parse(order["BreadCount_1"]);
                Assert.Equal(price, int.Parse(order["RewardCount_0"]));
                player.Tap("PopSub/popOrderCreate/btnClose");
                player.Wait(0.5f);
            }
        }
    }

    [Fact]
    public void TappingFinishedWordsDoesNotBreakTheCall()
    {
        using (Player player = Baker())
        {
            // There is no assertion here: Player.Dispose fails the test on any logged error, so
            // tapping the text after the talk has ended must log none.
            AnswerACall(player);
            player.Wait(5f);
            player.Tap("PopSub/popOrderCreate/tTalkText");
            player.Wait(0.5f);
        }
    }

    [Fact]
    public void GoingToTheBackgroundBooksTheRemindersAndComingBackCancelsThem()
    {
        using (Player player = Baker(() => DB.D_OrderListA = new Dictionary<string, string> { { "CustomerName", "Order_Customer_Name_1" } }))
        {
            // The list is cleared first, so that only reminders booked during this test are
            // counted.
            AndroidNotificationCenter.Scheduled.Clear();
            player.Wait(61f);
            player.Wait(61f);
            // Pausing books one reminder for each of the six ids listed.
            Engine.Pause(true);
            Assert.Equal(new[] { "Id_xHour", "Id_1Day", "Id_3Day", "Id_1Week", "Id_2Week", "Id_1Month" }.Length, AndroidNotificationCenter.Scheduled.Count);
            Assert.All(AndroidNotificationCenter.Scheduled, n => Assert.Equal("The phone is ringing! A customer wants to order bread.", n.Text));
            // The first scheduled reminder fires more than an hour later.
            Assert.True(AndroidNotificationCenter.Scheduled[0].FireTime > DateTime.Now.AddMinutes(60));
            Engine.Pause(false);
            // Resuming cancels every booked reminder.
            Assert.Empty(AndroidNotificationCenter.Scheduled);
        }
    }
}
