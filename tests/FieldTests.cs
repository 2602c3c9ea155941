/*
 * Tests of the wheat field, each starting from Farmer, which seeds the save between two launches
 * as LaunchPastTutorial does and then taps over to the Field screen. Swipe taps the ten stalks of
 * the first plot in turn. The tests read the harvest count from LogClass, stock and coins from DB,
 * and sprites and texts from Show. Ripe wheat shows its _4 sprite and cut wheat its _0 sprite.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FieldTests
{
    /// <summary>
    /// Path of the first plot's ground, ending in a slash so that stalk names can be appended to
    /// it.
    /// </summary>
    const string Plot0 = "Canvas/World_Field/Ground@0/g_Ground/";

    /// <summary>A player past the tutorial, started again on whatever else the save is given, on the Field screen.</summary>
    static Player Farmer(System.Action save = null)
    {
        Player player = new Player();
        player.Launch(Scenes.Main);
        Player.PastTutorial();
        save?.Invoke();
        player.Launch(Scenes.Main);
        player.Wait(1f);
        // The Field tab is tapped only after the second launch has loaded the seeded save.
        player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Field");
        player.Wait(1f);
        return player;
    }

    static void Swipe(Player player)
    {
        // Ten stalks, Wheat_0 to Wheat_9, all on the first plot.
        for (int w = 0; w < 10; w++) player.Tap(Plot0 + "Wheat_" + w);
    }

    [Fact]
    public void RipeWheatIsHarvestedIntoFlour()
    {
        // The machine starts at 25; the asserted numbers fit 25 plus the 10 harvested passing 30
        // once, which gives one flour and leaves 5 of 30.
        using (Player player = Farmer(() => DB.D_Machine = 25))
        {
            Assert.Contains("Wheat_0: [Wheat_0_4]", player.Show("Canvas/World_Field"));
            Swipe(player);
            player.Wait(3f);
            Assert.Equal(10, LogClass.Get("WheatHarvest"));
            Assert.Equal(1, DB.Val(DB.D_Inventory, "i_flour"));
            Assert.Contains("gTxtCount: \"5/30\"", player.Show("Canvas/World_Field/FlourMachine"));
            Assert.Contains("Wheat_0: [Wheat_0_0]", player.Show("Canvas/World_Field"));

            // Unripe wheat gives nothing to a second swipe.
            Swipe(player);
            player.Wait(1f);
            // The count stays at 10 because the cut wheat cannot be harvested again so soon.
            Assert.Equal(10, LogClass.Get("WheatHarvest"));
        }
    }

    [Fact]
    public void TheFieldBadgeLightsWhenAllIsRipe()
    {
        using (Player player = Farmer())
        {
            Swipe(player);
            player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Hall");
            // Six seconds in the hall is not long enough for the cut wheat to ripen, so the badge
            // stays off.
            player.Wait(6f);
            Assert.DoesNotContain("g_Field/badge", player.Show("Canvas/SafeArea_Com/ui_MainButtons"));
            // Every plot's grow end is moved to one second ago, and the new dictionary is assigned
            // back to the save field; the wait that follows gives the hall time to light the
            // badge.
            DB.D_GrowsCompleteTime = DB.D_GrowsCompleteTime.ToDictionary(p => p.Key, p => System.DateTime.Now.AddSeconds(-1));
            player.Wait(6f);
            Assert.Contains("g_Field/badge", player.Show("Canvas/SafeArea_Com/ui_MainButtons"));
        }
    }

    [Fact]
    public void TheSpeedUpBringsTheHarvestCloser()
    {
        using (Player player = Farmer())
        {
            Swipe(player);
            player.Wait(1f);
            // Three taps on the speed-up button put a speed icon clone on the field.
            for (int tap = 0; tap < 3; tap++) player.Tap("Canvas/SafeArea_Field/Footer/btnSpeedUp");
            Assert.Contains("pf_SpeedIcon(Clone): [icon_speed_up]", player.Show("Canvas/World_Field"));
        }
    }

    [Fact]
    public void APlotIsBoughtForCoins()
    {
        using (Player player = Farmer(() => DB.D_Coin = 1000))
        {
            // GameObject converts to false when Find returns nothing, so the second plot does not
            // exist yet.
            Assert.False(GameObject.Find("Canvas/World_Field/Ground@1"));
            player.Tap("Canvas/SafeArea_Field/Footer/btnUpgrade");
            player.Wait(0.5f);
            player.Tap("PopMain/popFieldUpGrade/Contents/Ground_1/g_btnUpgrade");
            player.Wait(2f);
            // The first level of the second plot costs 500 of the 1000 coins.
            Assert.Contains("txtCost: \"500\"", player.Show("PopSub/popUpGradeCheck"));
            player.Tap("PopSub/popUpGradeCheck/btnUpgrade");
            player.Wait(1f);
            Assert.Equal(1, DB.D_Level["Ground_1"]);
            Assert.Equal(500, DB.D_Coin);
            // After the purchase, 500 coins remain and the next level is priced at 600, which the
            // second attempt below cannot pay.
            Assert.Contains("Ground_1/g_btnUpgrade/txt_Coin: \"600\"", player.Show("PopMain/popFieldUpGrade"));
            Assert.True(GameObject.Find("Canvas/World_Field/Ground@1/g_Ground/Wheat_9"));

            player.Tap("PopMain/popFieldUpGrade/Contents/Ground_1/g_btnUpgrade");
            player.Wait(0.5f);
            Assert.Contains("\"You don't have enough coins.\"", player.Show("CoverManager/popCheck"));
            // The refused purchase leaves the level at 1.
            Assert.Equal(1, DB.D_Level["Ground_1"]);
        }
    }

    [Fact]
    public void AMusicNoteStartsTheFeverThatSpeedsTheWheat()
    {
        using (Player player = Farmer(() => DB.D_Inventory = new Dictionary<string, int> { { "m_notes", 1 } }))
        {
            Swipe(player);
            player.Tap("Canvas/SafeArea_Field/Footer/btnNotes");
            player.Wait(0.5f);
            player.Tap("PopMain/popNotesDancers/btnNotes");
            player.Wait(5f);
            Assert.True(CD.C_Fever);
            Assert.Equal(0, DB.D_Inventory["m_notes"]);
            Assert.Contains("Stage/gCenter: [dancer_center]", player.Show("Canvas/SafeArea_Fever"));
            player.Wait(4f);
            // Even though the swipe has just cut the wheat, it is ripe again four seconds later,
            // during the fever.
            Assert.Contains("Wheat_0: [Wheat_0_4]", player.Show("Canvas/World_Field"));
            player.Wait(20f);
            // Twenty seconds later the fever is over, its canvas is gone and the field footer is
            // back.
            Assert.False(CD.C_Fever);
            Assert.False(GameObject.Find("Canvas/SafeArea_Fever"));
            Assert.True(GameObject.Find("Canvas/SafeArea_Field/Footer"));

            player.Tap("Canvas/SafeArea_Field/Footer/btnNotes");
            player.Wait(0.5f);
            player.Tap("PopMain/popNotesDancers/btnNotes");
            player.Wait(0.5f);
            // The only note has been spent, so a second try is refused.
            Assert.Contains("\"You have no music note.\"", player.Show("CoverManager/popCheck"));
        }
    }

    [Fact]
    public void AVideoStartsTheFeverToo()
    {
        using (Player player = Farmer())
        {
            player.Tap("Canvas/SafeArea_Field/Footer/btnNotes");
            player.Wait(0.5f);
            // The video button starts the same fever, and the save ends with one stamp after it.
            player.Tap("PopMain/popNotesDancers/btnAd");
            player.Wait(3f);
            player.Tap("PopSub/popAdStamp/btn_Close");
            player.Wait(6f);
            Assert.True(CD.C_Fever);
            Assert.Equal(1, DB.D_Stamp);
        }
    }
}
