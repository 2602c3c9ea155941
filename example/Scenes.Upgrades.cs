/*
 * Builds the Main scene's upgrade screens. The Make footer's three buttons open popMakeUpGrade,
 * popOvenBg and popStorageBg, and the hall button opens popHallUpGrade, whose baskets lead to the
 * popUpGradeBasket confirmation. One AllObjectShow on Canvas/World_Make is shared by the upgrade
 * board and every oven row. The oven tab views and the oven rows use the same names, Oven_0 to
 * Oven_2. Upgrades looks up the UI_Make that MainScreens adds to Canvas/SafeArea_Make, so it has
 * to run after that component is added, as BuildMain does.
 */
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's upgrades: ovens and storage from the Make screen, baskets from the hall.</summary>
public static partial class Scenes
{
    static void Upgrades()
    {
        // The ovens and storage on the Make screen show again after an upgrade.
        AllObjectShow makeWorld = Add<AllObjectShow>("Canvas/World_Make");
        const string footer = "Canvas/SafeArea_Make/Footer";
        Add<TapPopOpen>(Wire(footer + "/ui_Make_GradeUp", null)).s_PopName = "popMakeUpGrade";
        // GetComponent only finds the UI_Make if it was added before this call; called earlier, it
        // would give null here.
        Set(Make("Canvas/SafeArea_Make").GetComponent<UI_Make>(), "ui_Make_GradeUp", Make(footer + "/ui_Make_GradeUp"));
        Add<TapPopOpen>(Wire(footer + "/btnOvenBg", null)).s_PopName = "popOvenBg";
        Add<TapPopOpen>(Wire(footer + "/btnStorageBg", null)).s_PopName = "popStorageBg";

        // popMakeUpGrade: one tab for the storage and one for each oven, the picture of the chosen one and its price.
        const string pop = "PopMain/popMakeUpGrade";
        PopMakeUpGrade make = Add<PopMakeUpGrade>(Popup(pop));
        Set(make, "gSliderArrow", Add<Slider>(pop + "/gSliderArrow").gameObject);
        // The four tabs below are indexed 0 to 3 (storage, then three ovens), and the slider's top
        // value of 3 is the last of those indices.
        Make(pop + "/gSliderArrow").GetComponent<Slider>().maxValue = 3;
        UpgradeBoard board = Add<UpgradeBoard>(pop + "/Board");
        Set(make, "scUpgradeBoard", board);
        Set(board, "scAllObjectShow", makeWorld);
        // The board has storage pictures for levels 1 to 4 and oven pictures for levels 0 to 4,
        // each starting inactive.
        for (int level = 1; level <= 4; level++) Add<Image>(pop + "/Board/gr_Storage/gr_Lv_" + level, false).sprite = Asset<Sprite>("storage_lv" + level);
        for (int level = 0; level <= 4; level++) Add<Image>(pop + "/Board/gr_Oven/gr_Lv_" + level, false).sprite = Asset<Sprite>("oven_lv" + level);
        Set(board, "gr_Storage", Make(pop + "/Board/gr_Storage"));
        Set(board, "gr_Oven", Make(pop + "/Board/gr_Oven"));
        Set(board, "btn_Buy", Wire(pop + "/Board/btn_Buy", board.TapLevelUp));
        Set(board, "txtCost", Add<Text>(pop + "/Board/btn_Buy/txtCost"));
        string[] tabs = { "btnStorage", "btnOven0", "btnOven1", "btnOven2" };
        for (int tab = 0; tab < tabs.Length; tab++)
        {
            // The loop variable is copied because a lambda captures the for variable itself;
            // without the copy, every tab would call TapAction(4), the value tab holds once the
            // loop ends.
            int number = tab;
            GameObject button = Wire(pop + "/Tabs/" + tabs[tab], () => make.TapAction(number));
            Set(board, tabs[tab], button);
            // Tab 0 is the storage and tabs 1 to 3 are the ovens, whose level name is Oven_ plus
            // tab - 1, so btnOven1 at tab 2 gets Oven_1.
            if (tab == 0)
            {
                UpgradeStorageView view = Add<UpgradeStorageView>(button);
                Set(view, "sLevelName", "Storage");
                for (int level = 1; level <= 4; level++) Add<Image>(pop + "/Tabs/btnStorage/gObject" + level, false).sprite = Asset<Sprite>("storage_lv" + level);
                Set(view, "txtLevel", Add<Text>(pop + "/Tabs/btnStorage/txtLevel"));
                Fill(view);
            }
            else
            {
                UpgradeOvenView view = Add<UpgradeOvenView>(button);
                Set(view, "sLevelName", "Oven_" + (tab - 1));
                for (int level = 0; level <= 4; level++) Add<Image>(pop + "/Tabs/" + tabs[tab] + "/gObject" + level, false).sprite = Asset<Sprite>("oven_lv" + level);
                Set(view, "txtLevel", Add<Text>(pop + "/Tabs/" + tabs[tab] + "/txtLevel"));
                Fill(view);
            }
        }
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));

        // popOvenBg and popStorageBg: each oven and the storage with its own upgrade button.
        GameObject ovens = Popup("PopMain/popOvenBg");
        // Three oven rows, Oven_0 to Oven_2, whose OvenName values are the same strings the oven
        // tabs above use as sLevelName.
        for (int n = 0; n < 3; n++)
        {
            string row = "PopMain/popOvenBg/Contents/Oven_" + n;
            PopOvenBg oven = Add<PopOvenBg>(row);
            Set(oven, "OvenName", "Oven_" + n);
            Set(oven, "g_btnUpgrade", Wire(row + "/g_btnUpgrade", oven.Tap_LevelUp));
            Add<Text>(row + "/g_btnUpgrade/txt_coin");
            for (int level = 0; level <= 4; level++) Add<Image>(row + "/g_Lv" + level, false).sprite = Asset<Sprite>("oven_lv" + level);
            // Every row gets the PopContents on the popOvenBg root that Popup returned, and the
            // same AllObjectShow the board holds.
            Set(oven, "popContents", ovens.GetComponent<PopContents>());
            Set(oven, "scAllShow", makeWorld);
            Fill(oven);
        }
        Add<PopButtonClose>(Wire("PopMain/popOvenBg/btnClose", null));
        GameObject storages = Popup("PopMain/popStorageBg");
        PopStorageBg storage = Add<PopStorageBg>("PopMain/popStorageBg/Contents/Storage");
        Set(storage, "g_btnUpgrade", Wire("PopMain/popStorageBg/Contents/Storage/g_btnUpgrade", storage.Tap_LevelUp));
        // The storage row here has pictures for levels 1 to 3, against 1 to 4 on the board's
        // storage.
        for (int level = 1; level <= 3; level++) Add<Image>("PopMain/popStorageBg/Contents/Storage/g_Lv" + level, false).sprite = Asset<Sprite>("storage_lv" + level);
        Set(storage, "popContents", storages.GetComponent<PopContents>());
        Fill(storage);
        Add<PopButtonClose>(Wire("PopMain/popStorageBg/btnClose", null));

        HallBaskets();
    }

    /// <summary>popHallUpGrade lists the baskets to buy or upgrade; popUpGradeBasket asks before paying.</summary>
    static void HallBaskets()
    {
        // The hall's upgrade button opens popHallUpGrade by name, and it also gets a CanvasGroup.
        Add<TapPopOpen>(Wire("Canvas/SafeArea_Hall/ui_Hall_Upgrade", null)).s_PopName = "popHallUpGrade";
        Add<CanvasGroup>("Canvas/SafeArea_Hall/ui_Hall_Upgrade");

        PopHallUpGrade hall = Add<PopHallUpGrade>(Popup("PopMain/popHallUpGrade"));
        // Eight basket rows, Basket@0 to Basket@7, each with pictures for levels 0 to 3 and handed
        // to the popup as gBasket0 to gBasket7.
        for (int n = 0; n < 8; n++)
        {
            string row = "PopMain/popHallUpGrade/Basket@" + n;
            PrefabBasket basket = Add<PrefabBasket>(row);
            // The basket's own object is the button, wired to its TapBasket.
            Wire(basket.gameObject, basket.TapBasket);
            Set(basket, "txtLevel", Add<Text>(row + "/txtLevel").gameObject);
            Set(basket, "txtCost", Add<Text>(row + "/txtCost").gameObject);
            for (int level = 0; level <= 3; level++) Add<Image>(row + "/gBasket" + level, false).sprite = Asset<Sprite>("basket_lv" + level);
            Fill(basket);
            Set(hall, "gBasket" + n, basket.gameObject);
        }
        Add<PopButtonClose>(Wire("PopMain/popHallUpGrade/btnClose", null));

        const string pop = "PopSub/popUpGradeBasket";
        PopUpGradeBasket upgrade = Add<PopUpGradeBasket>(Popup(pop));
        Set(upgrade, "txtCost", Add<Text>(pop + "/txtCost"));
        // gLevel0 to gLevel2 show the sprite one level above their index (gLevel0 gets basket_lv1,
        // gLevel2 gets basket_lv3).
        for (int level = 0; level <= 2; level++) Add<Image>(pop + "/gLevel" + level, false).sprite = Asset<Sprite>("basket_lv" + (level + 1));
        // This is the same Canvas/World_Hall/hall_Basket that MainScreens made into a SortingGroup
        // layer and handed to UI_Hall.
        Set(upgrade, "gHallBasket", Make("Canvas/World_Hall/hall_Basket"));
        Set(upgrade, "scPopHallUpGrade", hall);
        Fill(upgrade);
        Wire(pop + "/btnUpgrade", upgrade.TapUpGrade);
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
    }
}
