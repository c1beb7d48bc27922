using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

/// <summary>
/// One game for the whole test run, started as the host starts it: the server stand-in in-process on
/// free loopback ports, a copy of StreamingAssets whose url.txt points at it, the boot scene
/// (HostScene.Build), then frames until UIMainMenu is open. Job tests go on from there.
/// </summary>
public class GameSession
{
    static GameSession s_Session;
    public readonly string Repo;
    public readonly string PlayerFile;

    public static GameSession Start()
    {
        if (s_Session == null)
        {
            s_Session = new GameSession();
        }
        return s_Session;
    }

    static string RepoRoot([CallerFilePath] string file = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), ".."));
    }

    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    GameSession()
    {
        Repo = RepoRoot();
        PlayerFile = Path.Combine(Repo, "stubs", "GameServer", "player.json");
        string run = Path.Combine(Path.GetTempPath(), "game-session-" + Guid.NewGuid().ToString("N"));
        string assets = Path.Combine(run, "assets");
        CopyDir(Path.Combine(Repo, "StreamingAssets"), assets);
        int login = FreePort(), game = FreePort();
        File.WriteAllText(Path.Combine(assets, "url.txt"), "127.0.0.1:" + login);
        string[] args = { "--login-port", login.ToString(), "--game-port", game.ToString(), "--data", PlayerFile };
        new Thread(() => GameServerStandIn.ServerMain.Main(args)) { IsBackground = true }.Start();
        if (!Until(() => Listening(login), 10))
        {
            throw new Exception("server stand-in not listening on 127.0.0.1:" + login);
        }
        UnityEngine.Application.logMessageReceived += (condition, stack, type) =>
        {
            if (type == UnityEngine.LogType.Exception) lock (s_exceptions) s_exceptions.Add(condition + "\n" + stack);
        };
        HostScene.Build(assets, Path.Combine(run, "data"), "test-device-1");
        if (!Until(MainMenuOpen, 90))
        {
            throw new Exception("UIMainMenu not open after 90 s; screen:\n" + HostScene.Show(null));
        }
        // The start enters the city; its map change (UIMainMenu.ChangMap_Event) clears the open
        // panels a second later, so the tests go on after it.
        Until(StartSettled, 10);
    }

    static readonly List<string> s_exceptions = new List<string>();

    /// <summary>How many exceptions the game has logged (Debug.LogException) since the start.</summary>
    public static int Exceptions { get { lock (s_exceptions) return s_exceptions.Count; } }

    /// <summary>Asserts that the game has logged no exception since Exceptions read `seen`.</summary>
    public static void NoExceptionSince(int seen)
    {
        lock (s_exceptions) Xunit.Assert.True(s_exceptions.Count == seen, string.Join("\n", s_exceptions.GetRange(seen, s_exceptions.Count - seen)));
    }

    public static bool MainMenuOpen()
    {
        return GameMgr.Instance != null && GameMgr.Instance.m_isEnterGame && UIMgr.Instance != null
            && UIMgr.Instance.UIOpened.Exists(p => p.PageID == EUIPage.UI_MainMenu);
    }

    static bool StartSettled()
    {
        UIData menu = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu);
        return !CitySceneMgr.Instance.IsInvoking("Invoke_Goto") && menu != null && menu.UI != null && !menu.UI.IsInvoking("OnChangeMap");
    }

    /// <summary>Runs frames until the condition holds or the time is up; says whether it held.</summary>
    public static bool Until(Func<bool> condition, double seconds)
    {
        for (Stopwatch c = Stopwatch.StartNew(); c.Elapsed.TotalSeconds < seconds; Thread.Sleep(5))
        {
            if (condition())
            {
                return true;
            }
            HostScene.Step();
        }
        return condition();
    }

    /// <summary>Runs the game for that long in its own time (a slow frame moves it by at most 0.1 s), as its Invokes count it.</summary>
    public static void Frames(double seconds)
    {
        double end = UnityEngine.Time.realtimeSinceStartup + seconds;
        Until(() => UnityEngine.Time.realtimeSinceStartup >= end, seconds * 5 + 5);
    }

    static Stopwatch s_resourceRead = Stopwatch.StartNew();

    /// <summary>What the castle holds of a resource ("food", "wood", "stone", "iron", "sliver"), as the pages show it, once
    /// the server has told it again (DataMgr.ReloadCityResInfo): between the server's words the client counts the city's
    /// output on by itself, in the game's time, which lags the clock when frames are slow or none run.</summary>
    public static long Resource(string name)
    {
        DataMgr.Instance.ReloadCityResInfo(DataMgr.CCastleGuid);
        Frames(0.5);
        s_resourceRead = Stopwatch.StartNew();
        return DataMgr.Instance.GetCurCastleInfo().GetResNum(name);
    }

    /// <summary>Waits until a resource read with Resource has changed by exactly `by`, give or take a unit and what the
    /// city's output has made since the read; asserts that it did.</summary>
    public static void ResourceChanged(string name, long before, long by, double seconds = 10)
    {
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        int perHour = name == "food" ? castle.Res_food.OutputNum : name == "wood" ? castle.Res_wood.OutputNum : name == "stone"
            ? castle.Res_stone.OutputNum : name == "iron" ? castle.Res_iron.OutputNum : castle.Res_sliver.OutputNum;
        Func<long> change = () => castle.GetResNum(name) - before;
        Func<long> made = () => (long)Math.Ceiling(perHour * s_resourceRead.Elapsed.TotalSeconds / 3600);
        Until(() => change() >= by - 1 && change() <= by + made() + 1, seconds);
        Xunit.Assert.True(change() >= by - 1 && change() <= by + made() + 1, name + " changed by " + change() + ", not " + by);
    }

    static bool Listening(int port)
    {
        try { using (TcpClient c = new TcpClient()) { c.Connect("127.0.0.1", port); return true; } }
        catch (SocketException) { return false; }
    }

    static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
    }
}
