// The start, in-process: the server stand-in, the host's boot scene and the shipped
// StreamingAssets, frames until UIMainMenu is open (GameSession); the main menu shows the resources
// from the server's data (the player's name is on the profile: JobsCityHeroTests) and the castle's population bar and its recovery time.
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
        // Below its store, the population's recovery bar counts down the time until it is full (player.json: 700 to go at 60
        // an hour, "11:40:00" less the seconds since the bar started; the people grow by one a minute).
        ResourceData popu = DataMgr.Instance.GetCurCastleInfo().Res_popu;
        if (popu.CurrentNum < popu.StoreNum)
            Assert.Contains(System.Text.RegularExpressions.Regex.Matches(HostScene.Show(bars), "lbl_Time  label \"(\\d\\d:\\d\\d:\\d\\d)\""),
                m => System.Math.Abs(UIUsefulTool.ConvertTimeStr(m.Groups[1].Value) - (popu.StoreNum - popu.CurrentNum) * 3600 / popu.OutputNum) <= 90);
        Assert.True(HostScene.Tap(HostScene.Find(bars + "/btn_More")));
        GameSession.Frames(0.2);
    }
}
