/*
 * UI tests for outfits, the record player and hall remodeling. Each test drives a Player that taps
 * scene paths, then reads the results back from the DB save fields and from the text that Show
 * renders. Every test seeds its save inside LaunchPastTutorial's callback, which runs between two
 * launches so that the second launch loads the seeded values. A Tap fails the test when nothing
 * active sits at the path or something covers it, so the Wait after each tap that opens a popup
 * gives the popup time to appear before the next tap.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DecorationTests
{
    [Fact]
    public void TheOwnerWearsTheChosenHatAndGlassesUntilReset()
    {
        using (Player player = new Player())
        {
            const string pop = "PopMain/popEditFashion";
            player.LaunchPastTutorial(() =>
            {
                // Both items are owned but not worn, false being the unworn value; the test later
                // expects exactly these two to turn true.
                DB.D_FashionHave = DB.Val(DB.D_FashionHave, "other@hat@cap", false);
                DB.D_FashionHave = DB.Val(DB.D_FashionHave, "other@glass@round", false);
            });
            player.Tap("Canvas/SafeArea_Hall/btnFashion");
            player.Wait(1f);
            // The hat list is already showing when the popup opens, so the cap is tapped straight
            // away, while the glasses need btnGlass and a short wait first.
            player.Tap(pop + "/scrollHat/Content/other@hat@cap");
            player.Tap(pop + "/btnGlass");
            player.Wait(0.5f);
            player.Tap(pop + "/scrollGlass/Content/other@glass@round");
            // The Owner preview inside the popup shows the chosen glasses before the popup is
            // closed.
            Assert.Contains("imgGlass: [round_1]", player.Show(pop + "/Owner"));
            player.Tap(pop + "/btnClose");
            player.Wait(1f);
            // Only worn entries are kept, and they are sorted, so the check holds whatever order
            // the dictionary keeps its keys in.
            Assert.Equal(new[] { "other@glass@round", "other@hat@cap" }, DB.D_FashionHave.Where(p => p.Value).Select(p => p.Key).OrderBy(k => k));
            // After closing, the hall character Master wears the same hat and glasses sprites as
            // the preview.
            string master = player.Show("Canvas/World_Hall/Area_Character/Master");
            Assert.Contains("gHat: [cap_1]", master);
            Assert.Contains("gGlass: [round_1]", master);

            player.Tap("Canvas/SafeArea_Hall/btnFashion");
            player.Wait(1f);
            // Reset takes everything off at once: no entry stays true and the preview loses its
            // hat image.
            player.Tap(pop + "/btnReset");
            Assert.DoesNotContain(DB.D_FashionHave, p => p.Value);
            Assert.DoesNotContain("imgHat", player.Show(pop + "/Owner"));
        }
    }

    [Fact]
    public void AnOwnedRecordPlaysAndTheOthersStayAway()
    {
        using (Player player = new Player())
        {
            const string pop = "PopMain/popEditSelectMusic";
            // Only jazz is owned, so records that are not owned, such as bossa_nova, must be
            // missing from the popup.
            player.LaunchPastTutorial(() => DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, "other@music@jazz", 1));
            player.Tap("Canvas/World_Hall/RecordPlayer");
            player.Wait(1f);
            Assert.DoesNotContain("bossa_nova", player.Show(pop));
            player.Tap(pop + "/Records/jazz");
            player.Wait(1f);
            // Both the saved track and the clip actually loaded on the BGM AudioSource must switch
            // to jazz.
            Assert.Equal("jazz", DB.D_BGM);
            Assert.Equal("jazz", M_Audio.instance.transform.Find("BGM").GetComponent<AudioSource>().clip.name);
        }
    }

    [Fact]
    public void RemodelPlacesFurnitureAtASpotAndCountsItOnce()
    {
        using (Player player = new Player())
        {
            const string pop = "PopMain/popEditInterior";
            const string spot = "Canvas/World_Hall/Interior/Wall";
            // Two bricks are owned, so the count left after placing shows whether a repeated tap
            // took a second one.
            player.LaunchPastTutorial(() => DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, "shop@wall@brick@0", 2));
            // Edit buttons on the spots exist only in remodel mode.
            Assert.DoesNotContain("btn_Edit", player.Show(spot));
            player.Tap("Canvas/SafeArea_Hall/ui_Hall_Remodeling/btnRemodel");
            player.Wait(1f);
            player.Tap(spot + "/btn_Edit");
            player.Wait(1f);
            player.Tap(pop + "/Content/shop@wall@brick@0");
            // The second tap on the brick already placed must not use another one: with 2 owned
            // and one on the wall, the count reads 1.
            player.Tap(pop + "/Content/shop@wall@brick@0");
            Assert.Contains("shop@wall@brick@0/txt_Count: \"1\"", player.Show(pop));
            // The default wall that the brick replaced comes back into the list with a count of
            // its own.
            Assert.Contains("other@wall@default/txt_Count: \"", player.Show(pop));
            Assert.Equal("shop@wall@brick@0", DB.D_InteriorSet["Wall"]);
            Assert.Contains("img_Interior: [brick]", player.Show(spot));
            player.Tap(pop + "/btnClose");
            player.Wait(1f);
            player.Tap("Canvas/SafeArea_Hall/gr_EditMode/btnDone");
            player.Wait(1f);
            // Done leaves remodel mode, so the wall's edit button is gone again.
            Assert.DoesNotContain("btn_Edit", player.Show(spot));
        }
    }

    [Fact]
    public void EverySpotTheSaveHoldsShowsItsEditButtonInTheRemodelMode()
    {
        using (Player player = new Player())
        {
            player.LaunchPastTutorial();
            player.Tap("Canvas/SafeArea_Hall/ui_Hall_Remodeling/btnRemodel");
            player.Wait(1f);
            GameObject[] spots = GameObject.FindGameObjectsWithTag("Edit_Button");
            // Every slot key in D_InteriorSet must have a tagged spot of the same name whose
            // btn_Edit child is active.
            Assert.All(DB.D_InteriorSet.Keys, slot => Assert.Contains(spots, spot => spot.name == slot && spot.transform.Find("btn_Edit").gameObject.activeSelf));
        }
    }

    [Fact]
    public void AnEarnedLemonWaterStationIsPlacedInTheEatInCornerAndRefilled()
    {
        using (Player player = new Player())
        {
            const string pop = "PopMain/popEditInterior";
            player.LaunchPastTutorial(() =>
            {
                DB.D_Todo = new Dictionary<string, int> { { "CountCustomer", 3 } };
                DB.D_LogInt = DB.Val(DB.D_LogInt, "CountCustomer", 200);
                DB.D_Inventory = new Dictionary<string, int> { { "i_fruit", 1 } };
            });
            player.Tap("Canvas/SafeArea_Com/ui_TodoList");
            player.Wait(1f);
            player.Tap("PopMain/popTodoList/Scroll/scroll_Todo/Content/CountCustomer/btnGet");
            player.Wait(1f);
            Assert.Equal(1, DB.D_InteriorHave["other@drink_water@water_lemon"]);
            player.Tap("PopSub/popRewardView/btnClose");
            player.Wait(1f);
            player.Tap("PopMain/popTodoList/btnClose");
            player.Wait(1f);

            player.Tap("Canvas/SafeArea_Hall/ui_Hall_Remodeling/btnRemodel");
            player.Wait(1f);
            player.Tap("Canvas/World_Hall/EatIn/e_Water/btn_Edit");
            player.Wait(1f);
            player.Tap(pop + "/Content/other@drink_water@water_lemon");
            player.Tap(pop + "/btnClose");
            player.Wait(1f);
            player.Tap("Canvas/SafeArea_Hall/gr_EditMode/btnDone");
            player.Wait(1f);
            // The placement is saved under the e_Water slot once Done is tapped.
            Assert.Equal("other@drink_water@water_lemon", DB.D_InteriorSet["e_Water"]);

            player.Tap("Canvas/World_Hall/EatIn/e_Water");
            player.Wait(1f);
            player.Tap("PopQuick/PopQuick/g_btnWater");
            player.Wait(1f);
            // Refilling spends the one fruit and leaves the station with 20 servings of it.
            Assert.Equal(20, DB.D_DrinkServerCount["i_fruit"]);
            Assert.Equal(0, DB.D_Inventory["i_fruit"]);
        }
    }

    [Fact]
    public void HoldingPreviewHidesTheEditButtonsUntilReleased()
    {
        using (Player player = new Player())
        {
            const string preview = "Canvas/SafeArea_Hall/gr_EditMode/btnPreview";
            const string spot = "Canvas/World_Hall/Interior/Wall";
            player.LaunchPastTutorial();
            player.Tap("Canvas/SafeArea_Hall/ui_Hall_Remodeling/btnRemodel");
            player.Wait(1f);
            // Press and Release return true when they find something at the path; holding the
            // preview button hides the edit buttons and removes the Edit_Filter overlay.
            Assert.True(Engine.Press(preview));
            player.Wait(0.5f);
            Assert.DoesNotContain("btn_Edit", player.Show(spot));
            Assert.Null(GameObject.Find("Canvas/SafeArea_Hall/Edit_Filter"));
            Assert.True(Engine.Release(preview));
            player.Wait(0.5f);
            // Releasing the button brings back both the edit buttons and the filter.
            Assert.Contains("btn_Edit", player.Show(spot));
            Assert.NotNull(GameObject.Find("Canvas/SafeArea_Hall/Edit_Filter"));
        }
    }
}
