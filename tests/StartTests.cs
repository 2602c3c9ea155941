/*
 * Checks the start of the game: the title leading into the main scene, the save written on the
 * first launch and kept on later ones, and the repair of out-of-range save values. Tests edit the
 * save between two launches of the main scene, so the second launch is the one that reads the
 * edits.
 */
using System.Collections.Generic;
using Xunit;

public class StartTests
{
    [Fact]
    public void TitleLeadsIntoMainOnATap()
    {
        using (Player player = new Player())
        {
            player.Launch(Scenes.Title);
            player.Wait(1f);
            Assert.Contains("[title_g_LogoIcon]", player.Show("Canvas/Logo"));

            player.Tap("Canvas/TapToStart");
            player.Wait(1f);

            Assert.Equal(Scenes.Main, player.Scene);
            // A fresh save shows zero coins in the status bar.
            Assert.Contains("Coin/gTxtCount: \"0\"", player.Show("Canvas/SafeArea_Com"));
            // The cover slides away once the scene has loaded: its tween inside a sequence ends whatever the frame steps.
            player.Wait(1f);
            Assert.Null(UnityEngine.GameObject.Find("CoverManager/Transition"));
        }
    }

    [Fact]
    public void TitleMovesOnByItselfWhenNobodyTaps()
    {
        using (Player player = new Player())
        {
            player.Launch(Scenes.Title);
            // After 11 seconds without a tap the title is still shown, and by 13 seconds it has
            // moved to the main scene on its own.
            player.Wait(11f);
            Assert.Equal(Scenes.Title, player.Scene);
            player.Wait(2f);
            Assert.Equal(Scenes.Main, player.Scene);
        }
    }

    [Fact]
    public void FirstStartWritesTheSaveAndASecondStartKeepsIt()
    {
        using (Player player = new Player())
        {
            player.Launch(Scenes.Main);
            player.Wait(1f);
            // The first launch sets PlayFirst and seeds oven 0 at level 1, the Mini recipe and a
            // BGM volume of 7.
            Assert.True(EventClass.GetBool("PlayFirst"));
            Assert.Equal(1, DB.D_Level["Oven_0"]);
            Assert.Equal(1, DB.D_Bread["Mini"]);
            Assert.Equal(7, DB.Val(DB.D_Volume, "BGM"));

            // Play on: the tutorial ends, coins, hearts, tickets and stamps come in, an oven is bought.
            EventClass.Set("Tutorial");
            DB.D_Coin = 1250; DB.D_Heart = 7; DB.D_Ticket = 3; DB.D_Stamp = 6;
            // DB.Val with a third argument gives back the dictionary with the key set, and the
            // result is stored back into D_Level.
            DB.D_Level = DB.Val(DB.D_Level, "Oven_1", 1);

            player.Launch(Scenes.Main);
            player.Wait(1f);
            // Thousands separators are stripped so that 1,250 compares as 1250.
            string bar = player.Show("Canvas/SafeArea_Com/ui_StatusBar").Replace(",", "");
            Assert.Contains("Coin/gTxtCount: \"1250\"", bar);
            Assert.Contains("Heart/gTxtCount: \"7\"", bar);
            Assert.Contains("Ticket/gTxtCount: \"3\"", bar);
            // With 6 stamps stored, the card count reads x2.
            Assert.Contains("gIconCard/txt_Count: \"x2\"", bar);
            Assert.Equal(1, DB.D_Level["Oven_1"]);
            // A second start leaves PlayFirst at 1 instead of setting it again.
            Assert.Equal(1, EventClass.GetInt("PlayFirst"));

            // A count set again while the last one still counts ends on the stored total: 33 stamp units show 11.
            CountController_Stamp stamps = UnityEngine.GameObject.Find("Canvas/SafeArea_Com/ui_StatusBar/Stamp").GetComponent<CountController_Stamp>();
            stamps.Count = 30;
            player.Wait(0.25f);
            stamps.Count = 33;
            player.Wait(1f);
            Assert.Contains("Stamp/gTxtCount: \"11\"", player.Show("Canvas/SafeArea_Com/ui_StatusBar"));
        }
    }

    [Fact]
    public void DataRevisionRepairsASaveOutOfBounds()
    {
        using (Player player = new Player())
        {
            player.Launch(Scenes.Main);
            EventClass.Set("Tutorial");
            // Each value here is out of range or malformed: negative coins, high levels, a basket
            // with an empty bread name, and interior keys of odd shape or held zero times.
            DB.D_Coin = -40;
            DB.D_Level = new Dictionary<string, int> { { "Oven_0", 9 }, { "Storage", 6 }, { "Ground_1", 2 } };
            DB.D_BasketBreadName = new Dictionary<string, string> { { "Basket_0", "" }, { "Basket_1", "Mini" } };
            DB.D_BasketBreadCount = new Dictionary<string, int> { { "Basket_0", 4 }, { "Basket_1", 2 } };
            DB.D_InteriorHave = new Dictionary<string, int> { { "shop@mat@a", 1 }, { "junk", 1 }, { "other@wall@default", 0 } };

            player.Launch(Scenes.Main);
            player.Wait(1f);

            // After the relaunch, coins are raised to 0 and the oven and storage levels are
            // lowered to 4, while Ground_1 keeps its 2. The basket with the empty name is dropped
            // along with its count, and only shop@mat@a survives among the interior entries.
            Assert.Equal(0, DB.D_Coin);
            Assert.Equal(4, DB.D_Level["Oven_0"]);
            Assert.Equal(4, DB.D_Level["Storage"]);
            Assert.Equal(2, DB.D_Level["Ground_1"]);
            Assert.False(DB.D_BasketBreadName.ContainsKey("Basket_0"));
            Assert.False(DB.D_BasketBreadCount.ContainsKey("Basket_0"));
            Assert.Equal(2, DB.D_BasketBreadCount["Basket_1"]);
            Assert.Equal(new[] { "shop@mat@a" }, DB.D_InteriorHave.Keys);
        }
    }
}
