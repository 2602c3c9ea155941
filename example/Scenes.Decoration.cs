using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's decoration: the fashion popup with its hat and glasses lists, opened from the hall.</summary>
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
}
