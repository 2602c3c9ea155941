/*
 * Tests of stamps, the shop lottery, the login bonus card, video rewards and the seasonal event.
 * Before the second launch, Rewarded marks the tutorial and the stamp shop greeting as seen and
 * the login bonus as claimed today, so no card or greeting covers the screen unless a test's
 * seeding changes that. Yes waits for the check popup that videos and spins ask through and
 * confirms it. Spin opens the shop, picks a lottery button, confirms and waits ten seconds for the
 * prize. Prizes counts the lottery items the player owns across furniture and fashion, so a new
 * prize from a spin shows up as an increase of one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RewardTests
{
    const string Menu = "Canvas/SafeArea_Com/ui_SubButtons";
    const string Lottery = "PopMain/popShop/Scroll/Fukubiki";
    const string Card = "PopMain/popLoginBonus";

    /// <summary>A player past the tutorial and the lottery's greeting, who has claimed today's login bonus unless told otherwise.</summary>
    static Player Rewarded(Action save = null)
    {
        Player player = new Player();
        player.Launch(Scenes.Main);
        foreach (string seen in new[] { "Tutorial", "Tutorial_StampShop" }) EventClass.Set(seen);
        DB.D_LoginBonusGetTime = Today();
        save?.Invoke();
        player.Launch(Scenes.Main);
        player.Wait(1f);
        return player;
    }

    /// <summary>
    /// The day as year * 10000 + month * 100 + day, the same encoding Player.PastTutorial writes
    /// into D_LoginBonusGetTime; the tests compare it as an integer.
    /// </summary>
    static int Today() { DateTime now = DateTime.Now; return now.Year * 10000 + now.Month * 100 + now.Day; }

    static void Yes(Player player)
    {
        // Half a second lets popCheck open before its Yes button is tapped.
        player.Wait(0.5f);
        player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
    }

    /// <summary>A spin from the lottery corner of the shop, with the button at its path, until the prize shows.</summary>
    static void Spin(Player player, string button)
    {
        player.Tap(Menu + "/btnShop");
        player.Wait(1f);
        player.Tap(Lottery + button);
        Yes(player);
        player.Wait(10f);
    }

    /// <summary>Every lottery prize the player holds, furniture and fashion alike.</summary>
    static int Prizes()
    {
        // Only keys that appear in the lottery's listData are counted, from both the interior and
        // the fashion dictionaries.
        return DB.D_InteriorHave.Keys.Concat(DB.D_FashionHave.Keys).Count(k => J_InLottery.instance.listData.Contains(k));
    }

    static void OwnEveryPrize()
    {
        // Hats and glasses go into D_FashionHave as unworn; everything else goes into
        // D_InteriorHave with one owned.
        foreach (string prize in J_InLottery.instance.listData)
            if (prize.Contains("@hat@") || prize.Contains("@glass@")) DB.D_FashionHave = DB.Val(DB.D_FashionHave, prize, false);
            else DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, prize, 1);
    }

    [Fact]
    public void TheStampVideoFillsAStampCard()
    {
        using (Player player = Rewarded())
        {
            player.Tap(Menu + "/btnStampVideo");
            Yes(player);
            player.Wait(6f);
            // After one video the save holds three stamps, and the card count reads x1.
            Assert.Equal(3, DB.D_Stamp);
            Assert.Contains("gIconCard/txt_Count: \"x1\"", player.Show("PopSub/popAdStamp"));
            player.Tap("PopSub/popAdStamp/btn_Close");
            player.Wait(1f);
            // Once the popup closes, the button shows a count text beginning with 2:5.
            Assert.Contains("btnStampVideo/ggTxtCount: \"2:5", player.Show(Menu));
        }
    }

    [Fact]
    public void ThreeStampsSpinTheLotteryForAPrize()
    {
        // Three stamps pay for one spin; coins start at 0 so that a sixth-prize payout can be read
        // exactly.
        using (Player player = Rewarded(() => { DB.D_Stamp = 3; DB.D_Coin = 0; }))
        {
            int prizes = Prizes();
            Spin(player, "/btnStamp");
            Assert.Equal(0, DB.D_Stamp);
            Assert.Equal(1, LogClass.Get("UseStamp"));
            Assert.Contains("g_Stamp/txt_Count: \"x0\"", player.Show(Lottery));
            string shown = player.Show("PopSub/popLottery");
            Assert.Matches("txtTitle: \"\\d(st|nd|rd|th) prize\"", shown);
            // The sixth prize pays 300 coins; any other rank must add one owned prize.
            if (shown.Contains("6th prize")) Assert.Equal(300, DB.D_Coin);
            else Assert.Equal(prizes + 1, Prizes());

            player.Tap("PopSub/popLottery/btnClose");
            player.Wait(1f);
            player.Tap(Lottery + "/btnGiftList");
            player.Wait(1f);
            // The gift list's premium line reads 0 or 1 out of 2.
            Assert.Matches("txtPremium: \"[01]/2\"", player.Show("PopMain/popGiftList"));
        }
    }

    [Fact]
    public void ACoinSpinTakes500CoinsAndCountsThem()
    {
        using (Player player = Rewarded(() => DB.D_Coin = 600))
        {
            Spin(player, "/btnCoin");
            Assert.Equal(500, LogClass.Get("UseCoin"));
            Assert.Equal(0, LogClass.Get("UseStamp"));
            // 600 - 500 leaves 100 coins, or 400 when the sixth prize adds its 300.
            Assert.Contains(DB.D_Coin, new[] { 100, 400 });
        }
    }

    [Fact]
    public void WithEveryPrizeOwnedAGoldTicketEndsOnTheSixthPrize()
    {
        // With every prize owned and no coins, the gold ticket's spin must end on the sixth prize,
        // which pays 300.
        using (Player player = Rewarded(() => { OwnEveryPrize(); DB.D_GoldTicket = 1; DB.D_Coin = 0; }))
        {
            Spin(player, "/GoldTicket/goButton");
            Assert.Equal(0, DB.D_GoldTicket);
            Assert.Contains("txtTitle: \"6th prize\"", player.Show("PopSub/popLottery"));
            Assert.Equal(300, DB.D_Coin);
        }
    }

    [Fact]
    public void TheLoginBonusOpensOnANewDayAndGivesTheDaysReward()
    {
        // A login date of Today() - 1 differs from today, so the card opens on launch.
        using (Player player = Rewarded(() => DB.D_LoginBonusGetTime = Today() - 1))
        {
            player.Wait(3f);
            // For a player who has claimed no days, the Owner marker sits on Day1.
            Assert.Contains(Card + "/Day1/Owner", player.Show(Card));
            player.Tap(Card + "/btnGet");
            player.Wait(1f);
            Assert.Equal(1, DB.D_LoginBonusGetCount);
            // Claiming records today, so the card does not open again on the same day.
            Assert.Equal(Today(), DB.D_LoginBonusGetTime);
            Assert.Contains("popLoginBonusResult/txtDescription", player.Show("PopSub/popLoginBonusResult"));
        }
    }

    [Fact]
    public void AFullCardStartsAgainOnReopenForTheVideoToClaimItsFirstDay()
    {
        // With a count of 2 and an earlier date, claiming and then reopening the card from the
        // menu shows the count back at 0 and offers btnAd.
        using (Player player = Rewarded(() => { DB.D_LoginBonusGetCount = 2; DB.D_LoginBonusGetTime = Today() - 1; }))
        {
            player.Wait(3f);
            player.Tap(Card + "/btnGet");
            player.Wait(1f);
            player.Tap("PopSub/popLoginBonusResult/btnClose");
            player.Wait(1f);
            player.Tap(Menu + "/btnMenu");
            player.Wait(0.5f);
            player.Tap(Menu + "/btnLoginBonus");
            player.Wait(1f);
            Assert.Equal(0, DB.D_LoginBonusGetCount);
            Assert.Contains(Card + "/btnAd", player.Show(Card));
        }
    }

    [Fact]
    public void TheVideoClaimsTheNextLoginBonusToday()
    {
        // Today's bonus is already claimed at count 1; the video claims the next one, raising the
        // count to 2 and setting D_LoginBonusAd.
        using (Player player = Rewarded(() => DB.D_LoginBonusGetCount = 1))
        {
            player.Tap(Menu + "/btnMenu");
            player.Wait(0.5f);
            player.Tap(Menu + "/btnLoginBonus");
            player.Wait(1f);
            player.Tap(Card + "/btnAd");
            Yes(player);
            player.Wait(3f);
            player.Tap("PopSub/popAdStamp/btn_Close");
            player.Wait(1f);
            Assert.Equal(2, DB.D_LoginBonusGetCount);
            Assert.True(DB.D_LoginBonusAd);
            Assert.Contains("popLoginBonusResult/btnClose", player.Show("PopSub/popLoginBonusResult"));
        }
    }

    [Fact]
    public void TheHeartFairysVideoOpensAPresent()
    {
        // The next present time is a minute in the past, so the fairy is out.
        using (Player player = Rewarded(() => DB.D_AdTime = DB.Val(DB.D_AdTime, "HeartPresent", DateTime.Now.AddMinutes(-1))))
        {
            player.Wait(1f);
            player.Tap("Canvas/SafeArea_Hall/HeartFairy/gHeartFairy");
            Yes(player);
            player.Wait(3f);
            player.Tap("PopSub/popAdStamp/btn_Close");
            player.Wait(3f);
            Assert.Matches("txtCount: \"\\+\\d+\"", player.Show("PopSub/popHeartFairyResult"));
            Assert.DoesNotContain("gHeartFairy", player.Show("Canvas/SafeArea_Hall/HeartFairy"));
            // After the present, the next one is more than 29 minutes away.
            Assert.True(DB.Val(DB.D_AdTime, "HeartPresent") > DateTime.Now.AddMinutes(29));
        }
    }

    [Fact]
    public void EveryThirdScreenMoveOffersAnInterstitialWithAGift()
    {
        using (Player player = Rewarded())
        {
            foreach (string tab in new[] { "g_Make", "g_Field" })
            {
                player.Tap("Canvas/SafeArea_Com/ui_MainButtons/" + tab);
                player.Wait(1f);
            }
            // Two moves, to Make and then to Field, offer nothing.
            Assert.DoesNotContain("popCheck", player.Show("CoverManager"));
            // The third move, back to the Hall, opens the confirmation that Yes accepts.
            player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Hall");
            player.Wait(0.5f);
            Yes(player);
            player.Wait(3f);
            Assert.Matches("txtCount: \"\\+\\d+\"", player.Show("PopSub/popInterstitialReward"));
        }
    }

    [Fact]
    public void DuringTheEventItsButtonShowsTheIntroOnceAndTheChallengesGiveFurniture()
    {
        using (Player player = Rewarded(() => DB.D_LogInt = DB.Val(DB.D_LogInt, "SellYosei", 12)))
        {
            const string row = "PopMain/popEvent/List/Yosei";
            // The flag is set after the launch because Player.Launch returns every static field to
            // its starting value; the event button appears only while this is true.
            EventDayCheck.isEvent = true;
            player.Tap(Menu + "/btnMenu");
            player.Wait(0.5f);
            player.Tap(Menu + "/EventButton");
            player.Wait(2f);
            // The intro opens on the first tap and records Halloween2020_Start.
            Assert.True(EventClass.GetBool("Halloween2020_Start"));
            player.Tap("PopSub/popEventMessage/btnClose");
            player.Wait(1f);
            // Twelve sales fill the first goal of 10, which is shown capped at 10/10.
            Assert.Contains("Yosei/CountText: \"10/10\"", player.Show(row));
            player.Tap(row + "/GetButton");
            player.Wait(1f);
            // Claiming gives the rattan basket and moves the row on to the next goal of 30, with
            // 12 counted.
            Assert.Equal(1, DB.D_InteriorHave["shop@basket@rattan_deluxe@1"]);
            Assert.Contains("txtDescription: \"You got furniture!\"", player.Show("PopSub/popEventRewardResult"));
            Assert.Contains("Yosei/CountText: \"12/30\"", player.Show(row));
        }
    }

    [Fact]
    public void ThePastSeasonalEventShowsNoButton()
    {
        using (Player player = Rewarded())
        {
            // Without the override the event is off, so its button is absent.
            Assert.False(EventDayCheck.isEvent);
            Assert.DoesNotContain("EventButton", player.Show(Menu));
        }
    }
}
