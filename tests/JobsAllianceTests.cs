// Jobs J17-J21 (alliance) as the player goes through them: from the main menu's alliance button and the
// pages' own buttons to what the page shows or the game now holds. The player of player.json starts
// without an alliance (level 3: creating one is refused) and joins Silver Lions (601) from the join
// list; each test first brings the player to the alliance state it needs, as a player would.
using System;
using UnityEngine;
using Xunit;

public class JobsAllianceTests
{
    const string MenuButton = "Root/UIMainMenu/Bottom/Btns/btn_Alliance";
    const string Join = "Root/UIAllianceNew/Panels/JoinPanel/";
    const string Own = "Root/UIAllianceMain/AllMain/Mid/Panels/UsualPanel/Main/";
    const string Other = "Root/UIAllianceMain/AllMain/Mid/Panels/UsualPanel/Other/";
    const string Members = "Root/UIAllianceMain/AllMain/Mid/Panels/MumberPanel/ScrollView/TabGrid/";
    const string Controls = Own + "ScrollView/ContralGrid/";
    const string Ok = "FrontRoot/UIPopUp/Confirm/Speed/Btn_Speed";
    const uint SilverLions = 601;

    internal static void Tap(string path)
    {
        Assert.True(GameSession.Until(() => HostScene.Find(path) != null, 10), "no " + path + " on\n" + HostScene.Show(null));
        Assert.True(HostScene.Tap(HostScene.Find(path)), "not tappable: " + path);
        GameSession.Frames(0.1);
    }

    internal static void Type(string path, string text, bool submit)
    {
        Assert.True(GameSession.Until(() => HostScene.Find(path) != null, 10), "no " + path + " on\n" + HostScene.Show(null));
        Assert.True(HostScene.Type(HostScene.Find(path), text, submit), "no input at " + path);
    }

    static bool Shown(string path)
    {
        return HostScene.Find(path) != null;
    }

    static string Text(string path)
    {
        GameObject go = HostScene.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    static bool Open(EUIPage page)
    {
        UIData p = UIMgr.Instance.GetPage(page);
        return p != null && p.UIGo != null;
    }

    static UserLeagueData League { get { return DataMgr.Instance.LeagueData; } }

    /// <summary>The alliance button: without an alliance the find-or-create page (its join intro closed),
    /// with one the alliance scene, then its flag to the alliance's page.</summary>
    internal static void OpenAlliance()
    {
        Tap(MenuButton);
        if (League.SelfLeagueID == 0)
        {
            Tap("Root/UIJoinAlliancePop/Panel/btnJoin");
            Assert.True(GameSession.Until(() => Shown("Root/UIAllianceNew/Jion"), 10));
            return;
        }
        Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance && Shown("Root/UIAllianceCity/Top/AllianceFlag/Icon_Flag"), 10),
            SceneMgr.Instance.Cur_Scene + " " + SceneMgr.Instance.Scene_Changing + "\n" + HostScene.Show(null));
        Tap("Root/UIAllianceCity/Top/AllianceFlag/Icon_Flag");
        Assert.True(GameSession.Until(() => Text(Own + "AllName/lbl_AName") == "[SLV]Silver Lions", 10), HostScene.Show(null));
        // The blank page has its member-list popup open; the page's return closes it first.
        if (Shown("Root/UIAllianceMain/Popup/MumberPanel")) Tap("Root/UIAllianceMain/Top/BuildFin/Btn_Return");
        if (Shown("Root/UIAllianceMain/Popup/MemberPop")) Tap("Root/UIAllianceMain/Popup/MemberPop/BlackBg");
    }

    /// <summary>Back to the city: the pages opened are closed (closing the alliance page shows the
    /// find-or-create page again, UIAllianceMain.Show_Hide_Page), then the highlighted alliance button
    /// is tapped as the player does to leave the alliance scene.</summary>
    internal static void BackToCity()
    {
        GameSession.Frames(0.3);
        foreach (EUIPage p in new[] { EUIPage.UI_Popup, EUIPage.UI_AllianceManger, EUIPage.UI_AllianceMain, EUIPage.UI_AllianceNew })
            if (Open(p)) UIMgr.Instance.Close(p);
        if (Shown(MenuButton + "/spr_HighLight")) Tap(MenuButton);
        Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && !SceneMgr.Instance.Scene_Changing
            && !Open(EUIPage.UI_AllianceNew) && !Open(EUIPage.UI_AllianceCity) && !Shown(MenuButton + "/spr_HighLight"), 10), HostScene.Show(null));
        // Entering the city clears the open pages a moment later (UIMainMenu.OnChangeMap).
        Assert.True(GameSession.Until(() => !CitySceneMgr.Instance.IsInvoking("Invoke_Goto") && !UIMgr.Instance.GetPage(EUIPage.UI_MainMenu).UI.IsInvoking("OnChangeMap"), 10));
    }

    /// <summary>Joins Silver Lions from the join list: its page's join button (open recruitment).</summary>
    internal static void JoinSilverLions()
    {
        OpenAlliance();
        Tap("Root/UIAllianceNew/Jion");
        Tap(Join + "ScrollView/Grid/601");
        Assert.True(GameSession.Until(() => Text(Other + "AllyName/lbl_AName") == "[SLV]Silver Lions", 10));
        Tap(Other + "Btn_Join");
        Assert.True(GameSession.Until(() => League.SelfLeagueID == SilverLions && DataMgr.Instance.UserData.LeagueRank == 1, 10));
        // Joining takes the player to the alliance scene.
        Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance && Open(EUIPage.UI_AllianceCity), 10));
        BackToCity();
    }

    /// <summary>Leaves the alliance from its management page; a leader first hands the lead to Cato
    /// (member tab, Cato's transfer, the shown code typed).</summary>
    internal static void LeaveAlliance()
    {
        OpenAlliance();
        if (DataMgr.Instance.UserData.LeagueRank == 5)
        {
            OpenMembers(4);
            Tap(Members + "Tab_4/infoPanel/itemGrid/10003/Btn_Oper");
            Tap("Root/UIAllianceMain/Popup/MemberPop/Grid/Btn_Up");
            Assert.True(GameSession.Until(() => Shown("Root/UIAlliance_TransferPOP/POP_bg/Bottom_info/Lbl_info"), 10));
            Type("Root/UIAlliance_TransferPOP/POP_bg/Bottom_info/Ipt_Search", Text("Root/UIAlliance_TransferPOP/POP_bg/Bottom_info/Lbl_info"), false);
            Tap("Root/UIAlliance_TransferPOP/POP_bg/Btn_all/Btn_Ok");
            Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.LeagueRank == 4, 10));
        }
        Tap(Controls + "Con_Manage");
        Tap("Root/UIAllianceManger/BtnPanel/Grid_All/11");
        Tap(Ok);
        Assert.True(GameSession.Until(() => League.SelfLeagueID == 0 && DataMgr.Instance.UserData.LeagueRank == 0, 10));
        BackToCity();
    }

    internal static void EnsureMember()
    {
        GameSession.Start();
        if (League.SelfLeagueID == 0) JoinSilverLions();
    }

    /// <summary>The member tab, with one rank's fold open.</summary>
    internal static void OpenMembers(int rank)
    {
        Tap("Root/UIAllianceMain/AllMain/Mid/Btn_member");
        Assert.True(GameSession.Until(() => League.Temp_LeagueMemberData.Count > 0 && Shown(Members + "Tab_" + rank + "/Btn_Bg"), 10));
        GameSession.Frames(0.2);
        Tap(Members + "Tab_" + rank + "/Btn_Bg");
        Assert.True(GameSession.Until(() => Shown(Members + "Tab_" + rank + "/infoPanel/itemGrid"), 10), HostScene.Show("Root/UIAllianceMain"));
    }

    // J17: without an alliance, the alliance button's join list shows the alliances of the server; the
    // player opens Silver Lions and joins it (open recruitment): the player is its member of rank 1,
    // and the server keeps it: the member list has the player under rank 1.
    [Fact]
    public void J17_JoinAnAllianceFromTheJoinList()
    {
        GameSession.Start();
        if (League.SelfLeagueID != 0) LeaveAlliance();
        OpenAlliance();
        Tap("Root/UIAllianceNew/Jion");
        Assert.True(GameSession.Until(() => Shown(Join + "ScrollView/Grid/604"), 10));
        Assert.Equal("[GWF]Grey Wolves", Text(Join + "ScrollView/Grid/602/lbl_Name"));
        Tap(Join + "ScrollView/Grid/601");
        Assert.True(GameSession.Until(() => Text(Other + "AllyName/lbl_AName") == "[SLV]Silver Lions", 10));
        Tap(Other + "Btn_Join");
        Assert.True(GameSession.Until(() => League.SelfLeagueID == SilverLions && DataMgr.Instance.UserData.LeagueRank == 1, 10));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_AllianceCity), 10));
        BackToCity();

        OpenAlliance();
        OpenMembers(1);
        Assert.Equal("Ada", Text(Members + "Tab_1/infoPanel/itemGrid/10001/lbl_Name"));
        BackToCity();
    }

    // J17 rules: a level-3 player's create tab shows the level refusal (union_1); an alliance that
    // approves its members (Grey Wolves) takes an application and the player stays without one.
    [Fact]
    public void J17_CreatingNeedsLevelSixAndAnApplicationWaits()
    {
        GameSession.Start();
        if (League.SelfLeagueID != 0) LeaveAlliance();
        OpenAlliance();
        Tap("Root/UIAllianceNew/Btn_Block1");
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Popup) && HostScene.Show("FrontRoot/UIPopUp").Contains("union_1"), 5), HostScene.Show(null));
        Tap("FrontRoot/UIPopUp/Confirm/Warning/Btn_Confirm");
        Tap("Root/UIAllianceNew/Jion");
        Tap(Join + "ScrollView/Grid/602");
        Assert.True(GameSession.Until(() => Text(Other + "AllyName/lbl_AName") == "[GWF]Grey Wolves", 10));
        Tap(Other + "Btn_Join");
        Assert.True(GameSession.Until(() => Text(Other + "Btn_Join/Label") == I18N.T("alliance_17"), 10), HostScene.Show(Other));
        Assert.Equal(0u, League.SelfLeagueID);
        BackToCity();
    }

    // J17: a member impeaches the leader who is long offline (Cato) from his row of the member tab:
    // the impeachment page's OK makes the player the leader (rank 5), whose management page has the
    // leader's buttons; the notice typed there is kept by the server.
    [Fact]
    public void J17_MemberImpeachesTheOfflineLeaderAndEditsTheNotice()
    {
        EnsureMember();
        OpenAlliance();
        if (DataMgr.Instance.UserData.LeagueRank != 5)
        {
            OpenMembers(5);
            Tap(Members + "Tab_5/infoPanel/itemGrid/10003/Btn_Oper");
            Tap("Root/UIAllianceMain/Popup/MemberPop/Grid/Btn_Out");
            Tap("Root/UIImpeachment_pop/Btn_all/Btn_Ok");
            Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.LeagueRank == 5, 10));
            Assert.Equal(DataMgr.Instance.UserData.UserID, League.UserLeagueInfo.LeaderUserID);
        }
        Tap(Controls + "Con_Manage");
        Assert.True(GameSession.Until(() => Shown("Root/UIAllianceManger/BtnPanel/Grid_All/12"), 10));
        Assert.False(Shown("Root/UIAllianceManger/BtnPanel/Grid_All/11"));
        string notice = "Hold the river " + DateTime.Now.Ticks % 1000;
        Tap("Root/UIAllianceManger/BtnPanel/Grid_All/8");
        Type("Root/UIAllianceEidtDisc/Mid/Cont_Input", notice, false);
        Tap("Root/UIAllianceEidtDisc/Mid/Btn_Confirm");
        Assert.True(GameSession.Until(() => !Open(EUIPage.UI_AllianceEditDisc), 5));
        BackToCity();
        // The alliance's info as the server now holds it.
        OpenAlliance();
        Assert.Equal(notice, League.UserLeagueInfo.LeagueManifesto);
        BackToCity();
    }
}
