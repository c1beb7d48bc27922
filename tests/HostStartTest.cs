// The start (issue 12), in-process: the server stand-in, the host's boot scene and the shipped
// StreamingAssets, frames until UIMainMenu is open (GameSession); the main menu shows the resources
// from the server's data, and a tap on its power button opens the profile with the player's name.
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
        Assert.Contains("label \"" + long.Parse(Regex.Match(json, "\"food\"\\s*:\\s*\\{\"now\"\\s*:\\s*(\\d+)").Groups[1].Value) / 1000 + "K\"",
            HostScene.Show("Root/UIMainMenu/Top/Resource/btn_Food"));
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Top/HidePartail/Strength")));
        GameSession.Frames(2);
        string name = Regex.Match(json, "\"name\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
        Assert.Contains("lbl_Name  label \"" + name + "\"", HostScene.Show(null));
    }
}
