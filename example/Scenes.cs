/*
 * Registers a builder for each of the two scenes and lays out their objects and the references
 * between them. Both builders start with Begin, a camera tagged MainCamera, the audio and cover
 * managers, and the table loaders. Title adds the save setup, the logo art, walkers on a road and
 * a tap that moves to Main. Main adds the popup roots, the status bar and the screens, then calls
 * the other scene parts in a fixed order that ends with the tutorial. Canvases are stacked by
 * sortingOrder: PopMain 1, PopSub 2, PopQuick 3, PopTutorial 4 and CoverManager 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The scenes as the editor would have saved them: only the objects and references the jobs use.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Scene names are the keys that Register stores the builders under; Main is also the
    /// NextSceneName of the title's tap.
    /// </summary>
    public const string Title = "Title";
    public const string Main = "Main";

    /// <summary>
    /// Hands each name's builder to SceneManager.Register; each builder starts its scene with Begin
    /// and then adds objects one path at a time.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register(Title, BuildTitle);
        SceneManager.Register(Main, BuildMain);
    }

    // ---- kept across scenes: the scripts keep the first copy and destroy later ones ----
    static void Audio()
    {
        Add<M_Audio>("M_Audio");
        foreach (string source in new[] { "BGM", "SE", "Voice" }) Add<AudioSource>("M_Audio/" + source);
    }

    static void CoverManager()
    {
        Add<M_Cover>("CoverManager");
        // Sorting order 5 is the highest used here, above PopMain 1, PopSub 2, PopQuick 3 and
        // PopTutorial 4.
        Add<Canvas>("CoverManager").sortingOrder = 5;
        Add<Transition>("CoverManager/Transition", false);
        Add<PopBackFilter>(Cover("CoverManager/popBackFilter"));

        PopCheck check = Add<PopCheck>(Popup("CoverManager/popCheck"));
        Add<Image>("CoverManager/popCheck/img_Thumbnail");
        Add<Text>("CoverManager/popCheck/txt_Description");
        Add<Text>("CoverManager/popCheck/gButtonPanel/g_No/Text");
        Add<Text>("CoverManager/popCheck/gButtonPanel/g_Yes/Text");
        // Each of popCheck's answers both closes the popup and calls the popup's handler for that
        // answer; the panel holding them is handed over as well.
        Set(check, "g_No", Add<PopButtonClose>(Wire("CoverManager/popCheck/gButtonPanel/g_No", check.Tap_NoButton)).gameObject);
        Set(check, "g_Yes", Add<PopButtonClose>(Wire("CoverManager/popCheck/gButtonPanel/g_Yes", check.Tap_YesButton)).gameObject);
        Set(check, "gButtonPanel", Make("CoverManager/popCheck/gButtonPanel"));
        Fill(check);

        PopMessage message = Add<PopMessage>(Popup("CoverManager/popMessage"));
        Add<Text>("CoverManager/popMessage/g_No/Text");
        Add<Text>("CoverManager/popMessage/g_Yes/Text");
        // popMessage's No gets a Button and a PopButtonClose but no handler of its own, while Yes
        // is wired to Tap_YesButton.
        Add<Button>("CoverManager/popMessage/g_No");
        Add<PopButtonClose>("CoverManager/popMessage/g_No");
        Add<PopButtonClose>(Wire("CoverManager/popMessage/g_Yes", message.Tap_YesButton));
        Fill(message);

        // The dialogs' answers sound on a tap, their label pressed down while held.
        foreach (string answer in new[] { "popCheck/gButtonPanel/g_No", "popCheck/gButtonPanel/g_Yes", "popMessage/g_No", "popMessage/g_Yes" })
        {
            string path = "CoverManager/" + answer;
            Set(Add<ButtonTapSE>(path), "acSE", Asset<AudioClip>("se_tap"));
            // The object each answer presses down is its Text child, with an xDown of 4.
            ButtonActionPush push = Add<ButtonActionPush>(path);
            push.xObject = Make(path + "/Text");
            push.xDown = 4f;
        }

        Add<PopLanguageCode>(Popup("CoverManager/popLanguage"));
        LanguageButtons();
        // Over everything, the cover's popups too.
        Cover("CoverManager/TouchBlock");
    }

    // ---- in both scenes: the tables, kept from the title on ----
    static void Data()
    {
        // The loaders read their tables from Resources while LocalJson is on.
        Fill(Add<M_Localize>("M_Localize")).LocalJson = true;
        // Nine table loaders, each on its own child under M_Localize.
        Add<J_InBread>("M_Localize/J_InBread");
        Add<J_InChallenge>("M_Localize/J_InChallenge");
        Add<J_InData>("M_Localize/J_InData");
        Add<J_InEvent>("M_Localize/J_InEvent");
        Add<J_InFashion>("M_Localize/J_InFashion");
        Add<J_InInterior>("M_Localize/J_InInterior");
        Add<J_InLocalize>("M_Localize/J_InLocalize");
        Add<J_InLottery>("M_Localize/J_InLottery");
        Add<J_InMission>("M_Localize/J_InMission");
    }

    // ---- Title ----
    static void BuildTitle()
    {
        // Begin comes first in both builders, before any object is added.
        Begin();
        Add<Camera>("Main Camera").tag = "MainCamera";
        Audio();
        CoverManager();
        Data();
        // The save is written and repaired here, before Main opens with the popups that read it.
        Add<DataSetup>("GameManager");
        // DataRevision sits on the same GameManager object, added after DataSetup.
        Add<DataRevision>("GameManager");

        Fill(Add<LogoAnimation>("Canvas/Logo"));
        Fill(Add<LocalizeLogo>("Canvas/LocalizeLogo"));
        // Each sprite name takes the part after the slash: Logo/g_LogoIcon uses title_g_LogoIcon
        // and LocalizeLogo/gLogo_jp uses title_gLogo_jp.
        foreach (string art in new[] { "Logo/g_LogoIcon", "Logo/g_LogoTitle", "Logo/g_Title_jp", "Logo/g_Title_en", "LocalizeLogo/gLogo_jp", "LocalizeLogo/gLogo_Global" })
            Add<Image>(Make("Canvas/" + art)).sprite = Asset<Sprite>("title_" + art.Substring(art.IndexOf('/') + 1));
        Add<Title_Event>("Title_Event");

        TitleCustomerManager walkers = Add<TitleCustomerManager>("Canvas/Road");
        GameObject roadL = Make("Canvas/Road/p_Road_L"), roadR = Make("Canvas/Road/p_Road_R");
        // The two road ends sit 600 apart at the same height, at (-300,-200) and (300,-200), and
        // both get a 100 by 60 size.
        roadL.transform.localPosition = new Vector3(-300, -200, 0);
        roadR.transform.localPosition = new Vector3(300, -200, 0);
        ((RectTransform)roadL.transform).sizeDelta = ((RectTransform)roadR.transform).sizeDelta = new Vector2(100, 60);
        Set(walkers, "p_Road_L", roadL);
        Set(walkers, "p_Road_R", roadR);
        // The two walker prefabs are built under the Prefabs path and handed to the manager by
        // field name.
        Set(walkers, "pf_Character_L", TitleWalker("pf_Character_L"));
        Set(walkers, "pf_Character_S", TitleWalker("pf_Character_S"));

        MoveScene next = Add<MoveScene>("Canvas/TapToStart");
        Add<Button>(next.gameObject);
        Add<Image>(next.gameObject).sprite = Asset<Sprite>("title_tap_to_start");
        // Tapping TapToStart names Main as the next scene.
        next.NextSceneName = Main;
        next.fNextSecond = 12f;
    }

    /// <summary>Saved inactive: its Awake reads the parent that the manager gives it before activating it.</summary>
    static GameObject TitleWalker(string name)
    {
        // Made inactive under Prefabs, with the Animator and the sprite on its Character child.
        GameObject walker = Make("Prefabs/" + name, false);
        Add<Animator>("Prefabs/" + name + "/Character");
        // The last two characters of the name pick the sprite: pf_Character_L gives title_walker_L
        // and pf_Character_S gives title_walker_S.
        Add<SpriteRenderer>("Prefabs/" + name + "/Character").sprite = Asset<Sprite>("title_walker" + name.Substring(name.Length - 2));
        // The move script sits on the prefab root and is pointed at the Character child.
        Set(Add<TitleCustomerMove>(walker), "g_Character", Make("Prefabs/" + name + "/Character"));
        return walker;
    }

    // ---- Main ----
    static void BuildMain()
    {
        Begin();
        Add<Camera>("Main Camera").tag = "MainCamera";
        Audio();
        CoverManager();
        // The Prefabs root is made inactive before any of Main's screens are built.
        Make("Prefabs", false);

        // Data runs again in Main after the cover and Prefabs; the checker, analytics and ad
        // managers follow it.
        Data();
        Add<JsonChecker>("JsonChecker");
        Add<M_Analytics>("M_Analytics");
        Add<Ad_Manager>("Ad_Manager");

        // Popup roots, drawn over the Canvas in this order, then PopTutorial and CoverManager
        foreach (string root in new[] { "PopMain", "PopSub" })
        {
            // PopMain and PopSub each get a PopManager and a covering back filter, while PopQuick
            // gets only a Canvas.
            Add<PopManager>(root);
            Add<PopBackFilter>(Cover(root + "/popBackFilter"));
        }
        // Sorting orders 1 to 3 stack PopMain, PopSub and PopQuick in that order above the Canvas.
        Add<Canvas>("PopMain").sortingOrder = 1;
        Add<Canvas>("PopSub").sortingOrder = 2;
        Add<Canvas>("PopQuick").sortingOrder = 3;

        // Screens
        StatusBar();
        MainScreens();
        // Pays for bread left on the trays when the app last closed, once the counters are awake.
        Add<EventTrayBread>("TrayBread");
    }

    /// <summary>
    /// Builds the manager, the tab bar and the screens, handing each to UI_Manager by field name,
    /// then calls the scene parts in turn. FirstTutorial comes last, after SafeArea_Hall and the
    /// other screens it reaches have been set up.
    /// </summary>
    static void MainScreens()
    {
        UI_Manager manager = Add<UI_Manager>("Event");
        Add<Event_Bucket>("Event");
        // The transition starts inactive. Its background is an Image, and each screen's picture is
        // a SpriteRenderer whose sprite name is lower-cased, as transition_outside for OutSide.
        World_Transition transition = Add<World_Transition>("Canvas/gr_Transition", false);
        Add<Image>("Canvas/gr_Transition/g_BG").sprite = Asset<Sprite>("transition_bg");
        foreach (string screen in new[] { "Hall", "Field", "Make", "OutSide" })
            Add<SpriteRenderer>("Canvas/gr_Transition/g_" + screen).sprite = Asset<Sprite>("transition_" + screen.ToLowerInvariant());
        // Fill runs on the transition before the manager is given its object.
        Set(manager, "gr_Transition", Fill(transition).gameObject);
        Batch_MainButton badges = Add<Batch_MainButton>("Canvas/SafeArea_Com/ui_MainButtons");
        foreach (string tab in new[] { "Hall", "Make", "Field" })
        {
            // The foreach variable is fresh on each pass, so each tab's lambda keeps its own name:
            // g_Hall switches to Hall, g_Make to Make and g_Field to Field.
            GameObject button = Wire("Canvas/SafeArea_Com/ui_MainButtons/g_" + tab, () => manager.SwitchUiMode(tab));
            Set(manager, "g_" + tab, button);
            // Each tab's badge starts inactive and is handed to Batch_MainButton as gHall, gMake
            // or gField.
            Add<Image>("Canvas/SafeArea_Com/ui_MainButtons/g_" + tab + "/badge", false).sprite = Asset<Sprite>("badge");
            Set(badges, "g" + tab, Make("Canvas/SafeArea_Com/ui_MainButtons/g_" + tab + "/badge"));
        }
        // The same three tab objects are wired a second time, this time to the badge script's tap
        // handlers.
        Wire(Make("Canvas/SafeArea_Com/ui_MainButtons/g_Hall"), badges.TapHall);
        Wire(Make("Canvas/SafeArea_Com/ui_MainButtons/g_Make"), badges.TapMake);
        Wire(Make("Canvas/SafeArea_Com/ui_MainButtons/g_Field"), badges.TapField);

        UI_Com com = Add<UI_Com>("Canvas/SafeArea_Com");
        Make("Canvas/SafeArea_Com/Footer");
        Set(com, "ui_StatusBar", Make("Canvas/SafeArea_Com/ui_StatusBar"));
        Set(com, "ui_MainButtons", Make("Canvas/SafeArea_Com/ui_MainButtons"));
        Fill(com);
        Set(manager, "SafeArea_Com", com.gameObject);

        // The hall screen starts inactive; its GroundMoveSystem is looked up on World_Hall right
        // after it is added there.
        UI_Hall hall = Add<UI_Hall>("Canvas/SafeArea_Hall", false);
        Add<GroundMoveSystem>("Canvas/World_Hall");
        Set(hall, "scGroundMoveSystem", Make("Canvas/World_Hall").GetComponent<GroundMoveSystem>());
        // Area_Character, hall_Basket and Edit_Basket each get a SortingGroup and are handed to
        // the hall under their own names.
        foreach (string layer in new[] { "Area_Character", "hall_Basket", "Edit_Basket" })
            Set(hall, layer, Add<UnityEngine.Rendering.SortingGroup>("Canvas/World_Hall/" + layer).gameObject);
        Set(hall, "BtnEat", Add<Image>("Canvas/SafeArea_Hall/btnEatIn"));
        Set(hall, "btnEatIn", Add<CanvasGroup>("Canvas/SafeArea_Hall/btnEatIn").gameObject);
        Set(hall, "BtnEatText", Add<Text>("Canvas/SafeArea_Hall/btnEatIn/Text"));
        Set(hall, "imgBtnOutSide", Add<Image>("Canvas/SafeArea_Hall/btnOutSide"));
        Set(hall, "btnOutSide", Make("Canvas/SafeArea_Hall/btnOutSide"));
        Set(hall, "BtnOutText", Add<Text>("Canvas/SafeArea_Hall/btnOutSide/Text"));
        Add<CanvasGroup>("Canvas/SafeArea_Hall/btnOutSide");
        // CustomerParts gets both the manager and the hall and runs before Fill(hall).
        CustomerParts(manager, hall);
        Fill(hall);
        Set(manager, "SafeArea_Hall", hall.gameObject);

        // The Make, Field and Cook screens start inactive. Make's UI_Make is filled after its
        // Footer gets a CanvasGroup, and Upgrades later looks it up on this same object.
        Set(manager, "SafeArea_Make", Add<UI_Make>("Canvas/SafeArea_Make", false).gameObject);
        Add<CanvasGroup>("Canvas/SafeArea_Make/Footer");
        Fill(Make("Canvas/SafeArea_Make").GetComponent<UI_Make>());
        Set(manager, "SafeArea_Field", Add<UI_Field>("Canvas/SafeArea_Field", false).gameObject);
        Add<CanvasGroup>("Canvas/SafeArea_Field/Footer");
        Add<Image>("Canvas/SafeArea_Field/Footer").sprite = Asset<Sprite>("footer_field");
        Set(manager, "SafeArea_Cook", Add<UI_Cook>("Canvas/SafeArea_Cook", false).gameObject);
        // The three world roots start inactive and are handed over under their own names.
        foreach (string world in new[] { "World_Make", "World_Field", "World_Cook" })
            Set(manager, world, Make("Canvas/" + world, false));
        Set(manager, "Transition_Cooking", Make("Canvas/Transition_Cooking", false));
        Set(manager, "popMakeResult", Make("PopMain/popMakeResult", false));
        Baking(manager);
        FieldParts(manager);
        Upgrades();
        Orders();
        ToDos();
        Shops();
        Rewards(manager);
        Language();
        Screenshot();
        Version();
        Settings();
        Questions();
        TouchFeedback();
        Remodel(manager);
        Fashion();
        Music();
        PopupSounds();
        SideMenu();
        FirstTutorial(manager);
    }

    static void StatusBar()
    {
        // One counter for each of Coin, Heart and Ticket, each with its own tag.
        Counter("Coin", CountController.Type.Coin, "CoinCounter");
        Counter("Heart", CountController.Type.Heart, "HeartCounter");
        Counter("Ticket", CountController.Type.Ticket, "TicketCounter");
        Fill(Add<CountController_Stamp>("Canvas/SafeArea_Com/ui_StatusBar/Stamp"));
        Set(Add<IconStampCard>("Canvas/SafeArea_Com/ui_StatusBar/Stamp/gIconCard"), "txt_Count",
            Add<Text>("Canvas/SafeArea_Com/ui_StatusBar/Stamp/gIconCard/txt_Count"));
    }

    /// <summary>
    /// Builds one counter under ui_StatusBar/name. It sets the counter's type, an icon whose sprite
    /// is icon_ plus the name (icon_Coin for Coin), and an fx_Smoke child that starts inactive.
    /// </summary>
    static void Counter(string name, CountController.Type type, string tag)
    {
        string path = "Canvas/SafeArea_Com/ui_StatusBar/" + name;
        CountController counter = Add<CountController>(path);
        counter.tag = tag;
        Set(counter, "type", type);
        Image icon = Add<Image>(path + "/gImgIcon");
        icon.sprite = Asset<Sprite>("icon_" + name);
        Set(counter, "gImgIcon", icon.gameObject);
        Set(counter, "fx_Smoke", Make(path + "/fx_Smoke", false));
        Fill(counter);
    }
}
