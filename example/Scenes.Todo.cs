using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's to-dos: easy requests, daily challenges and missions, with their rewards and badge.</summary>
public static partial class Scenes
{
    const string Todo = "PopMain/popTodoList";
    /// <summary>
    /// Shared by the mission row template, the reward view and the easy result popup.
    /// </summary>
    static readonly SpriteAtlas RewardAtlas = Asset<SpriteAtlas>("rewards");

    static void ToDos()
    {
        // The to-do button on the screen, with its badge.
        const string button = "Canvas/SafeArea_Com/ui_TodoList";
        Add<TapPopOpen>(Wire(button, null)).s_PopName = "popTodoList";
        Add<Image>(button + "/gImgBatch", false).sprite = Asset<Sprite>("badge");
        Todo_Batch badge = Add<Todo_Batch>(button);
        Set(badge, "gImgBatch", Make(button + "/gImgBatch"));
        Set(Add<Todo_Check>(Todo), "scTodo_Batch", badge);

        // The three lists, one shown at a time.
        Set(Add<PopTodoList>(Todo), "scrollRect", Add<ScrollRect>(Todo + "/Scroll"));
        Todo_CategorySwitcher tabs = Add<Todo_CategorySwitcher>(Todo);
        foreach (string tab in new[] { "Todo", "Easy", "Daily" })
        {
            Add<Text>(Todo + "/ttl_" + tab).text = tab;
            Set(tabs, "ttl_" + tab, Make(Todo + "/ttl_" + tab));
            Set(tabs, "scroll_" + tab, Make(Todo + "/Scroll/scroll_" + tab));
            Wire(Todo + "/Tabs/btn" + tab, () => tabs.ButtonTab(tab));
        }
        Missions();
        EasyRequests();
        DailyChallenges();
    }

    static void Missions()
    {
        const string row = "Prefabs/pfTodoListItem";
        Todo_List_Item item = Add<Todo_List_Item>(row);
        Set(item, "slMeter", Add<Slider>(row + "/slMeter"));
        Set(item, "btnGet", Wire(row + "/btnGet", item.TapGetReward));
        Set(item, "txtLabel", Add<Text>(row + "/txtLabel"));
        Set(item, "txtReward", Add<Text>(row + "/grNextReward/txtReward"));
        Set(item, "iconReward", Add<Image>(row + "/grNextReward/iconReward").gameObject);
        Set(item, "grNextReward", Make(row + "/grNextReward"));
        Set(item, "txtCount", Add<Text>(row + "/txtCount").gameObject);
        Set(item, "imgFill", Add<Image>(row + "/imgFill").gameObject);
        // Five reward dots, gReward1 to gReward5; the loop starts at 1 so the member names match
        // the children.
        for (int n = 1; n <= 5; n++) Set(item, "gReward" + n, Add<Image>(row + "/Dots/gReward" + n).gameObject);
        Set(item, "saRewardIcon", RewardAtlas);

        Set(Add<Todo_List_Create>(Todo + "/Scroll/scroll_Todo/Content"), "pfTodoListItem", Make(row));

        const string view = "PopSub/popRewardView";
        popRewardView reward = Add<popRewardView>(Popup(view));
        Set(reward, "saRewardImage", RewardAtlas);
        Fill(reward);
        Add<PopButtonClose>(Wire(view + "/btnClose", null));
    }

    static void EasyRequests()
    {
        const string list = Todo + "/Scroll/scroll_Easy/List";
        Easy_List_Create easy = Add<Easy_List_Create>(list);
        // Three fixed rows, ListItem_0 to ListItem_2, added directly rather than made from a
        // template.
        for (int n = 0; n < 3; n++)
        {
            string path = list + "/ListItem_" + n;
            Easy_List_Item item = Add<Easy_List_Item>(path);
            Add<Slider>(path + "/SliderMeter");
            foreach (string text in new[] { "txtTitle", "txtCount", "txtReward" }) Add<Text>(path + "/" + text);
            // Reads back the Text the line above attached; the reward label starts as x3.
            Make(path + "/txtReward").GetComponent<Text>().text = "x3";
            Set(item, "btnGet", Wire(path + "/btnGet", item.ClickGetReward, false));
            Set(item, "iconOK", Add<Image>(path + "/iconOK", false).gameObject);
            // Reads back the Image attached just above to give the OK icon its sprite.
            Make(path + "/iconOK").GetComponent<Image>().sprite = Asset<Sprite>("icon_ok");
        }
        Set(easy, "gBtnRefresh", Wire(list + "/gBtnRefresh", easy.ClickListRefresh));
        Set(easy, "gTxtCount", Add<Text>(list + "/gBtnRefresh/gTxtCount").gameObject);
        Add<Text>(list + "/gBtnRefresh/gTxtBtnRefresh", false).text = "New requests";
        Set(easy, "gTxtBtnRefresh", Make(list + "/gBtnRefresh/gTxtBtnRefresh"));
        Set(easy, "gNextRefreshTimer", Add<Text>(list + "/gNextRefreshTimer").gameObject);
        AdTodoEasyListRefresh video = Add<AdTodoEasyListRefresh>(Wire(list + "/btnAd", null));
        Set(video, "gTxtCount", Add<Text>(list + "/btnAd/gTxtCount").gameObject);

        const string result = "PopSub/popTodoEasyResult";
        popTodoEasyResult pop = Add<popTodoEasyResult>(Popup(result));
        Set(pop, "saRewardImage", RewardAtlas);
        Set(pop, "imgThumbnail", Add<Image>(result + "/imgThumbnail").gameObject);
        // The four effect images are passed as GameObjects under their own names.
        foreach (string fx in new[] { "FX_Shine", "gr_Glitter", "fxSpark", "fx_Smoke" })
            Set(pop, fx, Add<Image>(result + "/" + fx, false).gameObject);
        Fill(pop);
        Add<PopButtonClose>(Wire(result + "/btnClose", null));
    }

    static void DailyChallenges()
    {
        const string list = Todo + "/Scroll/scroll_Daily/List";
        TodoDailyList daily = Add<TodoDailyList>(list);
        for (int n = 0; n < 3; n++)
        {
            string path = list + "/pfListItemDaily_" + n;
            TodoDailyListItem item = Add<TodoDailyListItem>(path);
            Add<Slider>(path + "/SliderMeter");
            Add<Text>(path + "/txtTitle");
            Set(item, "txtCount", Add<Text>(path + "/txtCount").gameObject);
            Set(item, "imgStamp", Add<Image>(path + "/imgStamp").gameObject);
            Make(path + "/imgStamp").GetComponent<Image>().sprite = Asset<Sprite>("stamp_clear");
            TodoDailyListItem_AD swap = Add<TodoDailyListItem_AD>(Wire(path + "/btnRefresh", null));
            Add<Text>(path + "/btnRefresh/Text");
            Set(swap, "todoDailyList", daily);
            // The row keeps the refresh button's GameObject, the same object the ad component sits
            // on.
            Set(item, "btnRefresh", swap.gameObject);
        }
        Set(daily, "gBtnRefresh", Wire(list + "/gBtnRefresh", daily.ClickGetReward));
        Add<CanvasGroup>(list + "/gBtnRefresh");

        const string result = "PopSub/popTodoDailyResult";
        popTodoDailyResult pop = Add<popTodoDailyResult>(Popup(result));
        Set(pop, "imgThumbnail", Add<Image>(result + "/imgThumbnail").gameObject);
        // Reads back the thumbnail Image to give it the gold ticket sprite; FX_Shine gets its
        // sprite the same way after the effect loop.
        Make(result + "/imgThumbnail").GetComponent<Image>().sprite = Asset<Sprite>("gold_ticket");
        foreach (string fx in new[] { "FX_Shine", "gr_Glitter", "fxSpark", "fx_Smoke" })
            Set(pop, fx, Add<Image>(result + "/" + fx, false).gameObject);
        Make(result + "/FX_Shine").GetComponent<Image>().sprite = Asset<Sprite>("fx_shine");
        Fill(pop);
        Add<PopButtonClose>(Wire(result + "/btnClose", null));
    }
}
