/*
 * Builds the Main scene's reward features on top of the hall and the shop: the stamp video button,
 * the lottery machine and popup, the login bonus card, the heart fairy, the interstitial hooked to
 * the main tabs, the banner and the seasonal event. Rewards runs these in a fixed order.
 * RewardResult is the shared shape for gift popups and is used by the interstitial and heart fairy
 * results, while the event, lottery and login results set their parts by hand. Gift adds one gift
 * group to the lottery popup and stores it under the group's name.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's rewards: the stamp card and its video, the lottery, the login bonus, the heart fairy, the interstitial, the banner and the seasonal event.</summary>
public static partial class Scenes
{
    static void Rewards(UI_Manager manager)
    {
        const string menu = "Canvas/SafeArea_Com/ui_SubButtons";
        // The stamp video button carries its own Button, Image and Animator, and it is handed its
        // own object as gBtnAd.
        AdSabMenuVideoShow stampVideo = Add<AdSabMenuVideoShow>(menu + "/btnStampVideo");
        Add<Button>(stampVideo.gameObject);
        Add<Image>(stampVideo.gameObject).sprite = Asset<Sprite>("stamp_video");
        Add<Animator>(stampVideo.gameObject);
        Set(stampVideo, "ggTxtCount", Add<Text>(menu + "/btnStampVideo/ggTxtCount").gameObject);
        Set(stampVideo, "gBtnAd", stampVideo.gameObject);

        Lottery();
        LoginBonus();
        HeartFairy();

        // Every few screen moves offer an interstitial with a gift; the banner shows from the start.
        AdSceneMoveInterstitial interstitial = Add<AdSceneMoveInterstitial>("Event");
        // Each of the three main tab buttons calls AddAdPoint on the interstitial component that
        // lives on Event.
        foreach (string tab in new[] { "g_Hall", "g_Make", "g_Field" })
            Wire(Make("Canvas/SafeArea_Com/ui_MainButtons/" + tab), interstitial.AddAdPoint);
        // The interstitial's gift popup uses the shared RewardResult layout.
        RewardResult("PopSub/popInterstitialReward", Add<popInterstitialReward>(Popup("PopSub/popInterstitialReward")));
        Add<AdBannerShow>("Canvas/Banner");

        // The seasonal event: its dates decide whether its button ever shows; the button opens its challenges.
        Add<EventDayCheck>("GameManager");
        EventSubButtons events = Add<EventSubButtons>(menu);
        // The event button is wired to ClickEventButton and also carries a TapPopOpen for
        // popEvent.
        Set(events, "EventButton", Wire(menu + "/EventButton", events.ClickEventButton));
        Add<TapPopOpen>(menu + "/EventButton").s_PopName = "popEvent";
        SeasonalEvent();
    }

    /// <summary>
    /// The event's popup: its intro, opened once, and a challenge for each event bread that the heart shop's
    /// event list sells, with the furniture it gives.
    /// </summary>
    static void SeasonalEvent()
    {
        const string pop = "PopMain/popEvent";
        Add<EventManuelOpen>(Popup(pop));
        // There is one challenge row per event bread; for example, "Kuglov" sits at
        // PopMain/popEvent/List/Kuglov with BreadName "Kuglov". Each row's GetButton calls that
        // row's own ClickGetReward.
        foreach (string bread in new[] { "Yosei", "Kuglov", "Clock" })
        {
            string row = pop + "/List/" + bread;
            EventTodoListItem item = Add<EventTodoListItem>(row);
            Set(item, "BreadName", bread);
            Set(item, "SliderMeter", Add<Slider>(row + "/SliderMeter"));
            Set(item, "GetButton", Wire(row + "/GetButton", item.ClickGetReward));
            Add<Image>(row + "/imgComplete", false).sprite = Asset<Sprite>("challenge_complete");
            Fill(item);
        }
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));

        const string message = "PopSub/popEventMessage";
        Add<Image>(Popup(message)).sprite = Asset<Sprite>("event_message");
        Add<PopButtonClose>(Wire(message + "/btnClose", null));

        const string result = "PopSub/popEventRewardResult";
        // This result sets its parts by hand rather than through RewardResult: the thumbnail goes
        // in as the Image itself, and it also gets the se_get clip.
        popEventRewardResult got = Add<popEventRewardResult>(Popup(result));
        Set(got, "saRewardImage", RewardAtlas);
        Set(got, "imgThumbnail", Add<Image>(result + "/imgThumbnail"));
        Set(got, "txtDescription", Add<Text>(result + "/txtDescription"));
        Set(got, "acGet", Asset<AudioClip>("se_get"));
        Add<PopButtonClose>(Wire(result + "/btnClose", null));
    }

    /// <summary>A gift popup: its picture, words, count and sparkles, and a close button.</summary>
    static void RewardResult(string path, Component pop)
    {
        // Every gift popup passed in gets the reward atlas, the thumbnail object and four effect
        // objects under their own names, then Fill, and then its close button.
        Set(pop, "saRewardImage", RewardAtlas);
        Set(pop, "imgThumbnail", Add<Image>(path + "/imgThumbnail").gameObject);
        foreach (string fx in new[] { "FX_Shine", "gr_Glitter", "fxSpark", "fx_Smoke" })
            Set(pop, fx, Add<Image>(path + "/" + fx, false).gameObject);
        Fill(pop);
        Add<PopButtonClose>(Wire(path + "/btnClose", null));
    }

    static void Lottery()
    {
        const string corner = Shop + "/Scroll/Fukubiki";
        StampShopButton machine = Add<StampShopButton>(corner);
        Set(machine, "sa_s_ball", Asset<SpriteAtlas>("small_balls"));
        Set(machine, "g_ball", Add<Image>(corner + "/g_ball").gameObject);
        Set(machine, "aniGaraGara", Add<Animator>(corner + "/GaraGara"));
        // The stamp cards the lottery shows, refreshed on each spin.
        Add<Image>(corner + "/g_Stamp").sprite = Asset<Sprite>("icon_stamp_card");
        // The stamp card icon gets its count text, and its object is also stored on the machine as
        // g_Stamp.
        Set(Add<IconStampCard>(corner + "/g_Stamp"), "txt_Count", Add<Text>(corner + "/g_Stamp/txt_Count"));
        Set(machine, "g_Stamp", Make(corner + "/g_Stamp"));
        // Both the machine and, further down, the lottery popup (as scBack) take the FlowText on
        // the corner's Clerk.
        Set(machine, "csFlowText", Make(corner + "/Clerk").GetComponent<FlowText>());
        Fill(machine);
        Wire(corner + "/btnStamp", machine.Tap_Turn_Stamp);
        Wire(corner + "/btnCoin", machine.Tap_Turn_Coin);
        Wire(corner + "/btnCard", machine.OpenPopTicket);
        GoldTicketButton gold = Add<GoldTicketButton>(corner + "/GoldTicket");
        Set(gold, "goButton", Wire(corner + "/GoldTicket/goButton", gold.ClickUesTicket));
        Set(gold, "txtCount", Add<Text>(corner + "/GoldTicket/goButton/txtCount").gameObject);
        // The gift list button opens popGiftList, which is built at the end of this method.
        Add<TapPopOpen>(Wire(corner + "/btnGiftList", null)).s_PopName = "popGiftList";

        FX_Confetti confetti = Add<FX_Confetti>("FX/Confetti");
        Set(confetti, "psConfetti_L", Add<ParticleSystem>("FX/Confetti/psConfetti_L"));
        Set(confetti, "psConfetti_R", Add<ParticleSystem>("FX/Confetti/psConfetti_R"));

        const string pop = "PopSub/popLottery";
        popLottery lottery = Add<popLottery>(Popup(pop));
        Set(lottery, "sa_ColorBall", Asset<SpriteAtlas>("big_balls"));
        Set(lottery, "gImgColorBall", Add<Image>(pop + "/gImgColorBall").gameObject);
        FlowText words = Add<FlowText>(pop + "/Words");
        Set(words, "txtWord", Add<Text>(pop + "/Words/txtWord"));
        Set(lottery, "csFlowText", words);
        Set(lottery, "scBack", Make(Shop + "/Scroll/Fukubiki/Clerk").GetComponent<FlowText>());
        Set(lottery, "btnClose", Add<PopButtonClose>(Wire(pop + "/btnClose", null)).gameObject);
        foreach (string fx in new[] { "gFX_Smoke", "FX_Glitter", "FX_RotateShine", "fxSpark" })
            Set(lottery, fx, Add<Image>(pop + "/" + fx, false).gameObject);
        // Each Gift call adds the group's component and stores its object on the lottery under the
        // group's name. grCoin has to come first, because the next lines read its Gift_Coin back.
        Gift<Gift_Coin>(lottery, pop, "grCoin");
        foreach (string count in new[] { "txtCoin", "txtTicket", "txtHeart" })
            Set(Make(pop + "/grCoin").GetComponent<Gift_Coin>(), count, Add<Text>(pop + "/grCoin/" + count).gameObject);
        Set(Gift<Gift_Counter>(lottery, pop, "grCounter"), "gCounter", Add<Image>(pop + "/grCounter/gCounter").gameObject);
        Set(Gift<Gift_Small>(lottery, pop, "grSmall"), "gSmall", Add<Image>(pop + "/grSmall/gSmall").gameObject);
        Set(Gift<Gift_Fashion>(lottery, pop, "grFashion"), "gFashion", Add<Image>(pop + "/grFashion/gFashion").gameObject);
        Gift_Music music = Gift<Gift_Music>(lottery, pop, "grMusic");
        Set(music, "gPlayer", Add<Image>(pop + "/grMusic/gPlayer").gameObject);
        Set(music, "gMusic", Add<Image>(pop + "/grMusic/gMusic").gameObject);
        Gift<Gift_Premium>(lottery, pop, "grPremium");
        foreach (string poster in new[] { "paris_poster", "london_poster" })
            Add<Image>(pop + "/grPremium/" + poster, false).sprite = Asset<Sprite>(poster);
        // The lottery is filled only after every gift group and effect has been handed to it.
        Fill(lottery);

        const string list = "PopMain/popGiftList";
        Fill(Add<popGiftList>(Popup(list)));
        Add<PopButtonClose>(Wire(list + "/btnClose", null));
    }

    /// <summary>
    /// For the group "grMusic", this adds Gift_Music at PopSub/popLottery/grMusic, sets the
    /// lottery's grMusic to that object, and returns the component so the caller can give it its
    /// own parts.
    /// </summary>
    static T Gift<T>(popLottery lottery, string pop, string group) where T : Component
    {
        T gift = Add<T>(pop + "/" + group, false);
        Set(lottery, group, gift.gameObject);
        return gift;
    }

    static void LoginBonus()
    {
        Add<EventLoginBonus>("GameManager");
        // The sub-menu button opens popLoginBonus, which is built just below.
        Add<TapPopOpen>(Wire("Canvas/SafeArea_Com/ui_SubButtons/btnLoginBonus", null)).s_PopName = "popLoginBonus";
        const string pop = "PopMain/popLoginBonus";
        LoginBonusManager card = Add<LoginBonusManager>(Popup(pop));
        AdLoginBonusNext video = Add<AdLoginBonusNext>(pop);
        Set(card, "btnGet", Wire(pop + "/btnGet", card.Click_GetReward));
        Set(card, "btnAd", Wire(pop + "/btnAd", video.Click));
        // The video gets the ad button's object as Btn_Ad, and the card holds the same button,
        // which is wired to the video's Click.
        Set(video, "Btn_Ad", Make(pop + "/btnAd"));
        Set(card, "btnClose", Add<PopButtonClose>(Wire(pop + "/btnClose", null)).gameObject);
        // Days 1 to 3 each fill three card fields named after the day, for example Day2Get,
        // Day2Owner and Day2Icon.
        for (int day = 1; day <= 3; day++)
        {
            string path = pop + "/Day" + day;
            Set(card, "Day" + day + "Get", Add<Image>(path + "/Get", false).gameObject);
            // This reads back the Image added on the line above to give it the stamp sprite, and
            // the owner marker below does the same.
            Make(path + "/Get").GetComponent<Image>().sprite = Asset<Sprite>("stamp_got");
            Set(card, "Day" + day + "Owner", Add<Image>(path + "/Owner", false).gameObject);
            Make(path + "/Owner").GetComponent<Image>().sprite = Asset<Sprite>("owner_today");
            LoginBonus_RewardIcon icon = Add<LoginBonus_RewardIcon>(path + "/Icon");
            Add<Image>(icon.gameObject);
            // DayName joins the number and "Day", so day 1 gives "1Day".
            Set(icon, "DayName", day + "Day");
            Fill(icon);
            Set(card, "Day" + day + "Icon", icon.gameObject);
        }

        const string result = "PopSub/popLoginBonusResult";
        popLoginBonusResult got = Add<popLoginBonusResult>(Popup(result));
        // The login result takes the reward atlas and is filled without the RewardResult effects.
        Set(got, "saRewardImage", RewardAtlas);
        Fill(got);
        Add<PopButtonClose>(Wire(result + "/btnClose", null));
    }

    static void HeartFairy()
    {
        const string fairy = "Canvas/SafeArea_Hall/HeartFairy";
        HeartFairySystem system = Add<HeartFairySystem>(fairy);
        Add<HeartFairyMove>(fairy + "/gHeartFairy");
        Add<Image>(fairy + "/gHeartFairy").sprite = Asset<Sprite>("heart_fairy");
        // Tapping the fairy image calls the system's Click, and the same object is stored as
        // gHeartFairy.
        Set(system, "gHeartFairy", Wire(fairy + "/gHeartFairy", system.Click));
        Fill(system);

        const string result = "PopSub/popHeartFairyResult";
        popHeartFairyResult pop = Add<popHeartFairyResult>(Popup(result));
        // The two box images are added before RewardResult, so they are already in place when it
        // calls Fill.
        Add<Image>(result + "/Box_OFF").sprite = Asset<Sprite>("present_closed");
        Add<Image>(result + "/Box_ON", false).sprite = Asset<Sprite>("present_open");
        RewardResult(result, pop);
    }
}
