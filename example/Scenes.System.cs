/*
 * Attaches the Main scene's system components by path and passes their members to Set by name, as
 * the shop setup does. LanguageButtons reaches into the popup under CoverManager rather than the
 * scene's Canvas. Languages drives both the language popup's buttons and the flag images, so each
 * code needs a btn_ child there, a flag child and a flag_ sprite. Settings resolves two non-public
 * nested enums by reflection from plain strings, and several methods build on the Shop path.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's system parts: the language button with its flag, the camera and its share popup, the version checks and label, the clock guard, the settings popup with its sliders and links, the question buttons, the touch feedback on the screen tabs and the owner, the side menu, the popups' sounds and music; the language popup's buttons, kept by the cover that lives through scene loads.</summary>
public static partial class Scenes
{
    static readonly string[] Languages = { "jp", "en", "zh_cn", "zh_tw", "ko" };

    static void LanguageButtons()
    {
        // The PopLanguageCode is read back with GetComponent, not added here, so the popup needs
        // it before this runs; otherwise pop is null and a tap would throw.
        PopLanguageCode pop = Make("CoverManager/popLanguage").GetComponent<PopLanguageCode>();
        foreach (string code in Languages)
        {
            string language = code;
            Wire(Make("CoverManager/popLanguage/btn_" + code, true), () => pop.SetLanguageCode(language));
            Add<Text>("CoverManager/popLanguage/btn_" + code + "/Text");
            // The label gets both a Text and a LocalizeLanguageButton; sData is LanguageName and
            // sCode the button's own code, so btn_ko gets sCode ko.
            LocalizeLanguageButton name = Add<LocalizeLanguageButton>("CoverManager/popLanguage/btn_" + code + "/Text");
            Set(name, "sData", "LanguageName");
            Set(name, "sCode", code);
        }
    }

    /// <summary>
    /// Gives the language button OpenLocalizeSetting, a localized label and one flag image per
    /// language.
    /// </summary>
    static void Language()
    {
        const string button = "Canvas/SafeArea_Com/ui_SubButtons/btnLanguage";
        Add<OpenLocalizeSetting>(Wire(button, null));
        Add<Text>(button + "/Text");
        Set(Add<LocalizeText>(button + "/Text"), "sData", "Language");
        LocalizeObjectSelect flag = Add<LocalizeObjectSelect>(button + "/Flag");
        foreach (string code in Languages)
        {
            Add<Image>(button + "/Flag/" + code, false).sprite = Asset<Sprite>("flag_" + code);
            // Member names swap zh_ for ch_: zh_cn goes to ch_cn and zh_tw to ch_tw, while jp, en
            // and ko keep their names.
            Set(flag, code.Replace("zh_", "ch_"), Make(button + "/Flag/" + code));
        }
    }

    /// <summary>
    /// btnCamera calls ScreenShotSave and the share popup's btnShare calls ScreenShotShare; the
    /// status bar and the hall each get a CanvasGroup, and their objects are passed to the camera
    /// component.
    /// </summary>
    static void Screenshot()
    {
        SocialConnector.ScreenshotShare camera = Add<SocialConnector.ScreenshotShare>("Canvas/Screenshot");
        Set(camera, "uiBtnCamera", Wire("Canvas/SafeArea_Com/ui_SubButtons/btnCamera", camera.ScreenShotSave));
        Set(camera, "gTitleLogo", Make("Canvas/Screenshot/gTitleLogo", false));
        Add<Image>("Canvas/Screenshot/gTitleLogo").sprite = Asset<Sprite>("title_g_LogoTitle");
        Set(camera, "uiComHeader", Add<CanvasGroup>("Canvas/SafeArea_Com/ui_StatusBar").gameObject);
        Set(camera, "uiHall", Add<CanvasGroup>("Canvas/SafeArea_Hall").gameObject);

        const string pop = "PopMain/popShare";
        PopShare share = Add<PopShare>(Popup(pop));
        Set(share, "imgThumbnail", Add<Image>(pop + "/imgThumbnail"));
        Set(share, "txtDescription", Add<Text>(pop + "/txtDescription", false).gameObject);
        Set(Add<LocalizeText>(pop + "/txtDescription", false), "sData", "Share_Text");
        // The camera component receives the share popup as a GameObject once PopShare is attached.
        Set(camera, "PopShare", share.gameObject);
        Wire(pop + "/btnShare", camera.ScreenShotShare);
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
    }

    /// <summary>
    /// Puts M_Version, NtpChecker, NetworkChecker and VersionCheck on GameManager, gives
    /// VersionCheck the update popup, and adds the version label under the language button.
    /// </summary>
    static void Version()
    {
        Add<M_Version>("GameManager");
        Add<NtpChecker>("GameManager");
        Add<NetworkChecker>("GameManager");
        const string pop = "PopSub/popUpdateMessage";
        Set(Add<VersionCheck>("GameManager"), "PopUpdateMessage", Popup(pop));
        Add<Text>(pop + "/txtDescription");
        Set(Add<LocalizeText>(pop + "/txtDescription"), "sData", "Updated_Text");
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
        Add<Text>("Canvas/SafeArea_Com/ui_SubButtons/btnLanguage/txtVersion");
        Add<AppVersionView>("Canvas/SafeArea_Com/ui_SubButtons/btnLanguage/txtVersion");
    }

    static void Settings()
    {
        const string pop = "PopMain/popSetting";
        Popup(pop);
        Add<TapPopOpen>(Wire("Canvas/SafeArea_Com/ui_SubButtons/btnSetting", null)).s_PopName = "popSetting";
        foreach (string type in new[] { "BGM", "SE" })
        {
            Slider slider = Add<Slider>(pop + "/slider" + type);
            slider.maxValue = 10;
            VolumeSlider volume = Add<VolumeSlider>(pop + "/slider" + type);
            Set(volume, "slider", slider);
            // VolumeType is a non-public nested enum of VolumeSlider, found by reflection and
            // parsed from the loop string, so BGM and SE must be its member names. GetNestedType
            // returns null if the type is missing or public, and Enum.Parse then throws.
            Set(volume, "volumeType", Enum.Parse(volume.GetType().GetNestedType("VolumeType", BindingFlags.NonPublic), type));
            Set(volume, "acSE", Asset<AudioClip>("se_volume"));
        }
        SwitchSlider vibration = Add<SwitchSlider>(pop + "/Vibration");
        Set(vibration, "img_Button", Add<Image>(pop + "/Vibration/btn_Switch"));
        Set(vibration, "btn_Switch", Wire(Make(pop + "/Vibration/btn_Switch"), vibration.Tap_Switch));
        Set(vibration, "st_ON", Asset<Sprite>("switch_on"));
        Set(vibration, "st_OFF", Asset<Sprite>("switch_off"));

        foreach (string link in new[] { "HomePage", "PrivacyPolicy", "Twitter_normefen", "Twitter_talrorel", "GoodsShop", "MessageForm" })
        {
            OpenWeb web = Add<OpenWeb>(Wire(pop + "/btn" + link, null));
            // Same pattern with OpenWeb's URL_Type: each of the six link names must be a member of
            // that enum, or Enum.Parse throws and the rest of Settings does not run.
            Set(web, "Open_Type", Enum.Parse(web.GetType().GetNestedType("URL_Type", BindingFlags.NonPublic), link));
        }
        // News uses OpenWebCustom with its URL given directly rather than through URL_Type.
        Set(Add<OpenWebCustom>(Wire(pop + "/btnNews", null)), "URL", "http://studio.example/news/");
        Add<OpenReview>(Wire(pop + "/btnReview", null));
        Add<OpenWebPost>(Wire(pop + "/btnFeedback", null));
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
    }

    /// <summary>
    /// Attaches the question buttons on the lottery's gold ticket and on the ticket shop, both
    /// under the Shop path.
    /// </summary>
    static void Questions()
    {
        Set(Add<QuestionButton>(Wire(Shop + "/Scroll/Fukubiki/GoldTicket/btnQuestion", null)), "GoldTicketSet", Asset<Sprite>("gold_ticket_set"));
        Add<Ticket_Button_Q_Refresh>(Wire(Shop + "/Scroll/Ticket/btnQuestion", null));
    }

    static void TouchFeedback()
    {
        foreach (string tab in new[] { "g_Hall", "g_Make", "g_Field" })
        {
            ButtonTapActions feedback = Add<ButtonTapActions>("Canvas/SafeArea_Com/ui_MainButtons/" + tab);
            Set(feedback, "sScreenName", "");
            Set(feedback, "acSE", Asset<AudioClip>("se_tap"));
        }
        // The single press parts, each on buttons of its kind: a press scale on the side buttons, a vibration on
        // the buy buttons, the whole feedback on the rows of a scroll list (the dialogs' answers are in CoverManager).
        foreach (string side in new[] { "btnShop", "btnCamera" }) Add<ButtonTapAnimation>("Canvas/SafeArea_Com/ui_SubButtons/" + side);
        foreach (string buy in new[] { Shop + "/Scroll/Market/Total/btn_Buy", "PopSub/popShopBuyTicket/btnBuy" }) Add<ButtonTaptic>(buy);
        // ScrollButtonActions goes on each bread row of the recipe book and on the ticket row
        // prefab that TicketShop uses as its template.
        foreach (string bread in Breads) Add<ScrollButtonActions>("PopMain/popRecipeBook/Scroll/" + bread);
        Add<ScrollButtonActions>("Prefabs/pf_TicketListItem");
        // The hall owner first gets a 2D collider, then TapOwner with the Hall screen name and its
        // tap sound.
        Add<BoxCollider2D>("Canvas/World_Hall/Area_Character/Master");
        TapOwner owner = Add<TapOwner>("Canvas/World_Hall/Area_Character/Master");
        Set(owner, "ScreenName", "Hall");
        Set(owner, "acTap", Asset<AudioClip>("se_owner"));
    }

    /// <summary>
    /// The side menu, folded at the start: the settings, language, inventory, purchasing and login bonus buttons
    /// slide out of the menu button; the stamp video stays, the shop and the camera stand outside it.
    /// </summary>
    static void SideMenu()
    {
        const string menu = "Canvas/SafeArea_Com/ui_SubButtons";
        UI_SubMenu side = Add<UI_SubMenu>(menu);
        string[] buttons = { "btnSetting", "btnLanguage", "btnInventory", "btnPurchasing", "btnLoginBonus", "btn_5", "btnStampVideo" };
        for (int n = 0; n < buttons.Length; n++)
        {
            // Buttons stack 60 units apart below the menu button: btnSetting at y -60, btnLanguage
            // at -120, down to btnStampVideo at -420.
            Make(menu + "/" + buttons[n]).transform.localPosition = new Vector3(0, -60 * (n + 1), 0);
            // Indexes 0 to 5 go to btn_0 through btn_5 and the seventh, btnStampVideo, to btn_Ad,
            // so the object btn_5 lands in the member btn_5.
            Set(side, n < 6 ? "btn_" + n : "btn_Ad", Make(menu + "/" + buttons[n]));
        }
        Add<CanvasGroup>(menu + "/btnLoginBonus");
        // The event button sits 60 units to the left of the menu button rather than below it.
        Make(menu + "/EventButton").transform.localPosition = new Vector3(-60, 0, 0);
        Set(side, "btn_Event", Make(menu + "/EventButton"));
        Set(side, "btn_Menu", Wire(menu + "/btnMenu", side.MenuButtonSwitch));
        Add<Image>(menu + "/btnMenu/batchEvent", false).sprite = Asset<Sprite>("badge");
        Set(side, "batchEvent", Make(menu + "/btnMenu/batchEvent"));
    }

    /// <summary>
    /// The shop switches music to Shop on opening and back to Default on closing and is linked to
    /// the camera button. The ad loading popup gets DisplayDownBGM, the settings popup gets open
    /// and close sounds, and the lottery popup a fanfare.
    /// </summary>
    static void PopupSounds()
    {
        DisplayChangeBGM music = Add<DisplayChangeBGM>(Shop);
        Set(music, "OpenBGM", "Shop");
        Set(music, "CloseBGM", "Default");
        Set(Add<DisplayCameraButton>(Shop), "gBtnCamera", Make("Canvas/SafeArea_Com/ui_SubButtons/btnCamera"));
        Add<DisplayDownBGM>("PopSub/popAdLoading");
        DisplaySE sounds = Add<DisplaySE>("PopMain/popSetting");
        Set(sounds, "OpenSE", Asset<AudioClip>("se_open"));
        Set(sounds, "CloseSE", Asset<AudioClip>("se_close"));
        Set(Add<DisplayAudio>("PopSub/popLottery"), "acShow", Asset<AudioClip>("se_fanfare"));
    }
}
