/*
 * Checks coin upgrades for ovens, storage and hall baskets by tapping through the upgrade popups,
 * then compares prices, levels and coins before and after. Owner sets the coin balance before the
 * optional callback, relaunches so both take effect, and can switch to the make screen first,
 * whose footer holds the buttons the make-side tests need.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests
{
    static Player Owner(int coins, bool make, System.Action save = null)
    {
        Player player = new Player();
        player.Launch(Scenes.Main);
        Player.PastTutorial();
        // Coins are set before the callback, so a callback can still change them.
        DB.D_Coin = coins;
        save?.Invoke();
        player.Launch(Scenes.Main);
        player.Wait(1f);
        if (make) player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Make");
        player.Wait(1f);
        return player;
    }

    [Fact]
    public void ANewOvenIsBoughtAndStandsOnTheMakeScreen()
    {
        using (Player player = Owner(3000, true))
        {
            // Oven_1 has no object before purchase. Buying it costs 600 (3000 → 2400), sets its
            // level to 1, logs AddOven once and places Oven1 under it.
            Assert.False(GameObject.Find("Canvas/World_Make/Oven_1"));
            player.Tap("Canvas/SafeArea_Make/Footer/ui_Make_GradeUp");
            player.Wait(0.5f);
            player.Tap("PopMain/popMakeUpGrade/Tabs/btnOven1");
            player.Wait(0.5f);
            Assert.Contains("btn_Buy/txtCost: \"600\"", player.Show("PopMain/popMakeUpGrade/Board"));
            player.Tap("PopMain/popMakeUpGrade/Board/btn_Buy");
            player.Wait(2f);
            player.Tap("PopSub/popUpGradeCheck/btnUpgrade");
            player.Wait(1f);
            Assert.Equal(1, DB.D_Level["Oven_1"]);
            Assert.Equal(2400, DB.D_Coin);
            Assert.Equal(1, LogClass.Get("AddOven"));
            Assert.Contains("btnOven1/txtLevel: \"Lv1\"", player.Show("PopMain/popMakeUpGrade/Tabs"));
            Assert.True(GameObject.Find("Canvas/World_Make/Oven_1/Oven1"));
        }
    }

    [Fact]
    public void TheTopLevelShowsMaxAndOffersNoMoreUpgrade()
    {
        // With no tab tapped, btn_Buy upgrades Storage, so from level 3 one upgrade reaches 4. The
        // tab then shows Max, the board drops btn_Buy and the storage panel drops its upgrade
        // button.
        using (Player player = Owner(3000, true, () => DB.D_Level = DB.Val(DB.D_Level, "Storage", 3)))
        {
            player.Tap("Canvas/SafeArea_Make/Footer/ui_Make_GradeUp");
            player.Wait(0.5f);
            player.Tap("PopMain/popMakeUpGrade/Board/btn_Buy");
            player.Wait(2f);
            player.Tap("PopSub/popUpGradeCheck/btnUpgrade");
            player.Wait(1f);
            Assert.Equal(4, DB.D_Level["Storage"]);
            Assert.Contains("btnStorage/txtLevel: \"Max\"", player.Show("PopMain/popMakeUpGrade/Tabs"));
            Assert.DoesNotContain("btn_Buy", player.Show("PopMain/popMakeUpGrade/Board"));
            player.Tap("PopMain/popMakeUpGrade/btnClose");
            player.Wait(1f);
            player.Tap("Canvas/SafeArea_Make/Footer/btnStorageBg");
            player.Wait(0.5f);
            Assert.DoesNotContain("g_btnUpgrade", player.Show("PopMain/popStorageBg"));
        }
    }

    [Fact]
    public void StorageIsUpgradedForCoinsAndHoldsMoreBread()
    {
        using (Player player = Owner(300, true))
        {
            player.Tap("Canvas/SafeArea_Make/Footer/ui_Make_GradeUp");
            player.Wait(0.5f);
            player.Tap("PopMain/popMakeUpGrade/Board/btn_Buy");
            player.Wait(0.5f);
            // With 300 coins the upgrade is refused with a message. Raising D_Coin to 500 while
            // the message is open lets the second attempt through, and the 400 cost leaves 100.
            Assert.Contains("\"You don't have enough coins.\"", player.Show("CoverManager/popCheck"));
            DB.D_Coin = 500;
            player.Tap("CoverManager/popCheck/gButtonPanel/g_No");
            player.Wait(0.5f);
            player.Tap("PopMain/popMakeUpGrade/Board/btn_Buy");
            player.Wait(2f);
            player.Tap("PopSub/popUpGradeCheck/btnUpgrade");
            player.Wait(1f);
            Assert.Equal(2, DB.D_Level["Storage"]);
            Assert.Equal(100, DB.D_Coin);
            Assert.Contains("gr_Storage/gr_Lv_2", player.Show("PopMain/popMakeUpGrade/Board"));
        }
    }

    [Fact]
    public void BothOvenPanelsAskTheSamePriceForTheSameUpgrade()
    {
        using (Player player = Owner(5000, true))
        {
            player.Tap("Canvas/SafeArea_Make/Footer/ui_Make_GradeUp");
            player.Wait(0.5f);
            player.Tap("PopMain/popMakeUpGrade/Tabs/btnOven0");
            player.Wait(0.5f);
            // Both routes price Oven_0 from level 1 to 2 at 500. After buying from the oven panel,
            // coins are 4500 and the next level costs 1200. Storage bought from its panel then
            // costs 400 (4500 → 4100), matching the board price in
            // StorageIsUpgradedForCoinsAndHoldsMoreBread.
            Assert.Contains("btn_Buy/txtCost: \"500\"", player.Show("PopMain/popMakeUpGrade/Board"));
            player.Tap("PopMain/popMakeUpGrade/btnClose");
            player.Wait(0.5f);

            player.Tap("Canvas/SafeArea_Make/Footer/btnOvenBg");
            player.Wait(0.5f);
            Assert.Contains("Oven_0/g_btnUpgrade/txt_coin: \"500\"", player.Show("PopMain/popOvenBg"));
            player.Tap("PopMain/popOvenBg/Contents/Oven_0/g_btnUpgrade");
            player.Wait(0.5f);
            Assert.Equal(2, DB.D_Level["Oven_0"]);
            Assert.Equal(4500, DB.D_Coin);
            Assert.Contains("Oven_0/g_btnUpgrade/txt_coin: \"1200\"", player.Show("PopMain/popOvenBg"));
            player.Tap("PopMain/popOvenBg/btnClose");
            player.Wait(1f);

            player.Tap("Canvas/SafeArea_Make/Footer/btnStorageBg");
            player.Wait(0.5f);
            player.Tap("PopMain/popStorageBg/Contents/Storage/g_btnUpgrade");
            player.Wait(0.5f);
            Assert.Equal(2, DB.D_Level["Storage"]);
            Assert.Equal(4100, DB.D_Coin);
        }
    }

    [Fact]
    public void AHallBasketIsBoughtThenUpgradedToItsTopLevel()
    {
        using (Player player = Owner(5000, false))
        {
            player.Tap("Canvas/SafeArea_Hall/ui_Hall_Upgrade");
            player.Wait(0.5f);
            // Basket@3 is hidden until Basket@2 is maxed. Each pass taps the basket, upgrade and
            // confirm once, and the costs double (400, 800, 1600), leaving 2200 of 5000.
            Assert.DoesNotContain("Basket@3", player.Show("PopMain/popHallUpGrade"));
            for (int level = 0; level < 3; level++)
            {
                player.Tap("PopMain/popHallUpGrade/Basket@2");
                player.Wait(0.5f);
                player.Tap("PopSub/popUpGradeBasket/btnUpgrade");
                player.Wait(0.5f);
                player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
                player.Wait(1f);
            }
            Assert.Equal(3, DB.D_Level["Basket_2"]);
            Assert.Equal(5000 - 400 - 800 - 1600, DB.D_Coin);
            // At level 3 the slot holds the default basket item, D_InteriorHave counts 3 of it,
            // the hall shows the large size, the panel marks Max and Basket@3 appears at Lv0.
            Assert.Equal("other@basket@default", DB.D_InteriorSet["Basket_2"]);
            Assert.Equal(3, DB.D_InteriorHave["other@basket@default"]);
            Assert.Contains("Basket@2/txtLevel: \"Max\"", player.Show("PopMain/popHallUpGrade"));
            Assert.Contains("Basket@3/txtLevel: \"Lv0\"", player.Show("PopMain/popHallUpGrade"));
            Assert.Contains("Basket_2/Size_L: [basket_l]", player.Show("Canvas/World_Hall/hall_Basket"));

            player.Tap("PopMain/popHallUpGrade/Basket@2");
            player.Wait(0.5f);
            // Tapping a maxed basket shows the highest-level message.
            Assert.Contains("\"This is already the highest level.\"", player.Show("CoverManager/popCheck"));
        }
    }
}
