using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's decoration: the fashion popup with its hat and glasses lists, opened from the hall; the record player and its records.</summary>
public static partial class Scenes
{
    static void Fashion()
    {
        const string pop = "PopMain/popEditFashion";
        Add<FashionEditButton>(Wire("Canvas/SafeArea_Hall/btnFashion", null));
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
            string scroll = "scroll" + char.ToUpper(category[0]) + category.Substring(1);
            Fashion_List_Content list = Add<Fashion_List_Content>(pop + "/" + scroll + "/Content");
            Set(list, "Prefab_Item", row);
            Set(list, "sCategory", category);
            Set(fashion, scroll, Make(pop + "/" + scroll));
        }
    }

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
            Add<Image>(path + "/imgCover").sprite = Asset<Sprite>("cover_" + record);
            Add<Image>(path + "/imgRecord").sprite = Asset<Sprite>("record");
            Wire(path, null);
            Add<Music_Tap_Record>(path);
        }
    }

    /// <summary>The records the lottery and the starting save hand out.</summary>
    static readonly string[] Records = { "FairyBakery", "jazz", "bossa_nova" };
}
