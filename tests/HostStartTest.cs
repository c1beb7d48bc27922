// The start (issue 12), in-process: the server stand-in, the host's boot scene and the shipped
// StreamingAssets, frames until UIMainMenu is open (GameSession); the main menu shows the resources
// from the server's data (the player's name is on the profile: JobsCityHeroTests, J8).
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class HostStartTest
{
    [Fact]
    public void StartReachesTheMainMenu()
    {
        GameSession session = GameSession.Start();
        Assert.True(GameSession.MainMenuOpen());
        GameSession.Frames(2);
        string json = File.ReadAllText(session.PlayerFile);
        // The city produces food as time goes on, so 50000 shows as "50K", then "50.0K" ...
        long food = long.Parse(Regex.Match(json, "\"food\"\\s*:\\s*\\{\"now\"\\s*:\\s*(\\d+)").Groups[1].Value);
        Assert.Matches("label \"" + food / 1000 + "(\\.\\d)?K\"", HostScene.Show("Root/UIMainMenu/Top/Resource/btn_Food"));
    }
}
