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
            player.Launch(Scenes.Main);
            EventClass.Set("Tutorial");
            DB.D_FashionHave = DB.Val(DB.D_FashionHave, "other@hat@cap", false);
            DB.D_FashionHave = DB.Val(DB.D_FashionHave, "other@glass@round", false);
            player.Launch(Scenes.Main);
            player.Wait(1f);
            player.Tap("Canvas/SafeArea_Hall/btnFashion");
            player.Wait(1f);
            player.Tap(pop + "/scrollHat/Content/other@hat@cap");
            player.Tap(pop + "/btnGlass");
            player.Wait(0.5f);
            player.Tap(pop + "/scrollGlass/Content/other@glass@round");
            Assert.Contains("imgGlass: [round_1]", player.Show(pop + "/Owner"));
            player.Tap(pop + "/btnClose");
            player.Wait(1f);
            Assert.Equal(new[] { "other@glass@round", "other@hat@cap" }, DB.D_FashionHave.Where(p => p.Value).Select(p => p.Key).OrderBy(k => k));
            string master = player.Show("Canvas/World_Hall/Area_Character/Master");
            Assert.Contains("gHat: [cap_1]", master);
            Assert.Contains("gGlass: [round_1]", master);

            player.Tap("Canvas/SafeArea_Hall/btnFashion");
            player.Wait(1f);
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
            player.Launch(Scenes.Main);
            EventClass.Set("Tutorial");
            DB.D_InteriorHave = DB.Val(DB.D_InteriorHave, "other@music@jazz", 1);
            player.Launch(Scenes.Main);
            player.Wait(1f);
            player.Tap("Canvas/World_Hall/RecordPlayer");
            player.Wait(1f);
            Assert.DoesNotContain("bossa_nova", player.Show(pop));
            player.Tap(pop + "/Records/jazz");
            player.Wait(1f);
            Assert.Equal("jazz", DB.D_BGM);
            Assert.Equal("jazz", M_Audio.instance.transform.Find("BGM").GetComponent<AudioSource>().clip.name);
        }
    }
}
