using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's baking parts: recipes, the Cook screen, ovens, storage and baskets.</summary>
public static partial class Scenes
{
    /// <summary>Every bread the recipe list and the recipe book show, in the order of the table.</summary>
    public static readonly string[] Breads =
    {
        "Mini", "Roll", "Plain", "Toast", "Bagel", "Donuts", "Croissant", "Walnut", "Rabbit", "Sandwich", "Steamed",
        "French", "BerryRoll", "Epi", "Cream", "Beef", "CoroneChoco", "Curry", "Bear", "Chocolat", "Clock", "Apple",
        "CoroneCream", "Muffin", "Waffle", "Rye", "Melon", "Mayo", "MelonChoco", "Campagne", "Sausage", "Kuglov",
        "Cutlet", "Yosei",
    };
    /// <summary>
    /// Each name is both an object name and its sprite name in ItemAtlas, since StuffCount takes
    /// the sprite from the object's name.
    /// </summary>
    static readonly string[] Stuffs = { "i_sugar", "i_chocolate", "i_cream", "i_cheese", "i_fruit", "i_vegetable", "i_meat", "i_roux", "i_flavor", "i_coffee" };

    /// <summary>
    /// Created once with the type, and shared by every list, popup and prefab here.
    /// </summary>
    static readonly SpriteAtlas BreadAtlas = Asset<SpriteAtlas>("bakeryBreads");
    static readonly SpriteAtlas ItemAtlas = Asset<SpriteAtlas>("items");

    static void Baking(UI_Manager manager)
    {
        RecipePopups();
        CookScreen(manager);
        MakeScreen();
        StoragePopup();
        Baskets();
        VideoPath();
    }

    // ---- recipe list, quick recipe, bread check, recipe book and view ----
    static void RecipePopups()
    {
        GameObject quick = QuickRecipePrefab();
        Popup("PopMain/popRecipeList");
        Add<AllObjectShow>("PopMain/popRecipeList/List");
        // One list item per bread, named after it, in the order of Breads.
        foreach (string bread in Breads)
        {
            string path = "PopMain/popRecipeList/List/" + bread;
            Image image = Add<Image>(path + "/img_Bread");
            RecipeList item = Add<RecipeList>(path);
            Add<Button>(path);
            Set(item, "sa_Bread", BreadAtlas);
            Set(item, "img_Bread", image);
            Add<Text>(path + "/txt_Question").text = "?";
            Set(item, "txt_Question", Make(path + "/txt_Question"));
            Add<Text>(path + "/Text").text = "NEW";
            Make(path + "/PopPoint");
            // Every recipe item shares the one quick-recipe prefab built above.
            Set(Add<PopQuickController>(path), "pf_QuickPopName", quick);
        }
        GameObject book = Popup("PopMain/popRecipeBook");
        Add<TapPopOpen>(Wire("PopMain/popRecipeList/btnRecipeBook", null)).s_PopName = "popRecipeBook";
        Add<PopButtonClose>(Wire("PopMain/popRecipeList/btnClose", null));

        PopRecipeBook recipeBook = Add<PopRecipeBook>(book);
        Set(recipeBook, "scrollRect", Add<ScrollRect>("PopMain/popRecipeBook/Scroll"));
        Set(recipeBook, "canvasGroup", Add<CanvasGroup>("PopMain/popRecipeBook/Scroll"));
        Set(recipeBook, "textPage", Add<Text>("PopMain/popRecipeBook/textPage"));
        // Three page buttons, btnPage_0 to btnPage_2.
        for (int page = 0; page < 3; page++)
        {
            // A for loop shares one variable across passes, so without this copy every page button
            // would call MoveScroll(3).
            int turn = page;
            Wire("PopMain/popRecipeBook/btnPage_" + page, () => recipeBook.MoveScroll(turn));
        }
        foreach (string bread in Breads)
        {
            string path = "PopMain/popRecipeBook/Scroll/" + bread;
            ButtonRecipList entry = Add<ButtonRecipList>(path);
            // The Image goes on first, so that GetComponent on the object at this path finds it.
            Add<Image>(path + "/g_Thumbnail/img_Bread");
            Set(entry, "img_Bread", Make(path + "/g_Thumbnail/img_Bread").GetComponent<Image>());
            Set(entry, "g_Thumbnail", Make(path + "/g_Thumbnail"));
            Set(entry, "sa_Bread", BreadAtlas);
            Set(entry, "popRecipeBook", book);
            Add<Text>(path + "/g_New").text = "NEW";
            Add<Text>(path + "/g_Question").text = "?";
            Set(entry, "g_New", Make(path + "/g_New"));
            Set(entry, "g_Question", Make(path + "/g_Question"));
            Wire(Make(path), entry.Tap_Button);
        }
        Add<PopButtonClose>(Wire("PopMain/popRecipeBook/btnClose", null));

        PopRecipeView view = Add<PopRecipeView>(Popup("PopMain/popRecipeView"));
        Set(view, "sa_Bread", BreadAtlas);
        Fill(view);
        Add<AllObjectShow>("PopMain/popRecipeView/Stuff");
        foreach (string stuff in new[] { "flour", "milk", "egg", "stuff_a", "stuff_b", "stuff_c" })
        {
            // Sprite names add "i_": "flour" shows "i_flour".
            Add<Image>("PopMain/popRecipeView/Stuff/" + stuff + "/imgIcon").sprite = ItemAtlas.GetSprite("i_" + stuff);
            Add<Text>("PopMain/popRecipeView/Stuff/" + stuff + "/txtCount");
            Set(Add<RecipeStuff>("PopMain/popRecipeView/Stuff/" + stuff), "saItem", ItemAtlas);
        }
        Add<PopButtonClose>(Wire("PopMain/popRecipeView/btnClose", null));

        PopBreadCheck check = Add<PopBreadCheck>(Popup("PopSub/popBreadCheck"));
        Set(check, "btn_Cooking", Add<PopButtonClose>(Wire("PopSub/popBreadCheck/btn_Cooking", check.Tap_CookingMode)).GetComponent<Button>());
        Set(check, "sa_Bread", BreadAtlas);
        Set(check, "gPopRecipeList", Make("PopMain/popRecipeList"));
        Add<Text>("PopSub/popBreadCheck/txt_Lock").text = "?";
        Fill(check);
        Add<StuffListRead>("PopSub/popBreadCheck/Stuff");
        // The three main ingredients sit under Main, the ten of Stuffs under Sub.
        foreach (string main in new[] { "i_flour", "i_milk", "i_egg" })
            StuffCount("PopSub/popBreadCheck/Stuff/Main/" + main);
        foreach (string stuff in Stuffs) StuffCount("PopSub/popBreadCheck/Stuff/Sub/" + stuff);
        Add<PopButtonClose>(Wire("PopSub/popBreadCheck/btnClose", null));
    }

    /// <summary>An ingredient with its icon and the count that turns red when the stock is short.</summary>
    static GameObject StuffCount(string path)
    {
        GameObject stuff = Make(path);
        // The sprite comes from the last path segment, so every path given here must end in a
        // sprite name of the items atlas: ".../Sub/i_sugar" shows "i_sugar".
        Add<Image>(stuff).sprite = ItemAtlas.GetSprite(stuff.name);
        Add<Text>(path + "/Text");
        Add<TextSetColor>(path + "/Text");
        return stuff;
    }

    static GameObject QuickRecipePrefab()
    {
        const string path = "Prefabs/pf_QuickPopName";
        GameObject prefab = Make(path);
        Add<CanvasGroup>(prefab);
        PopQuickContents contents = Add<PopQuickContents>(prefab);
        QuickPopRecipe recipe = Add<QuickPopRecipe>(prefab);
        // Thirteen slots: Item1 is the QuickPopRecipe field, Item2 the object and sprite name.
        foreach (var slot in new[] { ("gFlour", "i_flour"), ("gMilk", "i_milk"), ("gEgg", "i_egg"), ("gSugar", "i_sugar"), ("gChocolate", "i_chocolate"),
            ("gCream", "i_cream"), ("gCheese", "i_cheese"), ("gFruit", "i_fruit"), ("gVegetable", "i_vegetable"), ("gMeat", "i_meat"),
            ("gRoux", "i_roux"), ("gFlavor", "i_flavor"), ("gCoffee", "i_coffee") })
        {
            // Flour, milk and egg sit directly under the prefab and start active. The rest go
            // under gSub, as in ".../gSub/i_sugar", and start inactive.
            bool main = slot.Item1 == "gFlour" || slot.Item1 == "gMilk" || slot.Item1 == "gEgg";
            GameObject stuff = StuffCount(path + "/" + (main ? "" : "gSub/") + slot.Item2);
            stuff.SetActive(main);
            Set(recipe, slot.Item1, stuff);
        }
        Set(recipe, "gSub", Make(path + "/gSub", false));
        Set(recipe, "btn_Cooking", Wire(path + "/btn_Cooking", recipe.Tap_CookingMode).GetComponent<Button>());
        Wire(path + "/btnRecipe", recipe.Tap_Recipe);
        Wire(path + "/btnClose", contents.popClose);
        return prefab;
    }

    // ---- the Cook screen ----
    static void CookScreen(UI_Manager manager)
    {
        const string path = "Canvas/SafeArea_Cook";
        UI_Cook cook = Make(path).GetComponent<UI_Cook>();
        Set(cook, "scUI_Manager", manager);
        Set(cook, "SafeArea_Com", Make("Canvas/SafeArea_Com"));
        Set(cook, "gBtnTapDough", Wire(path + "/gBtnTapDough", cook.TapDough));
        Add<Text>(path + "/gTapText").text = "Tap the dough!";

        UI_CookingMeter meter = Add<UI_CookingMeter>(path + "/gr_CookingMeter");
        Set(meter, "sOwnSlider", Add<Slider>(path + "/gr_CookingMeter/sOwnSlider"));
        // Object and field names share the rank: gTxtPerfect, gTxtGood, gTxtMiss.
        foreach (string rank in new[] { "Perfect", "Good", "Miss" })
        {
            Add<Text>(path + "/gr_CookingMeter/gTxt" + rank, false).text = rank;
            Set(meter, "gTxt" + rank, Add<CanvasGroup>(path + "/gr_CookingMeter/gTxt" + rank).gameObject);
        }
        Fill(meter);
        Set(cook, "scUI_CookingMeter", meter);

        UI_CookingResultTitle title = Add<UI_CookingResultTitle>(path + "/ResultTitle");
        Add<CanvasGroup>(title.gameObject);
        foreach (string rank in new[] { "Perfect", "Good", "Miss" })
            Add<Image>(path + "/ResultTitle/g" + rank, false).sprite = Asset<Sprite>("title_" + rank.ToLowerInvariant());
        Add<Text>(path + "/ResultTitle/gComment", false);
        Fill(title);
        Set(cook, "scUI_ResultTitle", title);

        const string result = path + "/ResultButtons";
        UI_CookingResultButton buttons = Add<UI_CookingResultButton>(result);
        Add<CanvasGroup>(buttons.gameObject);
        // Only Good and Miss get an ad button; Perfect has none.
        foreach (string rank in new[] { "Good", "Miss" })
        {
            GameObject ad = Wire(result + "/gr_" + rank + "Buttons/gBtn" + rank + "Ad", null);
            Set(Add<AdGoodDough>(ad), "scUI_Cook", cook);
            Set(buttons, "gBtn" + rank + "Ad", ad);
        }
        // Every result group gets an Oven button. Powder is on Good and Miss, and Trash is only on
        // Miss.
        foreach (string group in new[] { "gr_PerfectButtons", "gr_GoodButtons", "gr_MissButtons" })
        {
            Set(buttons, group, Make(result + "/" + group, false));
            Wire(result + "/" + group + "/btnOven", cook.Tap_Oven);
            if (group != "gr_PerfectButtons") Wire(result + "/" + group + "/btnPowder", cook.Tap_Powder);
            if (group == "gr_MissButtons") Wire(result + "/" + group + "/btnTrash", cook.Tap_Trash);
        }
        foreach (string text in new[] { "popTextSide", "popTextBottom" }) Add<CanvasGroup>(result + "/" + text);
        Fill(buttons);
        Set(cook, "scUI_ResultButton", buttons);

        Wd_TableDough dough = Add<Wd_TableDough>("Canvas/World_Cook/Table");
        Add<Animator>("Canvas/World_Cook/Table/gDough");
        foreach (string rank in new[] { "Perfect", "Good", "Miss" })
            Add<SpriteRenderer>("Canvas/World_Cook/Table/gDough" + rank, false).sprite = Asset<Sprite>("dough_" + rank.ToLowerInvariant());
        Fill(dough);
        Set(cook, "scTableDough", dough);
        Add<Animator>("Canvas/World_Cook/Owner");
        Set(cook, "scCCooking", Add<Character_Cooking>("Canvas/World_Cook/Owner"));
        Set(cook, "gFX_Shine", Make(path + "/gFX_Shine", false));
        Set(cook, "gFX_Smoke", Make(path + "/gFX_Smoke", false));
        Fill(cook);
    }

    // ---- the Make screen: ovens, the kitchen table, storage; popMakeResult and the oven-complete popup ----
    static void MakeScreen()
    {
        Add<TapCooking>("Canvas/World_Make/Kitchen");
        Add<Image>("Canvas/World_Make/Kitchen").sprite = Asset<Sprite>("make_kitchen");

        GameObject complete = Popup("PopSub/popOvenComplete");
        PopOvenComplete pop = Add<PopOvenComplete>("PopSub/popOvenComplete/Result");
        Set(pop, "sa_Bread", BreadAtlas);
        Set(pop, "gBtnInStorage", Wire("PopSub/popOvenComplete/Result/gBtnInStorage", pop.Tap_StorageMove));
        Add<Image>("PopSub/popOvenComplete/Result/gImgBread");
        Add<Text>("PopSub/popOvenComplete/Result/grTitle/gTxtTitle");
        Set(pop, "gTxtTitle", Make("PopSub/popOvenComplete/Result/grTitle/gTxtTitle"));
        Add<Text>("PopSub/popOvenComplete/Result/gTxtCount").text = "x10";
        Add<Image>("PopSub/popOvenComplete/Result/gBreadPlate");
        Fill(pop);

        Add<AllObjectShow>(Popup("PopMain/popMakeResult"));
        // Three ovens. Each world oven Oven_i has a choice slot of the same name in popMakeResult.
        for (int i = 0; i < 3; i++)
        {
            string name = "Oven_" + i;
            Oven oven = Add<Oven>("Canvas/World_Make/" + name);
            Wire(oven.gameObject, oven.Tap_GetBread);
            // Levels run 1 to 4, with sprites "oven_lv1" to "oven_lv4".
            for (int level = 1; level <= 4; level++)
            {
                Add<Animator>("Canvas/World_Make/" + name + "/Oven" + level);
                Add<SpriteRenderer>("Canvas/World_Make/" + name + "/Oven" + level).sprite = Asset<Sprite>("oven_lv" + level);
            }
            Add<OvenSmoke>("Canvas/World_Make/" + name + "/g_Smoke");
            for (int puff = 0; puff < 3; puff++) Add<Animator>("Canvas/World_Make/" + name + "/g_Smoke/smoke_" + puff);
            Add<Text>("Canvas/World_Make/" + name + "/g_Balloon_Time/txt_Timer");
            Set(oven, "txt_Timer", Make("Canvas/World_Make/" + name + "/g_Balloon_Time/txt_Timer").GetComponent<Text>());
            Add<Image>("Canvas/World_Make/" + name + "/g_Balloon_Complete").sprite = Asset<Sprite>("balloon_complete");
            Set(oven, "g_popOvenComplete", complete);
            Set(oven, "popOvenComplete", pop);
            Fill(oven);

            string slot = "PopMain/popMakeResult/" + name;
            UI_Oven choice = Add<UI_Oven>(slot);
            // Only the free state takes the dough; a busy oven shows its "off" state, which takes no touch.
            for (int level = 1; level <= 4; level++)
            {
                Add<Image>(slot + "/g_Level_" + level + "/on", false).sprite = Asset<Sprite>("oven_on");
                Wire(Make(slot + "/g_Level_" + level + "/on"), choice.Tap_InOven);
                Add<Image>(slot + "/g_Level_" + level + "/off", false).sprite = Asset<Sprite>("oven_busy");
            }
            Set(choice, "popContents", Make("PopMain/popMakeResult").GetComponent<PopContents>());
            Fill(choice);
        }

        Add<StorageTap>("Canvas/World_Make/gr_Storage");
        Set(Make("Canvas/World_Make/gr_Storage").GetComponent<StorageTap>(), "ActiveScreenName", "Make");
        Storage storage = Add<Storage>("Canvas/World_Make/gr_Storage/MiniStorage");
        storage.tag = "MiniStorage";
        // The mini storage counts levels 1 to 4 and boxes gObj1 to gObj12, while the popup racks
        // count Storage_Lv0 to 3 and bread_0 to 11.
        for (int level = 1; level <= 4; level++)
        {
            string path = "Canvas/World_Make/gr_Storage/MiniStorage/storage_" + level;
            StorageBread_Icon icon = Add<StorageBread_Icon>(path);
            for (int n = 1; n <= 12; n++)
                Add<Image>(path + "/gObj" + n).sprite = Asset<Sprite>("storage_box");
            Fill(icon);
            Set(storage, "Storage" + level, Make(path));
        }
    }

    // ---- popStorage: the racks of stored bread and the quick view ----
    static void StoragePopup()
    {
        GameObject quick = Make("Prefabs/pf_QuickPopStorage");
        Add<CanvasGroup>(quick);
        PopQuickContents contents = Add<PopQuickContents>(quick);
        QuickStorageBread stored = Add<QuickStorageBread>(quick);
        Wire("Prefabs/pf_QuickPopStorage/btnDelete", stored.Tap_Delete);
        Wire("Prefabs/pf_QuickPopStorage/btnClose", contents.popClose);

        StoragePop pop = Add<StoragePop>(Popup("PopMain/popStorage"));
        Add<MiniStorage_Reload>(pop.gameObject);
        // Four racks of twelve bread slots each, numbered from 0.
        for (int level = 0; level < 4; level++)
        {
            string rack = "PopMain/popStorage/Storage_Lv" + level;
            StoregeRack shelf = Add<StoregeRack>(Make(rack, false));
            for (int n = 0; n < 12; n++)
            {
                string path = rack + "/bread_" + n;
                StorageBread bread = Add<StorageBread>(path);
                // Every stored bread opens the one quick prefab made above.
                Set(bread, "pf_QuickPopStorage", quick);
                Set(bread, "sa_Bread", BreadAtlas);
                Add<Image>(path + "/g_imgBread");
                Add<Text>(path + "/g_txtCount");
                Set(bread, "g_Button", Wire(path + "/g_Button", bread.Tap_QuickPopShow));
                Fill(bread);
                Set(shelf, "bread_" + n, Make(path));
            }
            Set(pop, "Storage_Lv" + level, Make(rack));
        }
        Fill(pop);
        Add<PopButtonClose>(Wire("PopMain/popStorage/btnClose", null));
    }

    // ---- the hall baskets and their quick popup ----
    static void Baskets()
    {
        const string prefab = "Prefabs/pf_PopQuick";
        Add<CanvasGroup>(prefab);
        PopQuickContents contents = Add<PopQuickContents>(prefab);
        QuickBasket quick = Add<QuickBasket>(prefab);
        Set(quick, "sa_Bread", BreadAtlas);
        Set(quick, "img_Exist", Add<Image>(prefab + "/gExist/img_Exist"));
        Set(quick, "img_Empty", Add<Image>(prefab + "/gEmpty/img_Empty"));
        Add<Text>(prefab + "/gNull/Text").text = "Empty basket";
        Add<Text>(prefab + "/gBad/Text").text = "Stale bread";
        Wire(prefab + "/gNull/btnStorage", quick.Tap_Storage);
        Wire(prefab + "/gEmpty/btnAdd", quick.Tap_Add);
        Wire(prefab + "/gEmpty/btnStorage", quick.Tap_Storage);
        Wire(prefab + "/gEmpty/btnTrash", quick.Tap_destruction);
        Wire(prefab + "/gExist/btnAdd", quick.Tap_Add);
        Wire(prefab + "/gExist/btnBack", quick.Tap_PutBreadInStorage);
        Wire(prefab + "/gExist/btnTrash", quick.Tap_destruction);
        Wire(prefab + "/gBad/btnPowder", quick.Tap_Powder);
        Wire(prefab + "/gBad/btnTrash", quick.Tap_destruction);
        Wire(prefab + "/btnClose", contents.popClose);
        Fill(quick);

        Add<Even_Playing>("Event");
        Event_Bucket bucket = Make("Event").GetComponent<Event_Bucket>();
        // Eight baskets, Basket_0 to Basket_7, each set on Event_Bucket as basket_i.
        for (int i = 0; i < 8; i++)
        {
            string path = "Canvas/World_Hall/hall_Basket/Basket_" + i;
            BasketSystem basket = Add<BasketSystem>(path);
            Add<Text>(path + "/txt_Count");
            foreach (string size in new[] { "Size_S", "Size_M", "Size_L" })
                Add<SpriteRenderer>(path + "/" + size, false).sprite = Asset<Sprite>("basket_" + size.Substring(5).ToLowerInvariant());
            Add<Image>(path + "/g_Bad", false).sprite = Asset<Sprite>("icon_stale");
            Fill(basket);
            Set(Add<TapBasket>(path), "pf_PopQuick", Make(prefab));
            Make(path + "/PopPoint");
            BasketShow show = Add<BasketShow>(path + "/Breads");
            Add<SpriteRenderer>(show.gameObject);
            // Five bread spots per basket, bread_0 to bread_4.
            for (int n = 0; n < 5; n++) Add<SpriteRenderer>(path + "/Breads/bread_" + n, false);
            Set(show, "sa_Bread", BreadAtlas);
            Set(bucket, "basket_" + i, Make(path));
        }
    }

    // ---- the rewarded video path: loading, then the stamp card ----
    static void VideoPath()
    {
        Popup("PopSub/popAdLoading");
        Add<Text>("PopSub/popAdLoading/Text").text = "Loading...";
        PopAdStamp stamp = Add<PopAdStamp>(Popup("PopSub/popAdStamp"));
        // Three stamp points, g_Point1 to g_Point3, each with its own stamp image.
        for (int n = 1; n <= 3; n++)
        {
            string point = "PopSub/popAdStamp/g_Card/g_Point" + n;
            Add<Image>(point + "/goStamp").sprite = Asset<Sprite>("stamp");
            Fill(Set(Add<StampIcon>(point), "goStamp", Make(point + "/goStamp")));
            Set(stamp, "g_Point" + n, Make(point));
        }
        Set(Add<IconStampCard>("PopSub/popAdStamp/gIconCard"), "txt_Count", Add<Text>("PopSub/popAdStamp/gIconCard/txt_Count"));
        Set(stamp, "gIconCard", Make("PopSub/popAdStamp/gIconCard"));
        Set(stamp, "btn_Close", Make("PopSub/popAdStamp/btn_Close"));
        Add<PopButtonClose>(Wire("PopSub/popAdStamp/btn_Close", null));
        Fill(stamp);
    }
}
