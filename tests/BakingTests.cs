/*
 * Drives the bakery game's baking flow through a simulated Player that taps UI paths, waits game
 * time and reads UI text through Show, then checks the saved DB fields and the CD runtime state.
 * Baker seeds a save, relaunches and opens the Make screen. StartCookingMini, KneadToMiss and
 * BakeInOven0 chain on each other to take a Mini dough through the cook screen into Oven_0. The
 * tests follow dough and bread from the recipe list to the oven, storage and hall baskets. Several
 * tests write DB fields mid-test, such as oven or basket times, so they need not wait on the real
 * clock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BakingTests
{
    /// <summary>
    /// Scene path of the cook screen's safe area; Results nests the knead result buttons under it,
    /// so both paths change together.
    /// </summary>
    const string Cook = "Canvas/SafeArea_Cook";
    const string Results = Cook + "/ResultButtons";

    /// <summary>
    /// A player past the tutorial with flour, milk, eggs and two miracle powders, started again on
    /// whatever else the save is given, and on the Make screen unless told to stay in the hall.
    /// </summary>
    static Player Baker(Action save = null, bool make = true)
    {
        // The first launch and PastTutorial only prepare the save; the second launch reloads the
        // scene so it starts from the seeded values.
        Player player = new Player();
        player.Launch(Scenes.Main);
        Player.PastTutorial();
        // The whole inventory is replaced, so a test starts with exactly these four items. The
        // save callback runs after this line and can override them, as the no-powder test does by
        // setting m_miracle to 0.
        DB.D_Inventory = new Dictionary<string, int> { { "i_flour", 10 }, { "i_milk", 5 }, { "i_egg", 5 }, { "m_miracle", 2 } };
        save?.Invoke();
        player.Launch(Scenes.Main);
        player.Wait(1f);
        if (make) player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Make");
        player.Wait(1f);
        return player;
    }

    /// <summary>Leaves the Make screen and comes back, so the ovens look at the clock again; the third
    /// screen move offers an interstitial, which the baker turns down.</summary>
    static void BackToMake(Player player)
    {
        player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Hall");
        player.Wait(1f);
        player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Make");
        player.Wait(1f);
        player.Tap("CoverManager/popCheck/gButtonPanel/g_No");
        player.Wait(1f);
    }

    /// <summary>
    /// Opens the kitchen's recipe list, picks Mini and starts cooking from its quick pop. The
    /// four-second wait lets the cook screen come up; the cook-screen test checks that screen and
    /// that one flour is taken, 10 to 9.
    /// </summary>
    internal static void StartCookingMini(Player player)
    {
        player.Tap("Canvas/World_Make/Kitchen");
        player.Wait(0.5f);
        player.Tap("PopMain/popRecipeList/List/Mini");
        player.Wait(0.5f);
        player.Tap("PopQuick/QuickPopName/btn_Cooking");
        player.Wait(4f);
    }

    /// <summary>Taps the dough while the meter stands at one of its ends, which misses in every meter position.</summary>
    static void KneadToMiss(Player player)
    {
        // The first tap starts kneading; the loop then makes two more taps, each timed to an end
        // of the meter.
        player.Tap(Cook + "/gBtnTapDough");
        for (int miss = 0; miss < 2; miss++)
        {
            player.Wait(1.2f);
            Slider meter = GameObject.Find(Cook + "/gr_CookingMeter/sOwnSlider").GetComponent<Slider>();
            // Steps one frame at a time until the slider is within 0.02 of either end, so a value
            // of 0.5 keeps waiting while 0.99 taps at once. The 300-frame cap stops waiting after
            // about five seconds and taps wherever the meter stands.
            for (int frame = 0; frame < 300 && meter.value > 0.02f && meter.value < 0.98f; frame++) player.Wait(1f / 60f);
            player.Tap(Cook + "/gBtnTapDough");
        }
        // Gives the result screen time to show the miss buttons that the callers tap next.
        player.Wait(4f);
    }

    /// <summary>
    /// Leaves a fresh Mini dough baking in Oven_0 through a missed knead, the oven button and level
    /// 1 of Oven_0; callers then read DB.D_OvenBread and D_OvenTime.
    /// </summary>
    static void BakeInOven0(Player player)
    {
        StartCookingMini(player);
        KneadToMiss(player);
        player.Tap(Results + "/gr_MissButtons/btnOven");
        player.Wait(0.5f);
        player.Tap("PopMain/popMakeResult/Oven_0/g_Level_1/on");
        player.Wait(1f);
    }

    [Fact]
    public void RecipeBookOpensTheViewOfABakedBread()
    {
        using (Player player = Baker(() => DB.D_Bread = new Dictionary<string, int> { { "Mini", 3 }, { "Roll", 3 }, { "Plain", 1 } }))
        {
            player.Tap("Canvas/World_Make/Kitchen");
            player.Wait(0.5f);
            // The seeded D_Bread has Mini, Roll and Plain; the list marks Plain NEW and has no
            // Toast entry.
            Assert.Contains("List/Plain/Text: \"NEW\"", player.Show("PopMain/popRecipeList"));
            Assert.DoesNotContain("List/Toast", player.Show("PopMain/popRecipeList"));

            player.Tap("PopMain/popRecipeList/btnRecipeBook");
            player.Wait(0.5f);
            // In the recipe book Plain shows only a question mark; the second page button then
            // brings the page text to 3/3.
            Assert.Contains("Scroll/Plain/g_Question: \"?\"", player.Show("PopMain/popRecipeBook"));
            player.Tap("PopMain/popRecipeBook/btnPage_2");
            player.Wait(0.5f);
            Assert.Contains("textPage: \"3/3\"", player.Show("PopMain/popRecipeBook"));

            player.Tap("PopMain/popRecipeBook/Scroll/Roll");
            player.Wait(0.5f);
            string view = player.Show("PopMain/popRecipeView");
            Assert.Contains("txt_Title: \"Butter roll\"", view);
            Assert.Contains("Stuff/milk/txtCount: \"x1\"", view);
            // Opening Roll's view leaves D_RecipeBookNew at 3 for Roll, the same count the seeded
            // D_Bread gives it.
            Assert.Equal(3, DB.D_RecipeBookNew["Roll"]);

            // An ingredient hidden for one bread shows again for the next.
            player.Tap("PopMain/popRecipeView/btnClose");
            player.Wait(0.5f);
            // PopMain.Open takes the bread name directly, so the view reopens without going back
            // through the book. Mini has no milk entry, and reopening Roll must bring the milk row
            // back.
            PopMain.Open("popRecipeView", "Mini");
            player.Wait(0.5f);
            Assert.DoesNotContain("Stuff/milk", player.Show("PopMain/popRecipeView"));
            player.Tap("PopMain/popRecipeView/btnClose");
            player.Wait(0.5f);
            PopMain.Open("popRecipeView", "Roll");
            player.Wait(0.5f);
            Assert.Contains("Stuff/milk/txtCount: \"x1\"", player.Show("PopMain/popRecipeView"));
        }
    }

    [Fact]
    public void CookingARecipeTakesItsIngredientsAndOpensTheCookScreen()
    {
        using (Player player = Baker())
        {
            StartCookingMini(player);
            Assert.Equal("Cook", CD.C_ScreenName);
            Assert.Equal(9, DB.D_Inventory["i_flour"]);
            Assert.Contains("gTapText: \"Tap the dough!\"", player.Show(Cook));
        }
    }

    [Fact]
    public void TheBreadCheckCooksOnlyWithEnoughStockAndUnlocksTheRecipe()
    {
        using (Player player = Baker())
        {
            // Only one flour is left, so Roll, which the check shows needing one milk, cannot be
            // cooked and its cooking button is disabled.
            DB.D_Inventory = new Dictionary<string, int> { { "i_flour", 1 } };
            CD.C_SelectRecipe = "Roll";
            PopSub.Open("popBreadCheck");
            player.Wait(0.5f);
            Assert.Contains("Stuff/Main/i_milk/Text: \"x1\"", player.Show("PopSub/popBreadCheck"));
            Assert.False(GameObject.Find("PopSub/popBreadCheck/btn_Cooking").GetComponent<Button>().interactable);
            player.Tap("PopSub/popBreadCheck/btnClose");
            player.Wait(0.5f);

            player.Tap("Canvas/World_Make/Kitchen");
            player.Wait(0.5f);
            player.Tap("PopMain/popRecipeList/List/Mini");
            player.Wait(0.5f);
            // The recipe button in Mini's quick pop opens the same bread check, this time for
            // Mini.
            player.Tap("PopQuick/QuickPopName/btnRecipe");
            player.Wait(0.5f);
            Assert.Contains("txt_Name: \"Mini bread\"", player.Show("PopSub/popBreadCheck"));
            player.Tap("PopSub/popBreadCheck/btn_Cooking");
            player.Wait(1f);
            Assert.Equal("Cook", CD.C_ScreenName);
            // Cooking from the check uses up the last flour, 1 to 0, leaves D_Bread["Mini"] at 3
            // and closes the check.
            Assert.Equal(3, DB.D_Bread["Mini"]);
            Assert.Equal(0, DB.D_Inventory["i_flour"]);
            Assert.DoesNotContain("popBreadCheck", player.Show("PopSub"));
        }
    }

    [Fact]
    public void KneadingEndsWithAResultAndKeepsTheDough()
    {
        using (Player player = Baker())
        {
            StartCookingMini(player);
            KneadToMiss(player);
            Assert.Contains("ResultTitle/gComment: \"I'll do better next time!\"", player.Show(Cook));
            // The owner's animator state is compared after removing the Cooking_ prefix, so
            // Cooking_Miss reads as Miss.
            Assert.Equal("Miss", GameObject.Find("Canvas/World_Cook/Owner").GetComponent<Animator>().state.Replace("Cooking_", ""));
            // The kneaded dough stays saved in D_OvenDough until it goes to an oven or the trash.
            Assert.Equal("Mini", DB.D_OvenDough);
        }
    }

    [Fact]
    public void PowderMakesTheDoughGood()
    {
        using (Player player = Baker())
        {
            StartCookingMini(player);
            KneadToMiss(player);
            player.Tap(Results + "/gr_MissButtons/btnPowder");
            player.Wait(0.5f);
            player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
            player.Wait(1.5f);
            // The @good suffix marks the improved dough. One of the two seeded powders is spent, 2
            // to 1, and the result switches to the perfect buttons.
            Assert.Equal("Mini@good", DB.D_OvenDough);
            Assert.Equal(1, DB.D_Inventory["m_miracle"]);
            Assert.Contains("gr_PerfectButtons/btnOven", player.Show(Results));
        }
    }

    [Fact]
    public void WithoutPowderTheDoughStaysAsItIs()
    {
        // DB.Val sets the m_miracle entry to 0 before the relaunch, so the powder button finds
        // none.
        using (Player player = Baker(() => DB.D_Inventory = DB.Val(DB.D_Inventory, "m_miracle", 0)))
        {
            StartCookingMini(player);
            KneadToMiss(player);
            player.Tap(Results + "/gr_MissButtons/btnPowder");
            player.Wait(0.5f);
            Assert.Contains("\"You have no miracle powder.\"", player.Show("CoverManager/popCheck"));
            Assert.Equal("Mini", DB.D_OvenDough);
        }
    }

    [Fact]
    public void AVideoMakesTheDoughGood()
    {
        using (Player player = Baker())
        {
            StartCookingMini(player);
            KneadToMiss(player);
            player.Wait(1f);
            player.Tap(Results + "/gr_MissButtons/gBtnMissAd");
            player.Wait(0.5f);
            player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
            player.Wait(4f);
            // Watching the video adds one stamp, and the dough turns good without spending powder,
            // which stays at 2.
            Assert.Equal(1, DB.D_Stamp);
            player.Tap("PopSub/popAdStamp/btn_Close");
            player.Wait(1.5f);
            Assert.Equal("Mini@good", DB.D_OvenDough);
            Assert.Equal(2, DB.D_Inventory["m_miracle"]);
        }
    }

    [Fact]
    public void ThrownAwayDoughDoesNotComeBackAtTheNextStart()
    {
        using (Player player = Baker())
        {
            StartCookingMini(player);
            KneadToMiss(player);
            player.Tap(Results + "/gr_MissButtons/btnTrash");
            player.Wait(1f);
            Assert.Equal("Make", CD.C_ScreenName);
            // Trashing clears D_OvenDough to an empty string, so the relaunch below finds no dough
            // and opens no oven choice.
            Assert.Equal("", DB.D_OvenDough);

            player.Launch(Scenes.Main);
            player.Wait(1f);
            Assert.False(GameObject.Find("PopMain/popMakeResult"));
        }
    }

    [Fact]
    public void DoughLeftUnbakedWaitsForAnOvenAtTheNextStart()
    {
        using (Player player = Baker())
        {
            StartCookingMini(player);
            KneadToMiss(player);
            // Relaunching with the dough still in D_OvenDough reopens the oven choice with Oven_0
            // available and Mini selected again.
            player.Launch(Scenes.Main);
            player.Wait(1f);
            Assert.Contains("Oven_0/g_Level_1/on: [oven_on]", player.Show("PopMain/popMakeResult"));
            Assert.Equal("Mini", CD.C_SelectRecipe);
        }
    }

    [Fact]
    public void TheOvenBakesCountsDownAndLightsTheMakeBadge()
    {
        using (Player player = Baker())
        {
            BakeInOven0(player);
            Assert.Equal("Mini", DB.D_OvenBread["Oven_0"]);
            Assert.Equal("", DB.D_OvenDough);
            // Only the first digit of the timer is checked, so any countdown shown starting with 1
            // passes.
            Assert.Contains("g_Balloon_Time/txt_Timer: \"1", player.Show("Canvas/World_Make/Oven_0"));

            player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Hall");
            // Six seconds in the hall with the oven still baking light no badge. Moving the finish
            // time to one second in the past lights it within the next six.
            player.Wait(6f);
            Assert.DoesNotContain("g_Make/badge", player.Show("Canvas/SafeArea_Com/ui_MainButtons"));
            DB.D_OvenTime = DB.Val(DB.D_OvenTime, "Oven_0", DateTime.Now.AddSeconds(-1));
            player.Wait(6f);
            Assert.Contains("g_Make/badge", player.Show("Canvas/SafeArea_Com/ui_MainButtons"));
        }
    }

    [Fact]
    public void ABusyOvenTakesNoDough()
    {
        using (Player player = Baker(() =>
        {
            DB.D_Level = DB.Val(DB.D_Level, "Oven_1", 1);
            DB.D_OvenBread = DB.Val(DB.D_OvenBread, "Oven_1", "Roll");
            DB.D_OvenTime = DB.Val(DB.D_OvenTime, "Oven_1", DateTime.Now.AddMinutes(5));
        }))
        {
            StartCookingMini(player);
            KneadToMiss(player);
            player.Tap(Results + "/gr_MissButtons/btnOven");
            player.Wait(0.5f);
            // Oven_1 was seeded busy with Roll for five more minutes. Tapping it and its off level
            // changes nothing, and Oven_0 stays offered.
            player.Tap("PopMain/popMakeResult/Oven_1");
            player.Tap("PopMain/popMakeResult/Oven_1/g_Level_1/off");
            player.Wait(1f);
            Assert.Equal("Roll", DB.D_OvenBread["Oven_1"]);
            Assert.Contains("Oven_0/g_Level_1/on", player.Show("PopMain/popMakeResult"));
        }
    }

    [Fact]
    public void BreadFromTheOvenGoesIntoStorage()
    {
        using (Player player = Baker())
        {
            BakeInOven0(player);
            // Setting the finish time to now marks the bread done without waiting out the bake
            // time.
            DB.D_OvenTime = DB.Val(DB.D_OvenTime, "Oven_0", DateTime.Now);
            BackToMake(player);
            Assert.Contains("g_Balloon_Complete", player.Show("Canvas/World_Make/Oven_0"));
            player.Tap("Canvas/World_Make/Oven_0");
            player.Wait(2f);
            Assert.Contains("grTitle/gTxtTitle: \"Mini bread\"", player.Show("PopSub/popOvenComplete"));
            player.Tap("PopSub/popOvenComplete/Result/gBtnInStorage");
            player.Wait(1f);
            // One Mini dough bakes into 10 breads: storage holds 10, the oven is emptied and
            // BakeMini logs 10.
            Assert.Equal(10, DB.D_StorageBreadCount["Mini"]);
            Assert.Equal("", DB.D_OvenBread["Oven_0"]);
            Assert.Equal(10, LogClass.Get("BakeMini"));
        }
    }

    [Fact]
    public void AFullStorageTakesNoNewBread()
    {
        using (Player player = Baker())
        {
            BakeInOven0(player);
            DB.D_OvenTime = DB.Val(DB.D_OvenTime, "Oven_0", DateTime.Now);
            // Storage is seeded with two other breads, Roll and Toast, so the finished Mini cannot
            // go in and stays in the oven.
            DB.D_StorageBreadCount = new Dictionary<string, int> { { "Roll", 3 }, { "Toast", 4 } };
            BackToMake(player);
            player.Tap("Canvas/World_Make/Oven_0");
            player.Wait(0.5f);
            Assert.Contains("\"The storage is full.\"", player.Show("CoverManager/popCheck"));
            Assert.Equal("Mini", DB.D_OvenBread["Oven_0"]);
        }
    }

    [Fact]
    public void StorageShowsItsBreadAndDeletesOne()
    {
        using (Player player = Baker(() => DB.D_StorageBreadCount = new Dictionary<string, int> { { "Mini", 10 }, { "Roll@good", 4 } }))
        {
            player.Tap("Canvas/World_Make/gr_Storage");
            player.Wait(0.5f);
            string racks = player.Show("PopMain/popStorage");
            Assert.Contains("bread_0/g_txtCount: \"x10\"", racks);
            // Racks follow the seeded order: bread_0 is the Mini with its count, and bread_1 is
            // the good Roll, which gets a star.
            Assert.Contains("bread_1/g_imgBread: [bread_Roll]", racks);
            Assert.True(GameObject.Find("PopMain/popStorage/Storage_Lv0/bread_1/g_Star"));

            player.Tap("PopMain/popStorage/Storage_Lv0/bread_0/g_Button");
            player.Wait(0.5f);
            player.Tap("PopQuick/QuickPopStorage/btnDelete");
            player.Wait(0.5f);
            player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
            player.Wait(1f);
            // Deleting bread_0 removes the Mini key entirely rather than leaving it at zero, and
            // its count row disappears from the rack.
            Assert.Equal(new[] { "Roll@good" }, DB.D_StorageBreadCount.Keys);
            Assert.DoesNotContain("bread_0/g_txtCount", player.Show("PopMain/popStorage"));
        }
    }

    [Fact]
    public void BasketsFillFromStorageAndGoBack()
    {
        // make: false keeps the player in the hall, where the baskets are.
        using (Player player = Baker(() => DB.D_StorageBreadCount = new Dictionary<string, int> { { "Mini", 14 } }, make: false))
        {
            player.Tap("Canvas/World_Hall/hall_Basket/Basket_0");
            player.Wait(0.5f);
            player.Tap("PopQuick/PopQuick/gNull/btnStorage");
            player.Wait(0.5f);
            Assert.Contains("\"Choose a bread for the basket\"", player.Show("PopMain/popStorage"));
            player.Tap("PopMain/popStorage/Storage_Lv0/bread_0/g_Button");
            player.Wait(1f);
            // Filling takes 10 of the 14 stored Mini, leaving 4, and the basket's count and bread
            // images update.
            Assert.Equal(10, DB.D_BasketBreadCount["Basket_0"]);
            Assert.Equal(4, DB.D_StorageBreadCount["Mini"]);
            Assert.Contains("Basket_0/txt_Count: \"10\"", player.Show("Canvas/World_Hall/hall_Basket"));
            Assert.Contains("Basket_0/Breads/bread_4: [bread_Mini]", player.Show("Canvas/World_Hall/hall_Basket"));

            // Customers take four; restocking tops the basket up from storage.
            DB.D_BasketBreadCount = DB.Val(DB.D_BasketBreadCount, "Basket_0", 6);
            player.Tap("Canvas/World_Hall/hall_Basket/Basket_0");
            player.Wait(0.5f);
            player.Tap("PopQuick/PopQuick/gExist/btnAdd");
            player.Wait(0.5f);
            // Topping 6 back up to 10 takes the 4 left in storage, which empties the Mini entry
            // and removes its key.
            Assert.Equal(10, DB.D_BasketBreadCount["Basket_0"]);
            Assert.False(DB.D_StorageBreadCount.ContainsKey("Mini"));

            player.Tap("Canvas/World_Hall/hall_Basket/Basket_0");
            player.Wait(0.5f);
            player.Tap("PopQuick/PopQuick/gExist/btnBack");
            player.Wait(0.5f);
            // Taking the basket back returns all 10 to storage and clears the basket's name and
            // count.
            Assert.Equal(10, DB.D_StorageBreadCount["Mini"]);
            Assert.Equal("", DB.D_BasketBreadName["Basket_0"]);
            Assert.Contains("Basket_0/txt_Count: \"0\"", player.Show("Canvas/World_Hall/hall_Basket"));

            // Opened again, the storage shows what came back.
            player.Tap("Canvas/World_Hall/hall_Basket/Basket_0");
            player.Wait(0.5f);
            player.Tap("PopQuick/PopQuick/gNull/btnStorage");
            player.Wait(0.5f);
            Assert.Contains("bread_0/g_txtCount: \"x10\"", player.Show("PopMain/popStorage"));
        }
    }

    [Fact]
    public void StaleBasketBreadIsFreshenedWithPowderOrThrownAway()
    {
        using (Player player = Baker(() =>
        {
            DB.D_BasketBreadName = new Dictionary<string, string> { { "Basket_0", "Mini" }, { "Basket_1", "Roll" } };
            DB.D_BasketBreadCount = new Dictionary<string, int> { { "Basket_0", 5 }, { "Basket_1", 3 } };
            DB.D_BasketBreadTime = new Dictionary<string, DateTime> { { "Basket_0", DateTime.Now.AddMinutes(-1) }, { "Basket_1", DateTime.Now.AddMinutes(-1) } };
        }, make: false))
        {
            // Both baskets were seeded with a time one minute in the past, and Basket_0 shows the
            // stale icon.
            Assert.Contains("Basket_0/g_Bad: [icon_stale]", player.Show("Canvas/World_Hall/hall_Basket"));

            player.Tap("Canvas/World_Hall/hall_Basket/Basket_0");
            player.Wait(0.5f);
            player.Tap("PopQuick/PopQuick/gBad/btnPowder");
            player.Wait(0.5f);
            player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
            player.Wait(1f);
            // Powder pushes the basket's time more than 29 minutes ahead and spends one of the two
            // powders.
            Assert.True(DB.D_BasketBreadTime["Basket_0"] > DateTime.Now.AddMinutes(29));
            Assert.Equal(1, DB.D_Inventory["m_miracle"]);
            Assert.DoesNotContain("Basket_0/g_Bad", player.Show("Canvas/World_Hall/hall_Basket"));

            player.Tap("Canvas/World_Hall/hall_Basket/Basket_1");
            player.Wait(0.5f);
            player.Tap("PopQuick/PopQuick/gBad/btnTrash");
            player.Wait(0.5f);
            player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
            player.Wait(1f);
            Assert.Equal(0, DB.D_BasketBreadCount["Basket_1"]);
            Assert.Equal("", DB.D_BasketBreadName["Basket_1"]);
        }
    }
}
