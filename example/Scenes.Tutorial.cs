using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The Main scene's first-run tutorial: the owner walking in, PopTutorial with its dialogue, tab copies and
/// pointers, the manual, and the screens and popups whose showing or hiding moves it on a step.
/// </summary>
public static partial class Scenes
{
    const string Tutorial = "PopTutorial";

    static void FirstTutorial(UI_Manager manager)
    {
        Add<PopManager>(Tutorial);
        Add<Canvas>(Tutorial).sortingOrder = 4;
        Add<PopBackFilter>(Tutorial + "/popBackFilter", false);
        Event_Tutorial tutorial = Add<Event_Tutorial>(Tutorial);

        // The owner who walks in on the first day; the one at the register shows when the tutorial ends.
        GameObject first = Make(Customers + "/FirstOwner", false);
        Add<Animator>(first);
        Add<SpriteRenderer>(first).sprite = Asset<Sprite>("owner");
        Tutorial_Move_List walk = Add<Tutorial_Move_List>(first);
        Set(walk, "PointA", Make(Customers + "/FirstOwner_PointA"));
        Set(walk, "PointB", Make(Customers + "/FirstOwner_PointB"));
        Make(Customers + "/FirstOwner_PointA").transform.localPosition = new Vector3(0, -60, 0);
        Set(tutorial, "gFirstOwner", first);
        Set(tutorial, "gInSideOwner", Make(Customers + "/Master"));
        Set(tutorial, "gAreaCharacter", Make(Customers));
        Set(tutorial, "gTodo", Make("Canvas/SafeArea_Com/ui_TodoList"));
        Set(tutorial, "gSub", Make("Canvas/SafeArea_Com/ui_SubButtons"));
        Set(tutorial, "gBtnCamera", Make("Canvas/SafeArea_Com/ui_SubButtons/btnCamera"));
        Set(tutorial, "gHall", Add<CanvasGroup>("Canvas/SafeArea_Hall").gameObject);

        Add<PopContents>(Cover(Tutorial + "/popTouchBlock"));
        const string talk = Tutorial + "/popFirstEvent";
        Tutorial_FirstEvent dialogue = Add<Tutorial_FirstEvent>(Popup(talk));
        FlowTextAction words = Add<FlowTextAction>(talk + "/Message");
        Set(words, "txtWord", Add<Text>(talk + "/Message/txtWord"));
        foreach (string face in new[] { "gOwner", "gGrandmother", "gTelephone", "gArrow" })
        {
            Add<Image>(talk + "/Message/" + face, false).sprite = Asset<Sprite>("tutorial_" + face.Substring(1).ToLowerInvariant());
            Set(words, face, Make(talk + "/Message/" + face));
        }
        Fill(words);
        Wire(talk + "/Message", words.TapSkip);
        Set(dialogue, "seFlowTextAction", words);
        Fill(dialogue);
        Set(tutorial, "gPopFirstEvent", dialogue.gameObject);

        // Copies of the tabs and the to-do button over the touch block; a tab copy closes itself.
        foreach (var tab in new[] { ("popButtonKitchen", "Make"), ("popButtonFarm", "Field"), ("popButtonHall", "Hall") })
        {
            string screen = tab.Item2;
            Popup(Tutorial + "/" + tab.Item1);
            Add<PopButtonClose>(Wire(Tutorial + "/" + tab.Item1 + "/g_" + screen, () => manager.SwitchUiMode(screen)));
        }
        // The to-do copy opens the list and moves the tutorial on (the list itself is shown at every launch).
        Popup(Tutorial + "/popButtonTodo");
        Add<TapPopOpen>(Wire(Tutorial + "/popButtonTodo/ui_TodoList", tutorial.ActionTutorial)).s_PopName = "popTodoList";
        // Pointers at the wheat, the kitchen table, the oven and the basket; the wheat's shows a swipe.
        foreach (string pointer in new[] { "popButtonFarmGet", "popButtonCooking", "popOven", "popBasket" })
        {
            Popup(Tutorial + "/" + pointer);
            Add<Image>(Tutorial + "/" + pointer + "/Arrow").sprite = Asset<Sprite>("tutorial_arrow");
        }
        Add<Tutorial_Field_Arrow>(Tutorial + "/popButtonFarmGet/Arrow");
        Add<CanvasGroup>(Tutorial + "/popButtonFarmGet/Arrow");

        // What moves it on: the screens shown, the recipes opened, the bread out of the oven and into
        // storage, a basket filled, the manual closed.
        foreach (string shown in new[] { "Canvas/SafeArea_Hall", "Canvas/SafeArea_Make", "Canvas/SafeArea_Field", "PopMain/popRecipeList",
            "PopSub/popOvenComplete", "PopMain/popStorage" })
            Add<Tutorial_Show_Trigger>(shown);
        Manual();
        foreach (string hidden in new[] { "PopSub/popOvenComplete", "PopMain/popStorage", "PopSub/popManuel" })
            Add<Tutorial_Hide_Trigger>(hidden);

        // Kept from a new player until the tutorial ends: the phone's orders and the owner calling in customers outside.
        Set(Add<Tutorial_Button_OFF>(Customers), "gButton", Make(Phone));
        Add<Tutorial_SpriteView>(Customers + "/OutSide_Master");
    }

    static void Manual()
    {
        const string pop = "PopSub/popManuel";
        PopManuel manual = Add<PopManuel>(Popup(pop));
        foreach (string page in new[] { "A", "B", "C", "D", "E", "F", "G" })
        {
            Add<Image>(pop + "/gManuel" + page, false).sprite = Asset<Sprite>("manual_" + page.ToLowerInvariant());
            Set(manual, "gManuel" + page, Make(pop + "/gManuel" + page));
        }
        Set(manual, "gArrowL", Wire(pop + "/gArrowL", manual.BackPage));
        Set(manual, "gArrowR", Wire(pop + "/gArrowR", manual.NextPage));
        Fill(manual);
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
    }
}
