/*
 * Builds the field side of the Main scene: the flour machine with its flour prefab, three plots of
 * ten wheat each, the footer buttons, the upgrade popup with a row per plot, the shared upgrade
 * question and the fever show. Plot numbers 0 to 2 tie the pieces together: each plot's board,
 * each of its wheat and its upgrade row get the same GroundNumber, and World_Field_Event holds the
 * plots as Ground0 to Ground2. FieldParts runs the steps in order and ends with UpgradeCheck and
 * Fever, passing the UI_Manager to Fever.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The Main scene's field: the plots of wheat, the flour machine, the plot upgrades and the fever.</summary>
public static partial class Scenes
{
    /// <summary>
    /// This is the root path of the field world, and the machine and the plots hang under it.
    /// </summary>
    const string Field = "Canvas/World_Field";

    static void FieldParts(UI_Manager manager)
    {
        FlourMachine machine = Add<FlourMachine>(Field + "/FlourMachine");
        Set(machine, "slider", Add<Slider>(Field + "/FlourMachine/slider"));
        Add<Text>(Field + "/FlourMachine/gTxtCount");
        Add<SpriteRenderer>(Field + "/FlourMachine/g_machine").sprite = Asset<Sprite>("flour_machine");
        Add<SpriteRenderer>("Prefabs/pf_Flour").sprite = Asset<Sprite>("i_flour");
        Add<CreationFlour>("Prefabs/pf_Flour");
        // The machine is given the flour prefab itself, which was set up just above with its
        // sprite and CreationFlour.
        Set(machine, "g_Flour", Make("Prefabs/pf_Flour"));
        Fill(machine);

        Add<SpriteRenderer>("Prefabs/pf_Wheat_Sheaf").sprite = Asset<Sprite>("wheat_sheaf");
        Add<Wheat_Sheaf>("Prefabs/pf_Wheat_Sheaf");
        Add<SpriteRenderer>("Prefabs/pf_SpeedIcon").sprite = Asset<Sprite>("icon_speed_up");
        Add<Wheat_SpeedUp_FX>("Prefabs/pf_SpeedIcon");
        // The atlas is loaded once and handed to all thirty wheat below.
        SpriteAtlas wheatAtlas = Asset<SpriteAtlas>("wheat");

        World_Field_Event plots = Add<World_Field_Event>(Field);
        for (int n = 0; n < 3; n++)
        {
            // Plot n lives at Ground@n, so plot 2 is at Canvas/World_Field/Ground@2 and is stored
            // on World_Field_Event as Ground2.
            string plot = Field + "/Ground@" + n;
            Ground ground = Add<Ground>(plot);
            Set(plots, "Ground" + n, ground.gameObject);
            Board board = Add<Board>(plot + "/g_board");
            Add<Image>(board.gameObject).sprite = Asset<Sprite>("board_for_sale");
            Set(board, "txt_Level", Add<Text>(plot + "/g_board/txt_Level"));
            Set(board, "GroundNumber", n);
            Set(ground, "g_board", board.gameObject);
            Set(ground, "g_Ground", Make(plot + "/g_Ground"));
            // Each plot has ten plants, Wheat_0 to Wheat_9. Each is tagged Wheat and given its
            // plot number, the shared atlas, the flour machine's object and the two prefabs.
            for (int w = 0; w < 10; w++)
            {
                GameObject plant = Make(plot + "/g_Ground/Wheat_" + w);
                plant.tag = "Wheat";
                Add<SpriteRenderer>(plant);
                Wheat wheat = Add<Wheat>(plant);
                Set(wheat, "GroundNumber", n);
                Set(wheat, "at_Wheat", wheatAtlas);
                Set(wheat, "Wheat_Sheaf_Directory", machine.gameObject);
                Set(wheat, "cSpeedIcon", Make("Prefabs/pf_SpeedIcon"));
                Set(wheat, "cWheatSheaf", Make("Prefabs/pf_Wheat_Sheaf"));
            }
        }

        // The footer: the plot upgrades, the speed-up and the music note for the fever.
        const string footer = "Canvas/SafeArea_Field/Footer";
        // The speed-up button object is made first so the same object can later be given to every
        // upgrade row as btnSpeedUp.
        GameObject speedUp = Make(footer + "/btnSpeedUp");
        Wire(footer + "/btnSpeedUp", Add<Field_SpeedUp>(speedUp).TapSpeedUp);
        // These popup names match the popups built below at PopMain/popFieldUpGrade and
        // PopMain/popNotesDancers.
        Add<TapPopOpen>(Wire(footer + "/btnUpgrade", null)).s_PopName = "popFieldUpGrade";
        Add<TapPopOpen>(Wire(footer + "/btnNotes", null)).s_PopName = "popNotesDancers";

        GameObject upgrades = Popup("PopMain/popFieldUpGrade");
        Add<PopButtonClose>(Wire("PopMain/popFieldUpGrade/btnClose", null));
        for (int n = 0; n < 3; n++)
        {
            string row = "PopMain/popFieldUpGrade/Contents/Ground_" + n;
            GroundUpGrade upgrade = Add<GroundUpGrade>(row);
            Set(upgrade, "GroundNumber", n);
            // Levels run from 0 to 4 inclusive, so each row gets five level images, field_lv0 to
            // field_lv4.
            for (int level = 0; level <= 4; level++)
                Add<Image>(row + "/g_Level_" + level, false).sprite = Asset<Sprite>("field_lv" + level);
            Set(upgrade, "g_btnUpgrade", Wire(row + "/g_btnUpgrade", upgrade.Push_GroundUpGrade));
            Set(upgrade, "txt_Coin", Add<Text>(row + "/g_btnUpgrade/txt_Coin"));
            // Every row reads the PopContents from the one upgrades popup object and shares the
            // same World_Field_Event.
            Set(upgrade, "popContents", upgrades.GetComponent<PopContents>());
            Set(upgrade, "scWorldFieldEvent", plots);
            Set(upgrade, "btnSpeedUp", speedUp);
            // The row is filled only after all of its Set calls.
            Fill(upgrade);
        }

        UpgradeCheck();
        Fever(manager);
    }

    /// <summary>The shared question before an upgrade is paid for.</summary>
    static void UpgradeCheck()
    {
        const string path = "PopSub/popUpGradeCheck";
        PopUpGradeCheck check = Add<PopUpGradeCheck>(Popup(path));
        FlowText flow = Add<FlowText>(path + "/Message");
        Set(flow, "txtWord", Add<Text>(path + "/Message/txtWord"));
        Set(check, "scFlowText", flow);
        Set(check, "txtCost", Add<Text>(path + "/txtCost"));
        // The upgrade button both calls TapUpGrade and closes the popup, while cancel only closes
        // it.
        Add<PopButtonClose>(Wire(path + "/btnUpgrade", check.TapUpGrade));
        Add<PopButtonClose>(Wire(path + "/btnCancel", null));
    }

    static void Fever(UI_Manager manager)
    {
        const string fever = "Canvas/SafeArea_Fever";
        Fever_Event show = Add<Fever_Event>(fever, false);
        Set(show, "scUI_Manager", manager);
        Set(show, "aniBall", Add<Animator>(fever + "/grBall"));
        Add<Image>(fever + "/grBall").sprite = Asset<Sprite>("mirror_ball");
        // All five lights share the one "light" sprite.
        foreach (string light in new[] { "gSpotLight0", "gSpotLight1", "gSpotLight2", "gSpotLight3", "gMirrorBallLight" })
            Add<Image>(fever + "/" + light, false).sprite = Asset<Sprite>("light");
        Stage stage = Add<Stage>(fever + "/Stage");
        foreach (string dancer in new[] { "gCenter", "gPink", "gGreen", "gYellow", "gPurple" })
            Add<Image>(fever + "/Stage/" + dancer).sprite = Asset<Sprite>("dancer_" + dancer.Substring(1).ToLowerInvariant());
        Set(stage, "aniCharacter", Add<Animator>(fever + "/Stage/gCenter"));
        Fill(stage);
        // The stage goes to the show only after its own Fill, and the show is filled last, after
        // the spot lights.
        Set(show, "sc_Stage", stage);
        Spot_Light spots = Add<Spot_Light>(fever + "/Stage/SpotLights");
        for (int n = 0; n < 3; n++) Add<Image>(fever + "/Stage/SpotLights/g_Light_" + n).sprite = Asset<Sprite>("spot_light");
        Fill(spots);
        Fill(show);

        const string pop = "PopMain/popNotesDancers";
        popNotesDancers notes = Add<popNotesDancers>(Popup(pop));
        Set(notes, "UI_Manager", manager.gameObject);
        // The notes popup is given the UI_Manager's object and the fever root object itself.
        Set(notes, "SafeArea_Fever", Make(fever));
        AdNotesDancers video = Add<AdNotesDancers>(pop);
        Set(video, "gTxtCount", Add<Text>(pop + "/btnAd/gTxtCount").gameObject);
        // The notes button runs ClickNotes and closes the popup, while the ad button runs the
        // video's ClickAd without closing it.
        Add<PopButtonClose>(Wire(pop + "/btnNotes", notes.ClickNotes));
        Wire(pop + "/btnAd", video.ClickAd);
        Add<PopButtonClose>(Wire(pop + "/btnClose", null));
    }
}
