/*
 * Builds the decoration parts of the Main scene by adding components, sprites and taps at fixed
 * hierarchy paths and handing each component its parts under field names. Fashion sets up the
 * hall's button, the cook's hat and glasses, and the popup with two tabs, where one row prefab
 * feeds both the hat and the glasses lists. Music dresses the record player and gives each name in
 * Records a row with its own cover. Remodel walks Spots to turn each furniture slot into an edit
 * spot, wires the mode buttons to the UI_Manager, and builds the interior list popup with its row
 * prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's decoration: the furniture spots, the remodel mode and the furniture list; the fashion popup with its hat and glasses lists, opened from the hall, and the cook wearing them; the record player and its records.</summary>
public static partial class Scenes
{
    /// <summary>
    /// The popup's Hat and Glass buttons call TabChange with those names, and the row prefab is
    /// finished before the loop so both category lists receive the same fully set-up row.
    /// </summary>
    static void Fashion()
    {
        const string pop = "PopMain/popEditFashion";
        Add<FashionEditButton>(Wire("Canvas/SafeArea_Hall/btnFashion", null));
        MakeOwnerFashion cook = Add<MakeOwnerFashion>("Canvas/World_Cook/Owner");
        Set(cook, "gHat", Add<SpriteRenderer>("Canvas/World_Cook/Owner/gHat").gameObject);
        Set(cook, "gGlass", Add<SpriteRenderer>("Canvas/World_Cook/Owner/gGlass").gameObject);
        // The popup component is kept in fashion so its tab, reset and scroll parts can be handed
        // to it and its methods used as tap actions.
        Pop_Fashion fashion = Add<Pop_Fashion>(Popup(pop));
        Set(fashion, "imgHat", Add<Image>(pop + "/Owner/imgHat").gameObject);
        Set(fashion, "imgGlass", Add<Image>(pop + "/Owner/imgGlass").gameObject);
        Add<Image>(pop + "/Owner").sprite = Asset<Sprite>("owner");
        Set(fashion, "btnHat", Wire(Make(pop + "/btnHat"), () => fashion.TabChange("Hat")));
        Set(fashion, "btnGlass", Wire(Make(pop + "/btnGlass"), () => fashion.TabChange("Glass")));
        Wire(pop + "/btnReset", fashion.Reset);
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));

        // Each row is a copy of the one prefab, named after the design it puts on.
        GameObject row = Make("Prefabs/pf_FashionItem");
        Edit_Fashion_List item = Add<Edit_Fashion_List>(row);
        Set(item, "gImgFashion", Add<Image>("Prefabs/pf_FashionItem/gImgFashion").gameObject);
        Wire(row, item.Tap);
        foreach (string category in new[] { "hat", "glass" })
        {
            // The scroll name is built from the category, so "hat" gives "scrollHat" and "glass"
            // gives "scrollGlass"; that one name is both the child path under the popup and the
            // field it fills on fashion.
            string scroll = "scroll" + char.ToUpper(category[0]) + category.Substring(1);
            Fashion_List_Content list = Add<Fashion_List_Content>(pop + "/" + scroll + "/Content");
            // Both lists take the same row prefab, and only sCategory tells them apart.
            Set(list, "Prefab_Item", row);
            Set(list, "sCategory", category);
            Set(fashion, scroll, Make(pop + "/" + scroll));
        }
    }

    /// <summary>
    /// The record player gets an Animator next to its NameToAnimation, and then each record in
    /// Records gets a row in the selection popup.
    /// </summary>
    static void Music()
    {
        GameObject player = Make("Canvas/World_Hall/RecordPlayer");
        Add<Animator>(player);
        Add<SpriteRenderer>(player).sprite = Asset<Sprite>("record_player");
        Add<NameToAnimation>(player);

        const string pop = "PopMain/popEditSelectMusic";
        Popup(pop);
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
        foreach (string record in Records)
        {
            string path = pop + "/Records/" + record;
            // The cover sprite follows the record's name, so "jazz" loads "cover_jazz", while
            // every row shares the one "record" sprite.
            Add<Image>(path + "/imgCover").sprite = Asset<Sprite>("cover_" + record);
            Add<Image>(path + "/imgRecord").sprite = Asset<Sprite>("record");
            Wire(path, null);
            Add<Music_Tap_Record>(path);
        }
    }

    /// <summary>The records the lottery and the starting save hand out.</summary>
    static readonly string[] Records = { "FairyBakery", "jazz", "bossa_nova" };

    /// <summary>The furniture spots, one for each DB.D_InteriorSet slot: the shop's, the eat-in corner's ("e_"),
    /// its seats and tables, and the two baskets.</summary>
    static readonly string[] Spots = {
        "Wall", "Floor", "Mat", "LesCounter", "Bread_Table_L", "Bread_Table_C", "Bread_Table_R", "Basket_0", "Basket_1",
        "CeilingLight_L", "CeilingLight_C", "CeilingLight_R", "Decoration_Wall_L", "Decoration_Wall_R", "Object_Up_L",
        "Counter_Object_L", "Counter_Object_R", "Object_Down_L1", "Object_Down_L2", "Object_Down_R1", "Object_Down_R2",
        "e_Wall", "e_Floor", "e_Mat", "e_Counter", "e_Screen", "e_Coffee", "e_Water", "e_DrinkCounter", "e_AudioPlayer",
        "e_CeilingLight_L", "e_CeilingLight_C", "e_CeilingLight_R", "e_CeilingLight_c0", "e_CeilingLight_c1", "e_CeilingLight_c2",
        "e_Decoration_Wall", "e_Decoration_Wall_L", "e_Decoration_Wall_R", "e_Object_Down_L1", "e_Object_Down_L2", "e_Object_Down_L3",
        "Chair_0_C", "Chair_1_C", "Chair_2_C", "Chair_0_L", "Chair_0_R", "Table_0", "Chair_1_L", "Chair_1_R", "Table_1",
        "Chair_2_L", "Chair_2_R", "Table_2" };

    /// <summary>
    /// The UI_Manager is taken only so the remodel and done buttons can turn its remodeling mode on
    /// and off.
    /// </summary>
    static void Remodel(UI_Manager manager)
    {
        // Each spot is named after its slot: the eat-in corner's in EatIn, the baskets on their layer, the rest in the hall.
        foreach (string slot in Spots)
        {
            bool basket = slot.StartsWith("Basket_");
            // Eat-in slots are those starting with "e_", "Chair_" or "Table_". For example,
            // "Chair_1_L" lands at Canvas/World_Hall/EatIn/Chair_1_L, "Basket_0" at
            // Canvas/World_Hall/Edit_Basket/Basket_0, and "Wall" at
            // Canvas/World_Hall/Interior/Wall.
            string spot = (slot.StartsWith("e_") || slot.StartsWith("Chair_") || slot.StartsWith("Table_") ? "Canvas/World_Hall/EatIn/"
                : basket ? "Canvas/World_Hall/Edit_Basket/" : "Canvas/World_Hall/Interior/") + slot;
            // Every spot is tagged Edit_Button, and its btn_Edit child gets both a TapBrush and
            // the edit icon.
            Make(spot).tag = "Edit_Button";
            Add<SpriteRenderer>(spot + "/img_Interior");
            Add<TapBrush>(spot + "/btn_Edit");
            Add<Image>(spot + "/btn_Edit").sprite = Asset<Sprite>("btn_edit");
            Edit_EditButton edit = Add<Edit_EditButton>(spot);
            // PopName matches the last part of the interior popup's path built below, and bBasket
            // is true only for the two Basket_ slots.
            Set(edit, "PopName", "popEditInterior");
            Set(edit, "bBasket", basket);
        }
        Wire("Canvas/SafeArea_Hall/ui_Hall_Remodeling/btnRemodel", () => manager.SwitchModeRemodeling(true));
        Wire("Canvas/SafeArea_Hall/gr_EditMode/btnDone", () => manager.SwitchModeRemodeling(false));
        // The preview button carries an Edit_Preview, which is handed the Edit_Filter object from
        // the same SafeArea_Hall.
        Set(Add<Edit_Preview>(Wire("Canvas/SafeArea_Hall/gr_EditMode/btnPreview", null)), "Edit_Filter", Make("Canvas/SafeArea_Hall/Edit_Filter"));

        const string pop = "PopMain/popEditInterior";
        Popup(pop);
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
        GameObject row = Make("Prefabs/pf_InteriorItem");
        Add<Button>(row);
        Edit_List_Item item = Add<Edit_List_Item>(row);
        Set(item, "txt_Count", Add<Text>("Prefabs/pf_InteriorItem/txt_Count"));
        Set(item, "g_Batch", Add<Image>("Prefabs/pf_InteriorItem/g_Batch").gameObject);
        Set(item, "g_Thumbnail", Add<Image>("Prefabs/pf_InteriorItem/g_Thumbnail").gameObject);
        // The list content gets the row prefab, whose count text, badge and thumbnail were given
        // to its Edit_List_Item just above.
        Set(Add<Edit_List_Content>(pop + "/Content"), "Interior_List", row);
    }
}
