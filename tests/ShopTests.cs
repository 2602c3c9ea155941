/*
 * Drives the shop popups through a scripted player and checks the stored totals and the shown
 * texts after each purchase. Every test starts from Shopper, which builds a save past the tutorial
 * and all four shop greetings with 500 coins, 100 hearts and 20 tickets. An optional hook can
 * overwrite that save before Shopper relaunches and opens the shop. Yes confirms the shared check
 * popup and Renew drives the ticket shop's video restock; both expect the shop popup to be open
 * already. The UI is read through the text that Show dumps, and the save through the fields of DB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    const string Shop = "PopMain/popShop";

    /// <summary>A player past the tutorial and every shop's greeting, with coins, hearts and tickets.</summary>
    static Player Shopper(Action save = null)
    {
        Player player = new Player();
        // The first launch creates a save for the lines below to edit. The second launch then
        // starts the main scene from the edited values.
        player.Launch(Scenes.Main);
        Player.PastTutorial();
        // Marking each greeting as seen keeps every shop's guide out of the way.
        // ShopTabsGreetAndEachShopsGuideRunsOnce clears these flags again through its hook.
        foreach (string seen in new[] { "Tutorial_CoinShop", "Tutorial_TicketShop", "Tutorial_HeartShop", "Tutorial_StampShop" }) EventClass.Set(seen);
        DB.D_Coin = 500; DB.D_Heart = 100; DB.D_Ticket = 20;
        // The hook runs after the defaults, so it wins over them: with DB.D_Coin = 30 a test
        // starts with 30 coins instead of 500.
        save?.Invoke();
        player.Launch(Scenes.Main);
        // The waits give the scene and the popup's opening animation time to finish before the
        // next tap lands.
        player.Wait(1f);
        player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnShop");
        player.Wait(1f);
        return player;
    }

    static void Yes(Player player)
    {
        // Waits for the check popup to open, confirms it, then waits for it to close and for the
        // purchase to be applied.
        player.Wait(0.5f);
        player.Tap("CoverManager/popCheck/gButtonPanel/g_Yes");
        player.Wait(1f);
    }

    /// <summary>The ticket shop's renewal video watched over an emptied stock, which it fills again.</summary>
    static void Renew(Player player)
    {
        // The stock is emptied first, so the NotEmpty check below can pass only if the video
        // refilled it.
        DB.D_ShopInterior = new Dictionary<string, string>();
        player.Tap(Shop + "/Scroll/Ticket/btnAd");
        Yes(player);
        player.Wait(2f);
        // The popup left over after the video is closed before the stock is checked.
        player.Tap("PopSub/popAdStamp/btn_Close");
        player.Wait(2f);
        Assert.NotEmpty(DB.D_ShopInterior);
    }

    [Fact]
    public void TheCoinShopFillsTheBagAndSellsIt()
    {
        using (Player player = Shopper())
        {
            Button buy = GameObject.Find(Shop + "/Scroll/Market/Total/btn_Buy").GetComponent<Button>();
            // With an empty bag the buy button starts disabled.
            Assert.False(buy.interactable);
            player.Tap(Shop + "/Scroll/Market/Content/i_milk/btnPlus");
            player.Tap(Shop + "/Scroll/Market/Content/i_milk/btnPlus");
            player.Tap(Shop + "/Scroll/Market/Content/i_egg/btnPlus");
            // One plus and two minus taps leave the egg at zero. The total of 40 therefore comes
            // from the two milks alone, at 20 coins each.
            player.Tap(Shop + "/Scroll/Market/Content/i_egg/btnMinus");
            player.Tap(Shop + "/Scroll/Market/Content/i_egg/btnMinus");
            player.Wait(0.5f);
            Assert.Contains("g_txt_TotalCoin: \"40\"", player.Show(Shop + "/Scroll/Market/Total"));
            Assert.True(buy.interactable);
            player.Tap(Shop + "/Scroll/Market/Total/btn_Buy");
            Yes(player);
            // 500 coins less the bag's 40 leaves 460. The bag adds two milks, and the egg ends at
            // 0.
            Assert.Equal(460, DB.D_Coin);
            Assert.Equal(2, DB.D_Inventory["i_milk"]);
            Assert.Equal(0, DB.Val(DB.D_Inventory, "i_egg"));
            // The spend is also logged under UseCoin, with the same 40.
            Assert.Equal(40, LogClass.Get("UseCoin"));
            Assert.Contains("i_milk/txt_Inventory: \"2\"", player.Show(Shop + "/Scroll/Market/Content"));
        }
    }

    [Fact]
    public void ABagDearerThanTheCoinsCannotBeBought()
    {
        // The hook leaves 30 coins, and two milks at 20 each cost 40, more than the balance, so
        // the buy button never becomes tappable.
        using (Player player = Shopper(() => DB.D_Coin = 30))
        {
            player.Tap(Shop + "/Scroll/Market/Content/i_milk/btnPlus");
            player.Tap(Shop + "/Scroll/Market/Content/i_milk/btnPlus");
            player.Wait(0.5f);
            Assert.False(GameObject.Find(Shop + "/Scroll/Market/Total/btn_Buy").GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void TheHeartShopSellsItemsAndRecipes()
    {
        using (Player player = Shopper())
        {
            player.Tap(Shop + "/Tabs/btn_Heart");
            player.Wait(1f);
            player.Tap(Shop + "/Scroll/Heart/Items/m_notes/btnBuy");
            Yes(player);
            // The notes cost 10 hearts, so 100 becomes 90.
            Assert.Equal(1, DB.D_Inventory["m_notes"]);
            Assert.Equal(90, DB.D_Heart);
            player.Tap(Shop + "/Scroll/Heart/Recipes/Melon/BuyButton");
            Yes(player);
            Assert.Equal(1, DB.D_Bread["Melon"]);
            // The Melon recipe costs 30 hearts, so 90 becomes 60. Its button then reads Owned, and
            // the Recipe0 row under EventList is no longer shown.
            Assert.Equal(60, DB.D_Heart);
            Assert.Contains("Melon/BuyText: \"Owned\"", player.Show(Shop + "/Scroll/Heart"));
            Assert.DoesNotContain("EventList/Recipe0", player.Show(Shop + "/Scroll/Heart"));

            // Five hearts are fewer than the notes' price of 10, so the tap opens the shortage
            // message instead of buying.
            DB.D_Heart = 5;
            player.Tap(Shop + "/Scroll/Heart/Items/m_notes/btnBuy");
            player.Wait(0.5f);
            Assert.Contains("\"You don't have enough hearts.\"", player.Show("CoverManager/popCheck"));
        }
    }

    [Fact]
    public void TheTicketShopSellsFurnitureAndRenewsItsStock()
    {
        using (Player player = Shopper())
        {
            player.Tap(Shop + "/Tabs/btn_Ticket");
            player.Wait(1f);
            // The first visit fills the stock, and rank 0 offers exactly the rattan and wooden
            // baskets. The renewal time is also set more than 29 minutes ahead.
            Assert.Equal(new[] { "shop@basket@rattan@0", "shop@basket@wooden@0" }, DB.D_ShopInterior.Where(p => p.Key.StartsWith("basket_Rank_0")).Select(p => p.Value).OrderBy(v => v));
            Assert.True(DB.D_TicketShopRefresh > DateTime.Now.AddMinutes(29));
            player.Tap(Shop + "/Scroll/Ticket/List/shop@basket@wooden@0");
            player.Wait(0.5f);
            // The wooden basket costs 5 tickets, so 20 becomes 15 once it is bought.
            Assert.Contains("txt_cost: \"5\"", player.Show("PopSub/popShopBuyTicket"));
            player.Tap("PopSub/popShopBuyTicket/btnBuy");
            Yes(player);
            Assert.Equal(15, DB.D_Ticket);
            Assert.Equal(1, DB.D_InteriorHave["shop@basket@wooden@0"]);
            // The row's count reads 1/2 after the purchase, matching the one recorded in
            // D_InteriorHave.
            Assert.Contains("shop@basket@wooden@0/txt_count: \"1/2\"", player.Show(Shop + "/Scroll/Ticket/List"));

            player.Tap(Shop + "/Scroll/Ticket/Categories/plant");
            player.Wait(0.5f);
            Assert.Contains("List/shop@plant@cactus@0", player.Show(Shop + "/Scroll/Ticket/List"));
            // The chosen tab shows so and its NEW mark is gone until the shop's rank brings new items.
            string tabs = player.Show(Shop + "/Scroll/Ticket/Categories");
            Assert.Contains("Categories/plant: [tab_on]", tabs);
            Assert.DoesNotContain("plant/icon_New", tabs);
            Assert.Contains("Categories/basket: [tab_off]", tabs);
            Assert.Contains("chair/icon_New", tabs);
            // The visit to the plant tab is stored as tab_plant = 1.
            Assert.Equal(1, DB.Val(DB.D_InteriorNew, "tab_plant"));
            // A category chosen while the last one is still being listed shows its own rows alone.
            player.Tap(Shop + "/Scroll/Ticket/Categories/basket");
            player.Tap(Shop + "/Scroll/Ticket/Categories/plant");
            player.Wait(0.5f);
            Assert.DoesNotContain("List/shop@basket", player.Show(Shop + "/Scroll/Ticket/List"));

            // The renewal also works while the countdown is still running.
            Renew(player);
        }
    }

    [Fact]
    public void TheRenewalVideoRestocksAfterTheCountdownHasRunOut()
    {
        using (Player player = Shopper())
        {
            player.Tap(Shop + "/Tabs/btn_Ticket");
            player.Wait(1f);
            // Moving the renewal time one second into the past lets the countdown end without
            // waiting 30 minutes. The two-second wait gives the display time to reach 00:00.
            DB.D_TicketShopRefresh = DateTime.Now.AddSeconds(-1);
            player.Wait(2f);
            Assert.Contains("gTxtTimerCount: \"00:00\"", player.Show(Shop + "/Scroll/Ticket"));
            Renew(player);
            // The renewal starts a fresh countdown of about 30 minutes.
            Assert.True(DB.D_TicketShopRefresh > DateTime.Now.AddMinutes(29));
        }
    }

    [Fact]
    public void RealMoneyPacksAnswerUnpaidUnlessTheStoreTakesThePayment()
    {
        using (Player player = Shopper())
        {
            // The real-money packs are in the purchasing popup, reached from the side menu, so the
            // shop is closed first.
            player.Tap(Shop + "/btnClose");
            player.Wait(1f);
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnMenu");
            player.Wait(0.5f);
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnPurchasing");
            player.Wait(1f);
            const string coins = "PopMain/popPurchasing/gTabCharge/coin_m";
            Assert.Contains("coin_m/btn_Buy/txtPrice: \"USD6.99\"", player.Show("PopMain/popPurchasing"));
            player.Tap(coins + "/btn_Buy");
            player.Wait(1f);
            // Filter covers the pack while the purchase is pending. With the store answering
            // unpaid, it is gone within eight seconds and the coins stay at 500.
            Assert.True(GameObject.Find(coins + "/Filter"));
            player.Wait(8f);
            Assert.False(GameObject.Find(coins + "/Filter"));
            Assert.Equal(500, DB.D_Coin);

            // The paid switch is turned off again in finally, so a failed assertion cannot leave
            // it on for later tests.
            GameIAPManager.SetPaidForTest(true);
            try
            {
                player.Tap(coins + "/btn_Buy");
                player.Wait(1f);
                Assert.Contains("txtCount: \"+4000\"", player.Show("PopSub/popPurchasingResult"));
                player.Wait(5f);
                // The coin pack adds 4000, so 500 becomes 4500.
                Assert.Equal(4500, DB.D_Coin);
            }
            finally { GameIAPManager.SetPaidForTest(false); }

            player.Tap("PopSub/popPurchasingResult/btnClose");
            player.Wait(1f);
            player.Tap("PopMain/popPurchasing/Tabs/btnSupport");
            player.Wait(1f);
            Assert.Contains("support_m/btn_Buy/txtPrice: \"USD4.99\"", player.Show("PopMain/popPurchasing"));
        }
    }

    [Fact]
    public void ShopTabsGreetAndEachShopsGuideRunsOnce()
    {
        // The hook replaces every event flag with Tutorial alone. That drops the four greeting
        // flags Shopper set, so the coin shop's guide shows.
        using (Player player = Shopper(() => DB.D_Event = new Dictionary<string, int> { { "Tutorial", 1 } }))
        {
            player.Wait(2f);
            Assert.Contains("Market/Clerk/txtWord: \"(Shop guide 51)\"", player.Show(Shop + "/Scroll"));
            // Two taps on the guide button step through its talk and close it.
            player.Tap(Shop + "/gButtonTutorial");
            player.Wait(2f);
            player.Tap(Shop + "/gButtonTutorial");
            player.Wait(1f);
            // After its single run the guide is recorded as seen and its button is removed. The
            // tab marker's animator is back in its wait state.
            Assert.True(EventClass.GetBool("Tutorial_CoinShop"));
            Assert.False(GameObject.Find(Shop + "/gButtonTutorial"));
            Assert.Equal("wait", GameObject.Find(Shop + "/Tabs/img_Marker").GetComponent<Animator>().state);
        }
    }

    [Fact]
    public void TheInventoryShowsWhatIsHeld()
    {
        // Only these two items are held, so items that are not held, such as milk, get no row.
        using (Player player = Shopper(() => DB.D_Inventory = new Dictionary<string, int> { { "i_flour", 4 }, { "m_miracle", 2 } }))
        {
            player.Tap(Shop + "/btnClose");
            player.Wait(1f);
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnMenu");
            player.Wait(0.5f);
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnInventory");
            player.Wait(1f);
            string held = player.Show("PopMain/popInventory");
            Assert.Contains("List/i_flour/txt_Count: \"4\"", held);
            Assert.Contains("List/m_miracle/txt_Name: \"Miracle powder\"", held);
            Assert.DoesNotContain("List/i_milk", held);
            // The held counts also show on other labels in the popup: 2 for powder and 4 for
            // flour.
            Assert.Contains("Powder/text: \"2\"", held);
            Assert.Contains("Flour/Text: \"4\"", held);
            player.Tap("PopMain/popInventory/List/i_flour");
            player.Wait(0.5f);
            Assert.Contains("\"Flour for baking.\"", player.Show("PopMain/popItemView"));
            // A second tap on close while the view slides away counts nothing: the back filter stays behind the inventory.
            player.Tap("PopMain/popItemView/btnClose");
            player.Tap("PopMain/popItemView/btnClose");
            player.Wait(1f);
            Assert.Null(GameObject.Find("PopMain/popItemView"));
            Assert.NotNull(GameObject.Find("PopMain/popBackFilter"));
        }
    }
}
