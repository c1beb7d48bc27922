// The start (issue 12), in-process: the server stand-in, the host's boot scene (HostScene.Build) and the
// shipped StreamingAssets, frames until UIMainMenu is open (90 s at most); the main menu shows the
// resources from the server's data, and a tap on its power button opens the profile with the player's name.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

public class HostStartTest
{
    static string Repo()
    {
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "StreamingAssets")) && File.Exists(Path.Combine(d.FullName, "Assembly-CSharp.csproj"))) return d.FullName;
        throw new DirectoryNotFoundException("repository root above " + AppContext.BaseDirectory);
    }

    static bool Listening(int port)
    {
        try { using (TcpClient c = new TcpClient()) { c.Connect("127.0.0.1", port); return true; } }
        catch (SocketException) { return false; }
    }

    static bool MainMenuOpen()
    {
        return GameMgr.Instance != null && GameMgr.Instance.m_isEnterGame && UIMgr.Instance != null
            && UIMgr.Instance.UIOpened.Exists(p => p.PageID == EUIPage.UI_MainMenu);
    }

    static void Frames(double seconds)
    {
        for (Stopwatch c = Stopwatch.StartNew(); c.Elapsed.TotalSeconds < seconds; Thread.Sleep(20)) HostScene.Step();
    }

    [Fact]
    public void StartReachesTheMainMenu()
    {
        string repo = Repo();
        string playerFile = Path.Combine(repo, "stubs", "GameServer", "player.json");
        if (!Listening(27003))
        {
            new Thread(() => GameServerStandIn.ServerMain.Main(new[] { "--data", playerFile })) { IsBackground = true }.Start();
            Stopwatch up = Stopwatch.StartNew();
            while (!Listening(27003) && up.Elapsed.TotalSeconds < 10) Thread.Sleep(50);
        }
        Assert.True(Listening(27003), "server stand-in not listening on 127.0.0.1:27003");

        string data = Path.Combine(Path.GetTempPath(), "host-start-test-" + Guid.NewGuid().ToString("N"));
        HostScene.Build(Path.Combine(repo, "StreamingAssets"), data, "test-device-1");
        Stopwatch clock = Stopwatch.StartNew();
        while (!MainMenuOpen() && clock.Elapsed.TotalSeconds < 90) { HostScene.Step(); Thread.Sleep(5); }

        Assert.True(MainMenuOpen(), "UIMainMenu not open after 90 s; screen:\n" + HostScene.Show(null));
        Frames(2);
        string json = File.ReadAllText(playerFile);
        Assert.Contains("label \"" + long.Parse(Regex.Match(json, "\"food\"\\s*:\\s*\\{\"now\"\\s*:\\s*(\\d+)").Groups[1].Value) / 1000 + "K\"",
            HostScene.Show("Root/UIMainMenu/Top/Resource/btn_Food"));
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Top/HidePartail/Strength")));
        Frames(2);
        string name = Regex.Match(json, "\"name\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
        Assert.Contains("lbl_Name  label \"" + name + "\"", HostScene.Show(null));
    }
}
