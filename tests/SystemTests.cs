/*
 * Checks system-wide features in the main scene: language switching, screenshots and sharing,
 * version and store update messages, message popups, clock changes, settings, help popups, press
 * effects, shop music, the first-run tutorial, touch blocking during screen moves and the side
 * menu. Tests that set environment variables clear them in finally, so later tests start without
 * them. Output with no visible UI, such as ad, vibration and open-url calls, is checked through
 * the text that Player.Printed captures while its action runs. Talk is the shared helper the
 * tutorial test uses to tap through each dialogue.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SystemTests
{
    [Fact]
    public void ALanguageChangeRelabelsTheTextsAndFlagsAndClosesThePopup()
    {
        using (Player player = new Player())
        {
            const string button = "Canvas/SafeArea_Com/ui_SubButtons/btnLanguage";
            player.LaunchPastTutorial();
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnMenu");
            player.Wait(0.5f);
            player.Tap(button);
            player.Wait(1f);
            // The language list labels each language in its own script.
            Assert.Contains("btn_ko/Text: \"한국어\"", player.Show("CoverManager/popLanguage"));
            player.Tap("CoverManager/popLanguage/btn_jp");
            player.Wait(1f);
            // Choosing jp stores it and closes the popup. The checks below then find the menu
            // button relabelled with its jp flag only, and the hall's no-entry sign switched to
            // its jp child.
            Assert.Equal("jp", DB.D_Localize);
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnMenu");
            player.Wait(0.5f);
            Assert.Contains(button + "/Text: \"言語\"", player.Show(button));
            Assert.Contains(button + "/Flag/jp", player.Show(button));
            Assert.DoesNotContain("Flag/en", player.Show(button));
            Assert.DoesNotContain("popLanguage", player.Show("CoverManager"));
            Assert.Contains("NoEnter/jp", player.Show("Canvas/World_Hall/EatIn/NoEnter"));
        }
    }

    [Fact]
    public void TheCameraTakesAPictureAndSharesIt()
    {
        using (Player player = new Player())
        {
            player.LaunchPastTutorial();
            // Printed captures the console output of the camera tap, where the ad layer reports
            // that the banner is hidden.
            string printed = Player.Printed(() =>
            {
                player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnCamera");
                player.Wait(1f);
            });
            Assert.Contains("[ad] banner hidden", printed);
            // After the shot, the screenshot is kept and the share popup opens with its caption.
            // The status bar is fully visible again.
            Assert.NotNull(CD.C_Screenshot);
            Assert.Contains("txtDescription: \"Baking at my bakery!\"", player.Show("PopMain/popShare"));
            Assert.Equal(1f, GameObject.Find("Canvas/SafeArea_Com/ui_StatusBar").GetComponent<CanvasGroup>().alpha);
            player.Tap("PopMain/popShare/btnShare");
            player.Wait(1f);
            // Sharing writes the picture as image.png under the persistent data path.
            Assert.True(File.Exists(Application.persistentDataPath + "/image.png"));
        }
    }

    [Fact]
    public void AnUpdatedAppSaysSoOnceAndShowsItsVersion()
    {
        using (Player player = new Player())
        {
            player.Launch(Scenes.Main);
            Player.PastTutorial();
            DB.D_GameVersion = "1.9.0";
            // As text, 1.10.0 sorts before 1.9.0, so this pair checks that the versions are
            // compared part by part.
            Environment.SetEnvironmentVariable("UNITY_APP_VERSION", "1.10.0");
            try
            {
                player.Launch(Scenes.Main);
                player.Wait(2f);
                Assert.Contains("popUpdateMessage/txtDescription", player.Show("PopSub/popUpdateMessage"));
                // The stored version moves up to the running one, and the relaunch below then
                // shows no message.
                Assert.Equal("1.10.0", DB.D_GameVersion);
                player.Tap("PopSub/popUpdateMessage/btnClose");
                player.Wait(1f);
                player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnMenu");
                player.Wait(0.5f);
                // The side menu shows the running version, with Ver in front.
                Assert.Contains("txtVersion: \"Ver 1.10.0\"", player.Show("Canvas/SafeArea_Com/ui_SubButtons"));
                player.Launch(Scenes.Main);
                player.Wait(2f);
                Assert.DoesNotContain("popUpdateMessage", player.Show("PopSub"));
            }
            finally { Environment.SetEnvironmentVariable("UNITY_APP_VERSION", null); }
        }
    }

    [Fact]
    public void ANewerVersionInTheStoreAsksForTheUpdateOnReturn()
    {
        using (Player player = new Player())
        {
            Environment.SetEnvironmentVariable("UNITY_APP_VERSION", "1.9.0");
            try
            {
                // The hook makes the store report 1.10.0 while the app runs 1.9.0.
                player.LaunchPastTutorial(() => DB.S_RemoteAppVersion = "1.10.0");
                // A pause followed by a resume plays out leaving the app and coming back. Three
                // seconds later the update message is up.
                Engine.Pause(true);
                Engine.Pause(false);
                player.Wait(3f);
                Assert.Contains("txt_Title: \"Update\"", player.Show("CoverManager/popMessage"));
            }
            finally { Environment.SetEnvironmentVariable("UNITY_APP_VERSION", null); }
        }
    }

    [Fact]
    public void AMessageWithAnAnswerStaysOpenUntilAnswered()
    {
        using (Player player = new Player())
        {
            player.LaunchPastTutorial();
            bool answered = false;
            // PopMessage takes the answer callback, the title, the text and the button labels.
            // With two labels, the second one labels the g_Yes button.
            PopClass.PopMessage(() => answered = true, "Title", "Words", "No", "Yes");
            player.Wait(1f);
            Assert.Contains("popMessage/g_Yes/Text: \"Yes\"", player.Show("CoverManager/popMessage"));
            player.Tap("CoverManager/popMessage/g_Yes");
            // The callback runs during the tap itself, before any wait.
            Assert.True(answered);
            player.Wait(1f);
            // With only the No label, the popup still opens and shows its text.
            PopClass.PopMessage(() => answered = false, "Title", "Only no", "No");
            player.Wait(1f);
            Assert.Contains("txt_Description: \"Only no\"", player.Show("CoverManager/popMessage"));
        }
    }

    [Fact]
    public void AClockMovedWhileAwayStopsTheLoginBonus()
    {
        using (Player player = new Player())
        {
            player.LaunchPastTutorial();
            // A pause and resume with no clock change leaves the time-traveller flag off.
            Engine.Pause(true);
            Engine.Pause(false);
            player.Wait(0.5f);
            Assert.False(DB.F_TimeTraveler);

            // With a difference of 60 set before the next return, the player is flagged as a time
            // traveller. The login bonus popup then offers no get button.
            DB.F_DifferenceTime = 60;
            Engine.Pause(true);
            Engine.Pause(false);
            player.Wait(3f);
            Assert.True(DB.F_TimeTraveler);
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnMenu");
            player.Wait(0.5f);
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnLoginBonus");
            player.Wait(1f);
            Assert.DoesNotContain("btnGet", player.Show("PopMain/popLoginBonus"));
        }
    }

    [Fact]
    public void TheSettingsKeepTheVolumesAndVibrationAndOpenTheLinks()
    {
        using (Player player = new Player())
        {
            const string pop = "PopMain/popSetting";
            player.LaunchPastTutorial();
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnMenu");
            player.Wait(0.5f);
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnSetting");
            player.Wait(1f);
            // Setting the slider's value directly is enough for 3 to be stored as the BGM volume.
            GameObject.Find(pop + "/sliderBGM").GetComponent<UnityEngine.UI.Slider>().value = 3;
            // The vibration switch is read first, so the check below holds whichever way it
            // starts.
            bool vibration = DB.Val(DB.D_Volume, "Vibration") != 0;
            string printed = Player.Printed(() =>
            {
                player.Wait(0.5f);
                player.Tap(pop + "/Vibration/btn_Switch");
                player.Tap(pop + "/btnPrivacyPolicy");
                player.Tap(pop + "/btnFeedback");
                player.Tap(pop + "/btnNews");
                // Each link button prints an open-url line, and Printed collects all three.
                player.Tap(pop + "/btnClose");
                player.Wait(1f);
            });
            Assert.Equal(3, DB.Val(DB.D_Volume, "BGM"));
            Assert.Equal(vibration ? 0 : 1, DB.Val(DB.D_Volume, "Vibration"));
            Assert.Contains("[open url] http://studio.example/privacy_policy/", printed);
            Assert.Contains("[open url] http://studio.example/form/fairybakery/?ver=1.0.0(a_", printed);
            Assert.Contains("[open url] http://studio.example/news/", printed);
        }
    }

    [Fact]
    public void TheQuestionButtonsExplainTheGoldTicketAndTheRenewal()
    {
        using (Player player = new Player())
        {
            const string scroll = "PopMain/popShop/Scroll";
            // The ticket and stamp shop greetings are marked seen before the launch.
            player.LaunchPastTutorial(() => { EventClass.Set("Tutorial_TicketShop"); EventClass.Set("Tutorial_StampShop"); });
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnShop");
            player.Wait(1f);
            player.Tap(scroll + "/Fukubiki/GoldTicket/btnQuestion");
            player.Wait(0.5f);
            Assert.Contains("txt_Description: \"A gold ticket spins", player.Show("CoverManager/popCheck"));
            Assert.Contains("img_Thumbnail: [gold_ticket_set]", player.Show("CoverManager/popCheck"));
            // No closes the gold ticket's explanation before the renewal's question button is
            // tapped.
            player.Tap("CoverManager/popCheck/gButtonPanel/g_No");
            player.Wait(0.5f);
            player.Tap(scroll + "/Ticket/btnQuestion");
            player.Wait(0.5f);
            Assert.Contains("txt_Description: \"Watch a video to renew", player.Show("CoverManager/popCheck"));
        }
    }

    [Fact]
    public void TabsVibrateOnlyWhenVibrationIsOnAndTheOwnerSquashesOnATap()
    {
        using (Player player = new Player())
        {
            player.Launch(Scenes.Main);
            Player.PastTutorial();
            // Each pass stores the vibration setting and relaunches. Only the pass with 1 prints a
            // light vibration for the tab tap.
            foreach (int vibration in new[] { 1, 0 })
            {
                DB.D_Volume = DB.Val(DB.D_Volume, "Vibration", vibration);
                player.Launch(Scenes.Main);
                player.Wait(1f);
                string printed = Player.Printed(() => player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Make"));
                Assert.Equal(vibration == 1, printed.Contains("[vibrate] light"));
                player.Wait(1f);
            }
            player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Hall");
            player.Wait(1f);
            // The owner squashes on a tap: its x scale differs from 1 after 0.1 seconds and is
            // back at 1 by 0.6 seconds.
            Transform owner = GameObject.Find("Canvas/World_Hall/Area_Character/Master").transform;
            player.Tap("Canvas/World_Hall/Area_Character/Master");
            player.Wait(0.1f);
            Assert.NotEqual(1f, owner.localScale.x);
            player.Wait(0.5f);
            Assert.Equal(1f, owner.localScale.x);
        }
    }

    [Fact]
    public void EachPressPartShowsItsEffect()
    {
        using (Player player = new Player())
        {
            const string shop = "Canvas/SafeArea_Com/ui_SubButtons/btnShop";
            const string buy = "PopMain/popShop/Scroll/Market/Total/btn_Buy";
            const string no = "CoverManager/popCheck/gButtonPanel/g_No";
            player.LaunchPastTutorial(() => { DB.D_Coin = 500; EventClass.Set("Tutorial_CoinShop"); });
            // Press and Release split a tap so the pressed state can be seen. A pressed side
            // button scales to 0.95, checked to three decimals.
            Assert.True(Engine.Press(shop));
            player.Wait(0.3f);
            Assert.Equal(0.95f, GameObject.Find(shop).transform.localScale.x, 3);
            Assert.True(Engine.Release(shop));
            player.Wait(1f);

            // One flour in the bag enables the buy button, so pressing it prints a light
            // vibration.
            player.Tap("PopMain/popShop/Scroll/Market/Content/i_flour/btnPlus");
            Assert.Contains("[vibrate] light", Player.Printed(() => Engine.Press(buy)));
            Engine.Release(buy);
            player.Wait(0.5f);
            // The No button's label drops 4 units while pressed and returns on release, and the
            // release plays se_tap.
            Transform label = GameObject.Find(no + "/Text").transform;
            float rest = label.localPosition.y;
            Assert.True(Engine.Press(no));
            Assert.Equal(rest - 4f, label.localPosition.y);
            Assert.True(Engine.Release(no));
            Assert.Equal(rest, label.localPosition.y);
            Assert.Equal("se_tap", M_Audio.instance.transform.Find("SE").GetComponent<AudioSource>().lastOneShot.name);
            player.Wait(1f);

            player.Tap("PopMain/popShop/btnClose");
            player.Wait(1f);
            player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Make");
            player.Wait(1f);
            player.Tap("Canvas/World_Make/Kitchen");
            player.Wait(0.5f);
            player.Tap("PopMain/popRecipeList/btnRecipeBook");
            player.Wait(1f);
            // A recipe in the book vibrates on press and plays Click on release.
            Assert.Contains("[vibrate] light", Player.Printed(() => Engine.Press("PopMain/popRecipeBook/Scroll/Mini")));
            Assert.True(Engine.Release("PopMain/popRecipeBook/Scroll/Mini"));
            Assert.Equal("Click", M_Audio.instance.transform.Find("SE").GetComponent<AudioSource>().lastOneShot.name);
        }
    }

    [Fact]
    public void TheShopPlaysItsOwnMusicAndHidesTheCameraWhileOpen()
    {
        using (Player player = new Player())
        {
            player.LaunchPastTutorial(() => EventClass.Set("Tutorial_CoinShop"));
            // The BGM source is taken before the shop opens. It plays Shop while the shop is open
            // and the stored D_BGM clip after closing, and the camera button is hidden only while
            // the shop is open.
            AudioSource music = M_Audio.instance.transform.Find("BGM").GetComponent<AudioSource>();
            player.Tap("Canvas/SafeArea_Com/ui_SubButtons/btnShop");
            player.Wait(1f);
            Assert.Equal("Shop", music.clip.name);
            Assert.DoesNotContain("btnCamera", player.Show("Canvas/SafeArea_Com/ui_SubButtons"));
            player.Tap("PopMain/popShop/btnClose");
            player.Wait(1f);
            Assert.Equal(DB.D_BGM, music.clip.name);
            Assert.Contains("btnCamera", player.Show("Canvas/SafeArea_Com/ui_SubButtons"));
        }
    }

    /// <summary>Waits for the tutorial's dialogue and taps through it until it closes.</summary>
    static void Talk(Player player)
    {
        player.Wait(3f);
        // The cap of 40 lines ends the loop if the dialogue never closes. Each tap waits 1.2
        // seconds for the next line.
        for (int line = 0; line < 40 && GameObject.Find("PopTutorial/popFirstEvent") != null; line++)
        {
            player.Tap("PopTutorial/popFirstEvent/Message");
            player.Wait(1.2f);
        }
    }

    [Fact]
    public void TheFirstRunTutorialTeachesTheDayAndEndsOnce()
    {
        using (Player player = new Player())
        {
            player.Launch(Scenes.Main);
            // Seven seconds into the first launch the side menu is still hidden.
            player.Wait(7f);
            Assert.DoesNotContain("ui_SubButtons", player.Show("Canvas/SafeArea_Com"));
            Talk(player);
            player.Tap("PopTutorial/popButtonKitchen/g_Make");
            Talk(player);
            player.Tap("PopTutorial/popButtonFarm/g_Field");
            Talk(player);
            // All ten wheat plots of the first field are tapped.
            for (int w = 0; w < 10; w++) player.Tap("Canvas/World_Field/Ground@0/g_Ground/Wheat_" + w);
            player.Wait(3f);
            Talk(player);
            player.Tap("PopTutorial/popButtonKitchen/g_Make");
            Talk(player);
            BakingTests.StartCookingMini(player);
            // Kneading ends after three graded taps, or two misses; in the tutorial every result is Good.
            for (int tap = 0; tap < 4 && GameObject.Find("Canvas/SafeArea_Cook/gBtnTapDough") != null; tap++)
            {
                player.Tap("Canvas/SafeArea_Cook/gBtnTapDough");
                player.Wait(1.3f);
            }
            player.Wait(3f);
            player.Tap("Canvas/SafeArea_Cook/ResultButtons/gr_GoodButtons/btnOven");
            player.Wait(0.5f);
            player.Tap("PopMain/popMakeResult/Oven_0/g_Level_1/on");
            Talk(player);
            player.Tap("PopSub/popManuel/btnClose");
            // The oven bakes by the device's clock, which the stepped play does not move: its quick bake ends the wait.
            GameObject.Find("Canvas/World_Make/Oven_0").GetComponent<Oven>().bQuickBake = true;
            player.Wait(2.5f);
            player.Tap("Canvas/World_Make/Oven_0");
            player.Wait(4f);
            player.Tap("PopSub/popOvenComplete/Result/gBtnInStorage");
            Talk(player);
            player.Tap("PopTutorial/popButtonHall/g_Hall");
            player.Wait(2f);
            player.Tap("Canvas/World_Hall/hall_Basket/Basket_0");
            player.Wait(1f);
            player.Tap("PopQuick/PopQuick/gNull/btnStorage");
            player.Wait(1f);
            player.Tap("PopMain/popStorage/Storage_Lv0/bread_0/g_Button");
            Talk(player);
            // The tutorial flag is still off after the bread is stored. It is set only after the
            // to-do list talk.
            Assert.False(EventClass.GetBool("Tutorial"));
            player.Tap("PopTutorial/popButtonTodo/ui_TodoList");
            Talk(player);

            Assert.True(EventClass.GetBool("Tutorial"));
            Assert.Contains("ui_SubButtons/btnCamera", player.Show("Canvas/SafeArea_Com"));
            Assert.Contains("popLoginBonus", player.Show("PopMain"));
            Assert.Contains("Area_Character/Master", player.Show("Canvas/World_Hall"));
            Assert.DoesNotContain("FirstOwner", player.Show("Canvas/World_Hall"));
            // The hall's first basket ends with a count of 10.
            Assert.Contains("Basket_0/txt_Count: \"10\"", player.Show("Canvas/World_Hall/hall_Basket"));

            // A later launch starts where the tutorial left the player.
            player.Launch(Scenes.Main);
            // Twelve seconds is more than the seven the first launch waited, and the first-event
            // dialogue still does not come back.
            player.Wait(12f);
            Assert.DoesNotContain("popFirstEvent", player.Show("PopTutorial"));
        }
    }

    [Fact]
    public void ATouchDuringAScreenMoveGoesToTheTouchBlock()
    {
        using (Player player = new Player())
        {
            // The move into the hall at launch shows the hall's character.
            player.Launch(Scenes.Main);
            Assert.Contains("g_Hall: [transition_hall]", player.Show("Canvas/gr_Transition"));
            player.LaunchPastTutorial();
            player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Field");
            // The hall tap comes while the move to the field is running. Engine.Tap reports that
            // it landed, CoveredBy names the touch block, and the screen stays on Field.
            Assert.True(Engine.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Hall"));
            Assert.Equal("CoverManager/TouchBlock", Engine.CoveredBy);
            player.Wait(2f);
            Assert.Equal("Field", CD.C_ScreenName);
        }
    }

    [Fact]
    public void TheSideMenuFoldsAndOfflineFadesItsLoginBonus()
    {
        using (Player player = new Player())
        {
            const string menu = "Canvas/SafeArea_Com/ui_SubButtons";
            player.LaunchPastTutorial();
            // The side menu starts folded, with the stamp video button shown and the settings
            // button hidden.
            Assert.DoesNotContain("btnSetting", player.Show(menu));
            Assert.Contains("btnStampVideo", player.Show(menu));
            player.Tap(menu + "/btnMenu");
            player.Wait(0.5f);
            Assert.Contains("btnSetting", player.Show(menu));
            Assert.Equal(1f, GameObject.Find(menu + "/btnLoginBonus").GetComponent<CanvasGroup>().alpha);
            // Any touch while it is open folds it again.
            player.Tap("Canvas/SafeArea_Com/ui_MainButtons/g_Make");
            player.Wait(1f);
            Assert.DoesNotContain("btnSetting", player.Show(menu));

            // Reachability is set to none inside try, so the variable is cleared even if an
            // assertion fails. The login bonus then shows fully faded and cannot be tapped.
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", "NotReachable");
            try
            {
                player.Tap(menu + "/btnMenu");
                player.Wait(0.5f);
                GameObject bonus = GameObject.Find(menu + "/btnLoginBonus");
                Assert.Equal(0f, bonus.GetComponent<CanvasGroup>().alpha);
                Assert.False(bonus.GetComponent<UnityEngine.UI.Button>().interactable);
            }
            finally { Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null); }
        }
    }
}
