/*
 * Builds the Main scene's shop popup and its neighbours by attaching components to scene objects
 * addressed by path, passing Set each member's name as a string, and wiring buttons to component
 * methods. Shops is the single entry: it sets up the side-menu openers, the shared item popup, the
 * shop tabs and one clerk text per scroll section, then hands the clerks to Market, HeartShop and
 * TicketShop before building the purchasing and inventory popups. Every item row points at the
 * same popItemView object and, where it shows icons, at IconAtlas. Several steps read back a
 * component an earlier step attached, so the call order inside each method matters.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's shops (coins, tickets, hearts and the lottery corner), the real-money packs and the inventory.</summary>
public static partial class Scenes
{
    /// <summary>
    /// Root path of the shop popup; Market, HeartShop and TicketShop build on it, and so do
    /// Questions, TouchFeedback and PopupSounds in the system file, so renaming it moves all of
    /// them.
    /// </summary>
    const string Shop = "PopMain/popShop";
    /// <summary>
    /// One atlas handed to the market, heart, recipe, purchasing and inventory rows and to the
    /// purchasing result popup; it is loaded once, when the static class initializes.
    /// </summary>
    static readonly SpriteAtlas IconAtlas = Asset<SpriteAtlas>("shop_icons");
    /// <summary>
    /// The thirteen ingredient rows of the market; each name must match a child under the market's
    /// Content, and the inventory list repeats these names in the same order.
    /// </summary>
    static readonly string[] MarketItems = { "i_flour", "i_milk", "i_egg", "i_sugar", "i_chocolate", "i_cream", "i_cheese", "i_fruit", "i_vegetable", "i_meat", "i_roux", "i_flavor", "i_coffee" };
    /// <summary>
    /// The two items sold for hearts; each name is a child under the heart shop's Items object.
    /// </summary>
    static readonly string[] HeartItems = { "m_miracle", "m_notes" };

    /// <summary>
    /// ItemView runs before any list so the popItemView each row receives already carries its
    /// PopItemView. The clerk loop runs before Market, HeartShop and TicketShop because they read
    /// its FlowText back with GetComponent, which would give null if the order were swapped.
    /// </summary>
    static void Shops()
    {
        const string menu = "Canvas/SafeArea_Com/ui_SubButtons";
        Add<TapPopOpen>(Wire(menu + "/btnShop", null)).s_PopName = "popShop";
        Add<TapPopOpen>(Wire(menu + "/btnInventory", null)).s_PopName = "popInventory";
        Add<TapPopOpen>(Wire(menu + "/btnPurchasing", null)).s_PopName = "popPurchasing";

        ItemView();
        Popup(Shop);
        Add<PopButtonClose>(Wire(Shop + "/btnClose", null));
        PopShopTab tabs = Add<PopShopTab>(Shop);
        Set(tabs, "scrollRect", Add<ScrollRect>(Shop + "/Scroll"));
        // The marker gets its Animator before the tabs receive the object.
        Add<Animator>(Shop + "/Tabs/img_Marker");
        Set(tabs, "img_Marker", Make(Shop + "/Tabs/img_Marker"));
        string[] tabNames = { "btn_Market", "btn_Ticket", "btn_Heart", "btn_Fukubiki" };
        for (int n = 0; n < tabNames.Length; n++)
        {
            // Copy of the index for the lambda: a for loop shares one variable across iterations,
            // so without it every tab would call MoveScroll(4) after the loop ends; with it
            // btn_Market, btn_Ticket, btn_Heart and btn_Fukubiki call MoveScroll with 0, 1, 2 and
            // 3.
            int tab = n;
            Set(tabs, tabNames[n], Wire(Shop + "/Tabs/" + tabNames[n], () => tabs.MoveScroll(tab)));
        }
        Tutorial_Shop tutorial = Add<Tutorial_Shop>(Shop);
        Set(tutorial, "gButtonTutorial", Wire(Shop + "/gButtonTutorial", tutorial.Tap_Next, false));
        // Item1 is the member name the clerk goes to, Item2 the scroll section; for ("scCoinText",
        // "Market") the FlowText sits on PopMain/popShop/Scroll/Market/Clerk, and the tabs and the
        // tutorial both receive that same instance as scCoinText.
        foreach (var clerk in new[] { ("scCoinText", "Market"), ("scTicketText", "Ticket"), ("scHeartText", "Heart"), ("scStampText", "Fukubiki") })
        {
            FlowText flow = Add<FlowText>(Shop + "/Scroll/" + clerk.Item2 + "/Clerk");
            Set(flow, "txtWord", Add<Text>(Shop + "/Scroll/" + clerk.Item2 + "/Clerk/txtWord"));
            Set(flow, "gArrow", Add<Image>(Shop + "/Scroll/" + clerk.Item2 + "/Clerk/gArrow", false).gameObject);
            Set(tabs, clerk.Item1, flow);
            Set(tutorial, clerk.Item1, flow);
        }
        // Only three clerks are passed on; the Fukubiki clerk is used by the tabs and the tutorial
        // alone.
        Market(Make(Shop + "/Scroll/Market/Clerk").GetComponent<FlowText>());
        HeartShop(Make(Shop + "/Scroll/Heart/Clerk").GetComponent<FlowText>());
        TicketShop(Make(Shop + "/Scroll/Ticket/Clerk").GetComponent<FlowText>());
        Purchasing();
        Inventory();
    }

    /// <summary>The one popup that tells about an item, shared by every list.</summary>
    static void ItemView()
    {
        const string view = "PopMain/popItemView";
        Fill(Add<PopItemView>(Popup(view)));
        Add<PopButtonClose>(Wire(view + "/btnClose", null));
    }

    /// <summary>
    /// One UI_ItemList row per MarketItems entry, all sharing a single UI_ShopCoinTotal that holds
    /// the total text, the buy button, the clerk and the Content object. The plus and minus buttons
    /// call CountSet with 1 and -1, and tapping the icon opens the shared item popup through
    /// Push_PopOpen.
    /// </summary>
    static void Market(FlowText clerk)
    {
        const string market = Shop + "/Scroll/Market";
        UI_ShopCoinTotal total = Add<UI_ShopCoinTotal>(market + "/Total");
        Set(total, "g_txt_TotalCoin", Add<Text>(market + "/Total/g_txt_TotalCoin").gameObject);
        // The total keeps the Button component taken from Wire's result, not the GameObject that
        // other members receive.
        Set(total, "btn_Buy", Wire(market + "/Total/btn_Buy", total.Push_Buy).GetComponent<Button>());
        Set(total, "scFlowText", clerk);
        Set(total, "g_Content", Make(market + "/Content"));
        foreach (string item in MarketItems)
        {
            string row = market + "/Content/" + item;
            // line is declared inside the loop body, so each plus, minus and icon lambda captures
            // its own row.
            UI_ItemList line = Add<UI_ItemList>(row);
            Set(line, "sa_Icon", IconAtlas);
            Set(line, "ui_ShopCoinTotal", total);
            Set(line, "g_PopItem", Make("PopMain/popItemView"));
            Fill(line);
            Wire(row + "/btnPlus", () => line.CountSet(1));
            Wire(row + "/btnMinus", () => line.CountSet(-1));
            Wire(row + "/img_Icon", line.Push_PopOpen);
        }
    }

    /// <summary>
    /// Builds the HeartItems rows with a buy button and an icon tap, then six recipe rows and the
    /// event list. Each row gets the atlas, the shared item popup and the heart clerk; the recipe
    /// rows are filled only after all their texts and buttons are set.
    /// </summary>
    static void HeartShop(FlowText clerk)
    {
        const string heart = Shop + "/Scroll/Heart";
        foreach (string item in HeartItems)
        {
            string row = heart + "/Items/" + item;
            UI_HeartList line = Add<UI_HeartList>(row);
            Set(line, "sa_Icon", IconAtlas);
            Set(line, "g_PopItem", Make("PopMain/popItemView"));
            Set(line, "csFlowText", clerk);
            Fill(line);
            Wire(row + "/btnBuy", line.SetBuy);
            Wire(row + "/img_Icon", line.Push_PopOpen);
        }
        // Item1 is the row path under the heart section and Item2 its RecipeName:
        // ("Recipes/Croissant", "Croissant") gives the row
        // PopMain/popShop/Scroll/Heart/Recipes/Croissant. The last three rows sit under EventList,
        // which gets its own component after the loop.
        foreach (var recipe in new[] { ("Recipes/Croissant", "Croissant"), ("Recipes/Melon", "Melon"), ("Recipes/Curry", "Curry"),
            ("EventList/Recipe0", "Yosei"), ("EventList/Recipe1", "Kuglov"), ("EventList/Recipe2", "Clock") })
        {
            string row = heart + "/" + recipe.Item1;
            ListItemRecipe line = Add<ListItemRecipe>(row);
            Set(line, "RecipeName", recipe.Item2);
            Set(line, "saIconRecipe", IconAtlas);
            Set(line, "PopItem", Make("PopMain/popItemView"));
            Set(line, "csFlowText", clerk);
            // Six text children, each passed on as its GameObject under the member of the same
            // name.
            foreach (string text in new[] { "CostText", "SaleCostText", "LabelText", "SaleText", "InventoryText", "BuyText" })
                Set(line, text, Add<Text>(row + "/" + text).gameObject);
            // Reads back the Text the loop above attached; the label starts as Owned.
            Make(row + "/BuyText").GetComponent<Text>().text = "Owned";
            Set(line, "BuyButton", Wire(row + "/BuyButton", line.ClickBuyRecipe));
            Set(line, "imgIcon", Wire(row + "/imgIcon", line.ClickItemViewPopup));
            Fill(line);
        }
        Fill(Add<HeartHsopEventList>(heart + "/EventList"));
    }

    /// <summary>
    /// Configures the ticket row prefab once and gives it to Ticket_List_Create as Ticket_List. The
    /// nine category tabs call Tap_Select with their category, and the buy popup gets the same
    /// Ticket_List_Create and the clerk.
    /// </summary>
    static void TicketShop(FlowText clerk)
    {
        const string ticket = Shop + "/Scroll/Ticket";
        const string row = "Prefabs/pf_TicketListItem";
        Ticket_List_Item item = Add<Ticket_List_Item>(row);
        Add<Button>(row);
        Add<Image>(row + "/img_object");
        Set(item, "txt_cost", Add<Text>(row + "/txt_cost"));
        Set(item, "txt_count", Add<Text>(row + "/txt_count"));
        Add<Image>(row + "/g_soldout", false).sprite = Asset<Sprite>("sold_out");
        Add<Text>(row + "/txt_New", false).text = "NEW";
        Fill(item);

        const string list = ticket + "/List";
        Ticket_List_Create create = Add<Ticket_List_Create>(list);
        // The template is handed over only after its texts, marks and Fill are done above.
        Set(create, "Ticket_List", Make(row));
        Set(create, "gr_ComingSoon", Add<Text>(ticket + "/gr_ComingSoon").gameObject);
        // Reads back the Text attached just above; the label reads Coming soon.
        Make(ticket + "/gr_ComingSoon").GetComponent<Text>().text = "Coming soon";
        Add<Ticket_List_Entry>(list);
        Set(Add<Ticket_Timer>(list), "gTxtTimerCount", Add<Text>(ticket + "/gTxtTimerCount").gameObject);
        // foreach gives each iteration its own category variable, so each tab's lambda selects its
        // own category.
        foreach (string category in new[] { "basket", "decoration", "ceiling_light", "table", "chair", "plant", "mat", "wall", "floor" })
        {
            // A tab marks itself new at the shop ranks that bring its category new items.
            UI_TapButton tab = Add<UI_TapButton>(Wire(ticket + "/Categories/" + category, () => create.Tap_Select(category)));
            Set(tab, "tab_bg_on", Asset<Sprite>("tab_on"));
            Set(tab, "tab_bg_off", Asset<Sprite>("tab_off"));
            Add<Text>(ticket + "/Categories/" + category + "/icon_New", false).text = "NEW";
            Set(tab, "icon_New", Make(ticket + "/Categories/" + category + "/icon_New"));
            // Worked case: for mat, bNew0, bNew1 and bNew4 are all true; for the other eight
            // categories only bNew0 and bNew1 are.
            Set(tab, "bNew0", true);
            Set(tab, "bNew1", true);
            Set(tab, "bNew4", category == "mat");
        }
        Ticket_Refresh_Ad video = Add<Ticket_Refresh_Ad>(Wire(ticket + "/btnAd", null));
        // The ad refresh receives the same List object that Ticket_List_Create lives on.
        Set(video, "ListContent", Make(list));
        Set(video, "gTxtCount", Add<Text>(ticket + "/btnAd/gTxtCount").gameObject);
        Fill(video);

        const string buy = "PopSub/popShopBuyTicket";
        PopShopBuyTicket pop = Add<PopShopBuyTicket>(Popup(buy));
        Set(pop, "c_Ticket_ListCreate", create);
        Set(pop, "scFlowText", clerk);
        Set(pop, "g_Thumbnail", Add<Image>(buy + "/g_Thumbnail").gameObject);
        Fill(pop);
        Wire(buy + "/btnBuy", pop.Tap_Buy);
        Add<PopButtonClose>(Wire(buy + "/btnClose", null));
    }

    /// <summary>The real-money packs, through the store stand-in, and what a paid pack gives.</summary>
    static void Purchasing()
    {
        const string pop = "PopMain/popPurchasing";
        Purchasing_Tab tabs = Add<Purchasing_Tab>(Popup(pop));
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
        // Both tabs share one row layout: each list holds a ListItem with ListItem_Charge whose
        // buy button calls GetContents, and only the list controller differs,
        // ListController_Charge or ListController_Support.
        foreach (string tab in new[] { "Charge", "Support" })
        {
            string list = pop + "/gTab" + tab;
            if (tab == "Charge") Add<ListController_Charge>(list); else Add<ListController_Support>(list);
            string row = list + "/ListItem";
            ListItem_Charge item = Add<ListItem_Charge>(row);
            Set(item, "saIcon", IconAtlas);
            Set(item, "imgIcon", Add<Image>(row + "/imgIcon").gameObject);
            Set(item, "Filter", Add<Image>(row + "/Filter", false).gameObject);
            Add<Text>(row + "/txt_Count");
            Add<Text>(row + "/btn_Buy/txtPrice");
            Add<Text>(row + "/panel_discount/txtService");
            Wire(row + "/btn_Buy", item.GetContents);
            // List_Generate receives the ListItem as its source after the row's images, texts and
            // button are set up.
            Set(Add<List_Generate>(list), "gObjectSource", Make(row));
            Set(tabs, "gTab" + tab, Make(list));
            // The tab button starts with the off sprite. Its TabSwitch gets both sprites, and the
            // lambda captures this iteration's tab, so the buttons call TabSwitcher("Charge") and
            // TabSwitcher("Support").
            Add<Image>(pop + "/Tabs/btn" + tab).sprite = Asset<Sprite>("tab_off");
            TabSwitch look = Add<TabSwitch>(Wire(pop + "/Tabs/btn" + tab, () => tabs.TabSwitcher(tab)));
            Set(look, "tab_bg_on", Asset<Sprite>("tab_on"));
            Set(look, "tab_bg_off", Asset<Sprite>("tab_off"));
        }
        // Filled after the loop, once both gTabCharge and gTabSupport are set.
        Fill(tabs);

        const string result = "PopSub/popPurchasingResult";
        popPurchasingResult got = Add<popPurchasingResult>(Popup(result));
        Set(got, "saRewardImage", IconAtlas);
        Set(got, "btn_StampCard", Make("Canvas/SafeArea_Com/ui_StatusBar/Stamp/gIconCard").GetComponent<IconStampCard>());
        Set(got, "scStamp", Make("Canvas/SafeArea_Com/ui_StatusBar/Stamp"));
        Fill(got);
        Add<PopButtonClose>(Wire(result + "/btnClose", null));
    }

    /// <summary>
    /// Builds the inventory popup: one InventoryList per item, each made a Button and given the
    /// shared item popup, plus two counters. The names are the thirteen MarketItems followed by the
    /// two HeartItems, in the same order.
    /// </summary>
    static void Inventory()
    {
        const string pop = "PopMain/popInventory";
        InventoryPop inventory = Add<InventoryPop>(Popup(pop));
        Set(inventory, "gr_InventoryList", Make(pop + "/List"));
        foreach (string item in new[] { "i_flour", "i_milk", "i_egg", "i_sugar", "i_chocolate", "i_cream", "i_cheese", "i_fruit", "i_vegetable", "i_meat", "i_roux", "i_flavor", "i_coffee", "m_miracle", "m_notes" })
        {
            InventoryList line = Add<InventoryList>(pop + "/List/" + item);
            Add<Button>(line.gameObject);
            Set(line, "sa_Icon", IconAtlas);
            Set(line, "g_PopItem", Make("PopMain/popItemView"));
            Fill(line);
        }
        // Powder counts m_miracle through InventoryCount's ItemName and Flour counts i_flour
        // through ItemCount's FoodName; the text child is named text under Powder but Text under
        // Flour.
        Set(Add<InventoryCount>(pop + "/Powder"), "ItemName", "m_miracle");
        Add<Text>(pop + "/Powder/text");
        Set(Add<ItemCount>(pop + "/Flour"), "FoodName", "i_flour");
        Add<Text>(pop + "/Flour/Text");
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
    }
}
