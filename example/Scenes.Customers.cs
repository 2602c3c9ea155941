using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's customers: the street, the shop floor, the eat-in corner, the drink stations and the megaphone.</summary>
public static partial class Scenes
{
    const string Hall = "Canvas/World_Hall";
    const string Customers = Hall + "/Area_Character";

    static void CustomerParts(UI_Manager manager, UI_Hall hall)
    {
        MovePoints();
        Add<CC_Create>(Customers);
        // All three Sets go to the one CC_Create added above.
        Set(Make(Customers).GetComponent<CC_Create>(), "pf_Customer_L", CustomerPrefab());
        Set(Make(Customers).GetComponent<CC_Create>(), "g_Road_L", Make(Customers + "/MovePoint_Out/Road_L"));
        Set(Make(Customers).GetComponent<CC_Create>(), "g_Road_R", Make(Customers + "/MovePoint_Out/Road_R"));

        // The owner at the register, and the one calling in customers outside.
        GameObject owner = Make(Customers + "/Master");
        // Both owners, here and outside, carry the "Master" tag.
        owner.tag = "Master";
        Add<Animator>(owner);
        Add<SpriteRenderer>(owner).sprite = Asset<Sprite>("owner");
        // Only the owner at the register gets the coin text.
        OwnerFashion(owner, true);

        GameObject outside = Make(Customers + "/OutSide_Master", false);
        outside.tag = "Master";
        Add<Animator>(outside);
        Add<CharacterAnimation>(outside);
        Add<SpriteRenderer>(outside).sprite = Asset<Sprite>("owner_megaphone");
        OwnerFashion(outside, false);
        Set(hall, "gOutSide_Master", outside);

        // Views of the hall: outside, the shop floor and eat-in.
        TapGroundMove ground = Add<TapGroundMove>(Hall);
        Set(ground, "groundMoveSystem", Make(Hall).GetComponent<GroundMoveSystem>());
        Set(ground, "scUI_Manager", manager);
        Set(ground, "scUI_Hall", hall);
        // Outside points lie near y = -110 and eat-in points near x = 60 to 105. These vectors
        // point the opposite way from those areas.
        Set(ground, "v2_Out", new Vector2(0, 120));
        Set(ground, "v2_Eat", new Vector2(-120, 0));
        Wire(Make("Canvas/SafeArea_Hall/btnOutSide"), ground.Tap_OutMove);
        Wire(Make("Canvas/SafeArea_Hall/btnEatIn"), ground.Tap_EatMove);

        EatIn();
        Megaphone(hall);
    }

    static void OwnerFashion(GameObject owner, bool coin)
    {
        OwnerFashion fashion = Add<OwnerFashion>(owner);
        // The child path is chosen by the owner's name, so any name but "Master" is taken as the
        // outside owner.
        Set(fashion, "gHat", Add<SpriteRenderer>(Make(owner.name == "Master" ? Customers + "/Master/gHat" : Customers + "/OutSide_Master/gHat")).gameObject);
        Set(fashion, "gGlass", Add<SpriteRenderer>(Make(owner.name == "Master" ? Customers + "/Master/gGlass" : Customers + "/OutSide_Master/gGlass")).gameObject);
        if (coin) Set(fashion, "gCoin", Add<Text>(Customers + "/Master/gCoin", false).gameObject);
    }

    /// <summary>The points customers walk between, in the frame of the customers' parent.</summary>
    static void MovePoints()
    {
        // The road ends are mirrored at x = ±150 and are 20 by 20, larger than the 4 by 4 points
        // inside.
        Point("MovePoint_Out", "Road_L", -150, -110, 20, 20);
        Point("MovePoint_Out", "Road_R", 150, -110, 20, 20);
        // Baskets 1 and 4 have a left and a right point; the other baskets have one each.
        foreach (var p in new[] {
            ("Road_In", 0, -90), ("Door", 0, -60), ("Tray", 0, -40), ("Les", 0, 45),
            ("Down_L", -30, -20), ("Down_C", 0, -20), ("Down_R", 30, -20), ("Up_L", -30, 20), ("Up_C", 0, 20), ("Up_R", 30, 20),
            ("Basket_0", -50, 0), ("Basket_1L", -45, 10), ("Basket_1R", 45, 10), ("Basket_2", 50, 0), ("Basket_3", -50, -10),
            ("Basket_4L", -45, -15), ("Basket_4R", 45, -15), ("Basket_5", 50, -10), ("Basket_6", -50, 30), ("Basket_7", 50, 30) })
            Point("MovePoint_Hall", p.Item1, p.Item2, p.Item3, 4, 4);
        // This group has its own "Tray", apart from the hall's, so a point is known only by group
        // and name together.
        foreach (var p in new[] {
            ("Water", 70, 40), ("Coffee", 80, 40), ("Road_1", 70, 20), ("Road_2", 70, 0), ("Tray", 60, -40), ("Exit", 0, -90),
            ("Chair_0", 90, 0), ("Chair_1", 90, -20), ("Chair_2", 90, -40) })
            Point("MovePoint_Eat", p.Item1, p.Item2, p.Item3, 4, 4);
        // Table t sits at y = -20t, with its C seat at x 100 and its L and R seats at 95 and 105,
        // five units higher. Table 2 gives (100,-40), (95,-35) and (105,-35).
        for (int table = 0; table < 3; table++)
        {
            Point("MovePoint_Eat", "Chair_" + table + "_C", 100, -20 * table, 2, 2);
            Point("MovePoint_Eat", "Chair_" + table + "_L", 95, -20 * table + 5, 2, 2);
            Point("MovePoint_Eat", "Chair_" + table + "_R", 105, -20 * table + 5, 2, 2);
        }
    }
    static void Point(string group, string name, float x, float y, float w, float h)
    {
        // The group object's tag is the group name, e.g. "MovePoint_Eat".
        Make(Customers + "/" + group).tag = group;
        GameObject point = Make(Customers + "/" + group + "/" + name);
        point.transform.localPosition = new Vector3(x, y, 0);
        ((RectTransform)point.transform).sizeDelta = new Vector2(w, h);
    }

    static GameObject CustomerPrefab()
    {
        const string root = "Prefabs/pf_Customer_L";
        GameObject customer = Make(root);
        customer.tag = "Customer";
        Add<BoxCollider2D>(customer);
        GameObject character = Make(root + "/Character");
        GameObject balloon = Make(root + "/Balloon");
        GameObject sit = Make(root + "/Character_Sit", false);

        CC_Manager manager = Add<CC_Manager>(customer);
        // All four scripts get the same Character and Balloon objects.
        foreach (Component script in new Component[] { manager, Add<CC_Move>(customer), Add<CC_Move_List>(customer), Add<CC_Move_List_Eat>(customer) })
        {
            Set(script, "g_Character", character);
            Set(script, "g_Balloon", balloon);
        }
        Set(customer.GetComponent<CC_Move_List_Eat>(), "g_Character_Sit", sit);
        // The prefab points at the eat-in drink stations by path. EatIn, which runs later in
        // CustomerParts, gives those objects their scripts.
        Set(customer.GetComponent<CC_Move_List_Eat>(), "gCoffee", Make(Hall + "/EatIn/e_Coffee"));
        Set(customer.GetComponent<CC_Move_List_Eat>(), "gWater", Make(Hall + "/EatIn/e_Water"));
        Set(Add<CC_TapAction>(customer), "g_Balloon", balloon);

        // Walking figure with its hat and glasses.
        Add<Animator>(character);
        Add<SpriteRenderer>(character).sprite = Asset<Sprite>("customer");
        CC_Fashion fashion = Add<CC_Fashion>(character);
        foreach (string item in new[] { "hat", "glass" })
        {
            Add<SpriteRenderer>(root + "/Character/" + item, false);
            Set(Add<CC_Fashion_Item>(root + "/Character/" + item), "sc_CC_Manager", manager);
            Set(fashion, item == "hat" ? "g_Hat" : "g_Glass", Make(root + "/Character/" + item));
        }
        CC_Motion motion = Add<CC_Motion>(character);
        Set(motion, "sc_CC_Manager", manager);
        Set(motion, "sc_CC_Fashion", fashion);
        Add<SpriteRenderer>(root + "/Character/gr_Have", false).sprite = Asset<Sprite>("flyer");
        Set(motion, "gr_Have", Make(root + "/Character/gr_Have"));

        // What the customer carries, seen from the back, the front and the side.
        CC_Have have = Add<CC_Have>(customer);
        Set(motion, "sc_CC_Have", have);
        foreach (string side in new[] { "Back", "Front", "Side" })
        {
            string path = root + "/Have_" + side;
            Make(path, false);
            Set(Add<CC_Have_Item>(path), "sc_CC_Manager", manager);
            Set(Add<CC_Have_Item_Tray>(path + "/Tray"), "sc_CC_Manager", manager);
            for (int n = 1; n <= 3; n++)
            {
                Add<SpriteRenderer>(path + "/Tray/bread_" + n, false);
                CC_Have_Item_Tray_Bread bread = Add<CC_Have_Item_Tray_Bread>(path + "/Tray/bread_" + n);
                Set(bread, "sc_CC_Manager", manager);
                Set(bread, "sa_Bread", BreadAtlas);
            }
            Add<SpriteRenderer>(path + "/eTray", false).sprite = Asset<Sprite>("eat_tray");
            Add<SpriteRenderer>(path + "/Pack", false).sprite = Asset<Sprite>("bread_bag");
            Set(Add<CC_Have_Item_Tray_Drink>(path + "/Drink", false), "sc_CC_Manager", manager);
            // The same six drinks as the seated figure's, in another order. Sprites are "drink_"
            // plus the lower-case name, e.g. "drink_coffee_off".
            foreach (string drink in new[] { "Coffee_off", "Water_off", "Coffee", "Berry", "Lemon", "Orange" })
                Add<SpriteRenderer>(path + "/Drink/" + drink, false).sprite = Asset<Sprite>("drink_" + drink.ToLowerInvariant());
            Set(have, "g_" + side, Make(path));
        }

        // Sitting at a table to eat.
        Add<Animator>(sit);
        CC_Sit seat = Add<CC_Sit>(sit);
        CC_Sit_Motion sitting = Add<CC_Sit_Motion>(sit);
        Set(seat, "sc_CC_Manager", manager);
        Set(sitting, "sc_CC_Manager", manager);
        Set(seat, "sa_Bread", BreadAtlas);
        // The seated figure shares the walking figure's hat and glass items, so they are fetched
        // only after being made above.
        Set(seat, "sc_FashionHat", Make(root + "/Character/hat").GetComponent<CC_Fashion_Item>());
        Set(seat, "sc_FashionGlass", Make(root + "/Character/glass").GetComponent<CC_Fashion_Item>());
        foreach (string item in new[] { "g_Hat", "g_Glass", "g_eTray" }) Set(seat, item, Add<SpriteRenderer>(root + "/Character_Sit/" + item).gameObject);
        for (int n = 1; n <= 3; n++)
        {
            GameObject bread = Add<SpriteRenderer>(root + "/Character_Sit/g_Bread_" + n, false).gameObject;
            Set(seat, "g_Bread_" + n, bread);
            // One bread object goes to both scripts, under the field names g_Bread_n and gBread_n.
            Set(sitting, "gBread_" + n, bread);
        }
        foreach (string drink in new[] { "Coffee", "Berry", "Lemon", "Orange", "Coffee_off", "Water_off" })
            Add<SpriteRenderer>(root + "/Character_Sit/g_Drink/" + drink, false).sprite = Asset<Sprite>("drink_" + drink.ToLowerInvariant());
        Set(seat, "g_Drink", Make(root + "/Character_Sit/g_Drink"));

        // The balloon over the head.
        CC_Popup popup = Add<CC_Popup>(balloon);
        Add<Text>(root + "/Balloon/grBalloon/txtBalloon");
        Set(popup, "txtBalloon", Make(root + "/Balloon/grBalloon/txtBalloon"));
        Make(root + "/Balloon/grBalloon", false);
        Add<Image>(root + "/Balloon/grNote", false).sprite = Asset<Sprite>("balloon_note");
        foreach (string gift in new[] { "Coin", "Heart", "Ticket" })
        {
            // Reads "+1 Coin", "+1 Heart" or "+1 Ticket".
            Add<Text>(root + "/Balloon/grAdd/gText" + gift, false).text = "+1 " + gift;
            Set(popup, "gText" + gift, Make(root + "/Balloon/grAdd/gText" + gift));
        }
        Make(root + "/Balloon/grAdd", false);
        Fill(popup);
        return customer;
    }

    /// <summary>The eat-in corner: drink stations, the tables that open with the eat-in rank, and its board.</summary>
    static void EatIn()
    {
        const string eat = Hall + "/EatIn";
        GameObject quick = Make("Prefabs/pf_DrinkQuick");
        Add<CanvasGroup>(quick);
        Add<PopQuickContents>(quick);
        DrinkServer_QuickPop pop = Add<DrinkServer_QuickPop>(quick);
        Set(pop, "tst_ItemCount", Add<Text>("Prefabs/pf_DrinkQuick/tst_ItemCount"));
        // Both buttons call the same handler.
        Set(pop, "g_btnCoffee", Wire("Prefabs/pf_DrinkQuick/g_btnCoffee", pop.Tap_UseDrinkServer));
        Set(pop, "g_btnWater", Wire("Prefabs/pf_DrinkQuick/g_btnWater", pop.Tap_UseDrinkServer));

        foreach (var station in new[] { ("e_Coffee", "i_coffee"), ("e_Water", "i_fruit") })
        {
            string path = eat + "/" + station.Item1;
            DrinkServer_Tap tap = Add<DrinkServer_Tap>(path);
            Add<Image>(path).sprite = Asset<Sprite>("drink_server");
            Wire(Make(path), tap.Click);
            Make(path + "/PopPoint");
            Set(tap, "sDrinkName", station.Item2);
            Set(tap, "pf_PopQuick", quick);
            Set(tap, "slider_Count", Add<Slider>(path + "/Meter/gSlider"));
            Set(Add<DrinkServer_Reload>(path + "/Meter"), "gSlider", Make(path + "/Meter/gSlider"));
        }

        Add<EatIn_EnterBoard>(eat + "/NoEnter");
        Add<Image>(eat + "/NoEnter").sprite = Asset<Sprite>("board_no_enter");
        // The board's words differ by language: a child for each language code.
        Add<LocalizeObject>(eat + "/NoEnter");
        // Sprites are "board_no_enter_" plus the code, e.g. "board_no_enter_zh_cn".
        foreach (string code in new[] { "en", "jp", "zh_cn", "zh_tw", "ko" })
            Add<Image>(eat + "/NoEnter/" + code, false).sprite = Asset<Sprite>("board_no_enter_" + code);
        // Saved open: PopManager closes it at launch, which wakes its rows and shows the seats.
        GameObject todo = Popup("PopMain/popTodoList");
        todo.SetActive(true);
        Todo_Close_Reload reload = Add<Todo_Close_Reload>(todo);
        Set(reload, "NoEnter", Make(eat + "/NoEnter"));
        // Each seat is a furniture spot (Remodel) whose picture the eat-in rank shows.
        for (int table = 0; table < 3; table++)
        {
            foreach (string chair in new[] { "C", "L", "R" })
            {
                // Field names match the object names, e.g. Chair_1_L, and each field takes that
                // seat's picture.
                string name = "Chair_" + table + "_" + chair;
                Add<SpriteRenderer>(eat + "/" + name + "/img_Interior", false).sprite = Asset<Sprite>("chair");
                Set(reload, name, Make(eat + "/" + name + "/img_Interior"));
            }
            Add<SpriteRenderer>(eat + "/Table_" + table + "/img_Interior", false).sprite = Asset<Sprite>("table");
            Set(reload, "Table_" + table, Make(eat + "/Table_" + table + "/img_Interior"));
        }
        Add<PopButtonClose>(Wire("PopMain/popTodoList/btnClose", null));
    }

    static void Megaphone(UI_Hall hall)
    {
        const string path = "Canvas/SafeArea_Hall/btnAdMegaphone";
        Add<CanvasGroup>(path);
        Add<Image>(path).sprite = Asset<Sprite>("megaphone");
        AdMegaphoneButton button = Add<AdMegaphoneButton>(path);
        Set(button, "gTxtCount", Add<Text>(path + "/gTxtCount").gameObject);
        Set(button, "gBtnAd", Wire(path + "/gBtnAd", button.TapAdMessage));

        BalloonTime balloon = Add<BalloonTime>("Canvas/SafeArea_Hall/gBalloon", false);
        Set(balloon, "txtTimer", Add<Text>("Canvas/SafeArea_Hall/gBalloon/txtTimer").gameObject);
        // The same OutSide_Master object built at the start of CustomerParts.
        Set(balloon, "gMaster", Make(Customers + "/OutSide_Master"));
        Set(button, "gBalloon", balloon.gameObject);
        Set(hall, "btnAdMegaphone", Make(path));
    }
}
