// The start (issue 12), in-process: the server stand-in, the host's boot scene and the shipped
// StreamingAssets, frames until UIMainMenu is open (GameSession); the main menu shows the resources
// from the server's data (the player's name is on the profile: JobsCityHeroTests, J8) and the castle's population bar.
using Xunit;

public class HostStartTest
{
    [Fact]
    public void StartReachesTheMainMenu()
    {
        GameSession.Start();
        Assert.True(GameSession.MainMenuOpen());
        GameSession.Frames(2);
        // The jobs take food and give it (the server tells the castle's new amount, 2624), so the menu shows what the
        // castle holds now: player.json's 50000 as "50K" before any job, later e.g. "47.32K".
        long food = DataMgr.Instance.GetCurCastleInfo().Res_food.CurrentNum;
        Assert.Contains("label \"" + UIUsefulTool.NumberFormat(food) + "\"", HostScene.Show("Root/UIMainMenu/Top/Resource/btn_Food"));
        // The main menu was there for the city's first view (CitySceneMgr.InitCityView): its bar list holds the castle's
        // population bar (e.g. "300/1000"), which the list's button unfolds with the other bars and folds again.
        string bars = "Root/UIMainMenu/Top/BarPanel";
        Assert.True(HostScene.Tap(HostScene.Find(bars + "/btn_More")));
        GameSession.Frames(0.2);
        Assert.Matches("lbl_Time  label \"\\d+/" + DataMgr.Instance.GetCurCastleInfo().Res_popu.StoreNum + "\"", HostScene.Show(bars));
        Assert.True(HostScene.Tap(HostScene.Find(bars + "/btn_More")));
        GameSession.Frames(0.2);
    }
}
