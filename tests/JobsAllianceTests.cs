// The alliance jobs as the player goes through them: from the main menu's alliance button and the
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
        Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance && Shown("Root/UIAllianceCity/Top/AllianceFlag/Icon_Flag"), 20),
            SceneMgr.Instance.Cur_Scene + " " + SceneMgr.Instance.Scene_Changing + "\n" + HostScene.Show(null));
        Tap("Root/UIAllianceCity/Top/AllianceFlag/Icon_Flag");
        Assert.True(GameSession.Until(() => Text(Own + "AllName/lbl_AName") == "[SLV]Silver Lions", 10), HostScene.Show(null));
    }

    /// <summary>Back to the city: the pages opened are closed (closing the alliance page shows the
    /// find-or-create page again where that was open, UIAllianceMain.Show_Hide_Page), then the highlighted alliance button
    /// is tapped as the player does to leave the alliance scene.</summary>
    internal static void BackToCity()
    {
        GameSession.Frames(0.3);
        foreach (EUIPage p in new[] { EUIPage.UI_Popup, EUIPage.UI_AllianceManger, EUIPage.UI_AllianceMain, EUIPage.UI_AllianceNew })
            if (Open(p)) UIMgr.Instance.Close(p);
        if (Shown(MenuButton + "/spr_HighLight")) Tap(MenuButton);
        // A donation march is followed on the kingdom map (the map button not pressed for it): the map
        // button goes back to the city, at its second tap then.
        for (int i = 0; i < 2 && GameSession.Until(() => !SceneMgr.Instance.Scene_Changing, 10) && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom; i++)
        {
            Tap("Root/UIMainMenu/Bottom/Btns/btn_Map");
            GameSession.Frames(0.5);
        }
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
        Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance && Open(EUIPage.UI_AllianceCity), 20));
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
            Tap("Root/UIAllianceMain/AllMain/Mid/Btn_Usual");
        }
        Tap(Controls + "Con_Manage");
        Tap("Root/UIAllianceManger/BtnPanel/Grid_All/11");
        Tap(Ok);
        Assert.True(GameSession.Until(() => League.SelfLeagueID == 0 && DataMgr.Instance.UserData.LeagueRank == 0, 10));
        BackToCity();
    }

    /// <summary>The alliance button to the alliance scene (its buildings answer taps).</summary>
    internal static void EnterAllianceScene()
    {
        Tap(MenuButton);
        Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance && Open(EUIPage.UI_AllianceCity)
            && DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle != null, 20), HostScene.Show(null));
        GameSession.Frames(0.5);
    }

    /// <summary>A building of the alliance scene and one button of its touch panel.</summary>
    internal static void TapBuilding(int building, string button)
    {
        Tap("AllianceBuilding/" + building);
        Tap("Root/UITouchPanel/Popup/BtnRoot/" + button);
    }

    /// <summary>The player leads the alliance: a member impeaches its offline leader (Cato) from his row.</summary>
    internal static void EnsureLeader()
    {
        EnsureMember();
        if (DataMgr.Instance.UserData.LeagueRank == 5) return;
        OpenAlliance();
        OpenMembers(5);
        Tap(Members + "Tab_5/infoPanel/itemGrid/10003/Btn_Oper");
        Tap("Root/UIAllianceMain/Popup/MemberPop/Grid/Btn_Out");
        Tap("Root/UIImpeachment_pop/Btn_all/Btn_Ok");
        Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.LeagueRank == 5, 10));
        BackToCity();
    }

    /// <summary>The castle's marches (for a failure's message).</summary>
    static string Marches()
    {
        TimeQueueData q = DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March);
        string s = "march rows " + q.MaxNum + ":";
        foreach (BarInfo b in q.UIBars.Values)
            s += " [" + (b.MarchBarInfo == null ? "?" : b.MarchBarInfo.MType + " to " + b.MarchBarInfo.TargetX + "," + b.MarchBarInfo.TargetY) + " " + b.Seconds + " s]";
        return s + "\n";
    }

    internal static void EnsureMember()
    {
        GameSession.Start();
        // Each test starts from the city, whatever scene an earlier test (or its failure) left.
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City || SceneMgr.Instance.Scene_Changing) BackToCity();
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

    // Without an alliance, the alliance button's join list shows the alliances of the server and
    // its search finds one by name; the player opens Silver Lions and joins it (open recruitment): the
    // player is its member of rank 1, and the server keeps it: the member list has the player under rank 1,
    // again after the usual tab; More's search finds a player by name.
    [Fact]
    public void JoinAnAllianceFromTheJoinList()
    {
        GameSession.Start();
        if (League.SelfLeagueID != 0) LeaveAlliance();
        OpenAlliance();
        Tap("Root/UIAllianceNew/Jion");
        Assert.True(GameSession.Until(() => Shown(Join + "ScrollView/Grid/604"), 10));
        Assert.Equal("[GWF]Grey Wolves", Text(Join + "ScrollView/Grid/602/lbl_Name"));
        // The join tab shows its own panel alone.
        Assert.False(Shown("Root/UIAllianceNew/Panels/CreatePanel"));
        Assert.False(Shown("Root/UIAllianceNew/JoinItem"));   // the row template stays hidden beside the rows
        // The search (2527) by a part of the name lists only that alliance.
        Type(Join + "Ipt_Search", "lions", false);
        Tap(Join + "Ipt_Search/Btn_Search");
        Assert.True(GameSession.Until(() => !Shown(Join + "ScrollView/Grid/602") && Shown(Join + "ScrollView/Grid/601"), 10), HostScene.Show(Join));
        // Each row shows the members against the alliance's maximum (UNION_MAX_MENBER_NUM, 50).
        Assert.EndsWith(" / 50", Text(Join + "ScrollView/Grid/601/lbl_Count"));
        Tap(Join + "ScrollView/Grid/601");
        Assert.True(GameSession.Until(() => Text(Other + "AllyName/lbl_AName") == "[SLV]Silver Lions", 10));
        Tap(Other + "Btn_Join");
        Assert.True(GameSession.Until(() => League.SelfLeagueID == SilverLions && DataMgr.Instance.UserData.LeagueRank == 1, 10));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_AllianceCity), 20));
        BackToCity();

        OpenAlliance();
        Assert.Equal(string.Format(I18N.T("alliance_13"), League.UserLeagueInfo.LeagueMebCount, 50), Text(Own + "lbl_AllPopNum"));
        OpenMembers(1);
        Assert.Equal("Ada", Text(Members + "Tab_1/infoPanel/itemGrid/10001/lbl_Name"));
        // The page's tabs are one group, each showing its own panel: the usual tab hides the members, and
        // Members again asks for them (2429) and lists them anew.
        Tap("Root/UIAllianceMain/AllMain/Mid/Btn_Usual");
        Assert.True(Shown(Own + "lbl_AllPopNum") && !Shown("Root/UIAllianceMain/AllMain/Mid/Panels/MumberPanel"), HostScene.Show("Root/UIAllianceMain/AllMain/Mid/Panels"));
        OpenMembers(1);
        Assert.Equal("Ada", Text(Members + "Tab_1/infoPanel/itemGrid/10001/lbl_Name"));
        Assert.False(Shown(Own + "lbl_AllPopNum"));
        BackToCity();

        // More's search (2527) finds a player of the server outside the alliances by name.
        Tap("Root/UIMainMenu/Bottom/Btns/btn_More");
        Tap("Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/19");
        Tap("Root/UISearch/Top_Group/Btn_all/Btn_1");
        Type("Root/UISearch/Search_Top/Icon_Box", "Bob", false);
        Tap("Root/UISearch/Search_Top/Btn_search");
        Assert.True(GameSession.Until(() => Text("Root/UISearch/Tab_1/Darg_panel/Panel/Grid/10002/Lbl_name") == "Bob", 10), HostScene.Show("Root/UISearch"));
        Tap("Root/UISearch/Top/Btn_Return");
    }

    // Rules: a level-3 player's create tab shows the level refusal (union_1); an alliance that
    // approves its members (Grey Wolves) takes an application and the player stays without one.
    [Fact]
    public void CreatingNeedsLevelSixAndAnApplicationWaits()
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

    // A member impeaches the leader who is long offline (Cato) from his row of the member tab:
    // the impeachment page's OK takes the gold it shows (500) and makes the player the leader (rank 5), whose
    // management page has the leader's buttons; the notice typed there is kept by the server; a flag change
    // takes the price shown.
    [Fact]
    public void MemberImpeachesTheOfflineLeaderAndEditsTheNotice()
    {
        EnsureMember();
        // A leader (made by an earlier test) hands the lead to Cato and joins again, to impeach him.
        if (DataMgr.Instance.UserData.LeagueRank == 5) { LeaveAlliance(); JoinSilverLions(); }
        OpenAlliance();
        OpenMembers(5);
        Tap(Members + "Tab_5/infoPanel/itemGrid/10003/Btn_Oper");
        Tap("Root/UIAllianceMain/Popup/MemberPop/Grid/Btn_Out");
        Assert.True(GameSession.Until(() => (Text("Root/UIImpeachment_pop/Btn_all/Btn_Ok/lbl_GoldNum") ?? "").EndsWith("]500[-]"), 10), HostScene.Show(null));
        long before = DataMgr.Instance.UserData.Gold;
        GameSession.Frames(1.5);   // the page read a moment: its second's tick keeps one OK
        Assert.True(HostScene.Tap(HostScene.Find("Root/UIImpeachment_pop/Btn_all/Btn_Ok")));
        // The reply itself (which closes the page) makes the player leader, before the server's rank push.
        Assert.True(GameSession.Until(() => !Open(EUIPage.UI_Impeachment_pop), 10));
        Assert.Equal(5, DataMgr.Instance.UserData.LeagueRank);
        Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.LeagueRank == 5, 10));
        Assert.Equal(DataMgr.Instance.UserData.UserID, League.UserLeagueInfo.LeaderUserID);
        GameSession.Frames(0.5);
        Assert.Equal(before - 500, DataMgr.Instance.UserData.Gold);
        Tap("Root/UIAllianceMain/AllMain/Mid/Btn_Usual");
        Tap(Controls + "Con_Manage");
        Assert.True(GameSession.Until(() => Shown("Root/UIAllianceManger/BtnPanel/Grid_All/12"), 10));
        Assert.False(Shown("Root/UIAllianceManger/BtnPanel/Grid_All/11"));
        string notice = "Hold the river " + DateTime.Now.Ticks % 1000;
        Tap("Root/UIAllianceManger/BtnPanel/Grid_All/8");
        // A text over the 240 bytes (81 three-byte characters) is not taken: the input keeps the notice it showed.
        Type("Root/UIAllianceEidtDisc/Mid/Cont_Input", new string('\u6c49', 81), false);
        Assert.Equal(League.UserLeagueInfo.LeagueManifesto, HostScene.Find("Root/UIAllianceEidtDisc/Mid/Cont_Input").GetComponent<UIInput>().value);
        Type("Root/UIAllianceEidtDisc/Mid/Cont_Input", notice, false);
        Tap("Root/UIAllianceEidtDisc/Mid/Btn_Confirm");
        Assert.True(GameSession.Until(() => !Open(EUIPage.UI_AllianceEditDisc), 5));
        // The flag page: a new logo shows its price (100 gold), which the change takes.
        long gold = DataMgr.Instance.UserData.Gold;
        Tap("Root/UIAllianceManger/BtnPanel/Grid_All/6");
        Tap("Root/UIAlliance_FlagManagement/Mid/DragPanel/Panel/Grid/item_Panel(Clone)[4]/OptionPanel/OptionGrid/4_302");
        Tap("Root/UIAlliance_FlagManagement/Bottom/ChangeButton");
        Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.Gold == gold - 100, 10), Text("Root/UIAlliance_FlagManagement/Bottom/ChangeButton/lbl_GoldNum") + " " + DataMgr.Instance.UserData.Gold);
        BackToCity();
        // The alliance's info as the server now holds it.
        OpenAlliance();
        Assert.Equal(notice, League.UserLeagueInfo.LeagueManifesto);
        BackToCity();
    }

    // The alliance page's gift button lists the alliance gifts; opening one shows what it held
    // and puts it in the bag (the server keeps it opened); an expired gift offers only clearing.
    [Fact]
    public void OpeningAnAllianceGiftPutsItsItemInTheBag()
    {
        EnsureMember();
        OpenAlliance();
        Tap(Own + "Btn_pres");
        const string Gifts = "Root/UIAllianceGift/DragPanel/Panel/Grid/";
        Assert.True(GameSession.Until(() => Shown(Gifts + "2"), 10), HostScene.Show(null));
        Assert.True(Shown(Gifts + "3/clear"));
        if (Shown(Gifts + "1/open"))
        {
            uint before = ItemMgr.Instance.GetHaveCountByItemID_Bag(10001);
            Tap(Gifts + "1/open");
            Assert.True(GameSession.Until(() => Shown(Gifts + "1/clear"), 10));
            Assert.True(GameSession.Until(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(10001) == before + 2, 10));
        }
        Assert.Equal(I18N.T("item_name_10001") + " x2", Text(Gifts + "1/lbl_Info"));
        Tap("Root/UIAllianceGift/Title/btn_Close");
        BackToCity();
    }

    // The help page lists the members' requests; helping all counts the help on each request,
    // which the server keeps.
    [Fact]
    public void HelpingCountsOnTheMembersRequests()
    {
        EnsureMember();
        OpenAlliance();
        Tap(Controls + "Con_Help");
        const string Row = "Root/UIAllianceHelp/Mid/ScrollView/Grid/AlliNumberItem(Clone)/";
        Assert.True(GameSession.Until(() => Text(Row + "lbl_PName") == "Bea", 10), HostScene.Show(null));
        int done = int.Parse(Text(Row + "TotalBar/lbl_Num").Split('/')[0]);
        Tap("Root/UIAllianceHelp/Bottom/Btn_HelpAll");
        GameSession.Frames(0.5);
        UIMgr.Instance.Close(EUIPage.UI_AllianceHelp);
        Tap(Controls + "Con_Help");
        Assert.True(GameSession.Until(() => Text(Row + "TotalBar/lbl_Num") == Math.Min(done + 1, 8) + "/8", 10), HostScene.Show(Row));
        UIMgr.Instance.Close(EUIPage.UI_AllianceHelp);
        BackToCity();
    }

    // The donation page's wood row opens the amount popup; the amount typed (snapped to the
    // minimum's steps) marches to the alliance: the castle's wood drops by it and the contribution the
    // popup showed is earned, and the ranking lists the player with it.
    [Fact]
    public void DonatingAnAmountEarnsContributionAndRanks()
    {
        EnsureMember();
        OpenAlliance();
        // A help first: its contribution counts as help, the donation's as resources (the ranking's own figures).
        int helped = DataMgr.Instance.UserData.Alliance_Help_Donate, res = DataMgr.Instance.UserData.Alliance_Res_Donate, before = DataMgr.Instance.UserData.Alliance_Conri;
        Tap(Controls + "Con_Help");
        Assert.True(GameSession.Until(() => Text("Root/UIAllianceHelp/Mid/ScrollView/Grid/AlliNumberItem(Clone)/lbl_PName") == "Bea", 10), HostScene.Show(null));
        Tap("Root/UIAllianceHelp/Bottom/Btn_HelpAll");
        Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.Alliance_Conri > before, 10));
        helped += DataMgr.Instance.UserData.Alliance_Conri - before;
        Tap("Root/UIAllianceHelp/Title/btn_Close");
        Tap(Controls + "Con_Donate");
        const string Pop = "Root/UIAlliance_Donate_ResPop/Donate_Pop/";
        Tap("Root/UIAlliance_Donate_Res/Drag/Grid/Item(Clone)[1]/Butoon_donation");
        long wood = DataMgr.Instance.GetCurCastleInfo().Res_wood.CurrentNum;
        int contribution = DataMgr.Instance.UserData.Alliance_Conri, day = DataMgr.Instance.UserData.Alliance_Conri_Day, week = DataMgr.Instance.UserData.Alliance_Conri_TWeek;
        Type(Pop + "TopInfo/Input_Num", "3150", true);
        // The slider's step (a float times the amount the castle can give) may land a unit below.
        long given = long.Parse(Text(Pop + "TopInfo/Input_Num/Lbl_num").Replace(",", ""));
        Assert.InRange(given, 2999, 3000);
        int income = int.Parse(Text(Pop + "Info/Price_Info/Lbl_income_num"));
        Assert.Equal(3000 * 10000 / 10500 * 11 / 1000, income);
        Tap(Pop + "BottomInfo/Btn_Donate");
        Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.Alliance_Conri == contribution + income, 10));
        Assert.True(DataMgr.Instance.GetCurCastleInfo().Res_wood.CurrentNum <= wood - 3000 + 100);
        BackToCity();

        OpenAlliance();
        Tap(Controls + "Con_Donate");
        int seen = GameSession.Exceptions;
        Tap("Root/UIAlliance_Donate_Res/Bottom/Btn_ranking");
        Assert.True(GameSession.Until(() => Text("Root/UIAlliance_ranking/Top_info/view/Gird/Item(Clone)[0]/Lbl_name") == "Ada", 10), HostScene.Show(null));
        Assert.Equal((contribution + income).ToString(), Text("Root/UIAlliance_ranking/Top_info/view/Gird/Item(Clone)[0]/Lbl_num"));
        Assert.Equal(helped.ToString("N0"), Text("Root/UIAlliance_ranking/Bottom_info/Gird/Item_help/Lbl_num"));
        Assert.Equal((res + income).ToString("N0"), Text("Root/UIAlliance_ranking/Bottom_info/Gird/Item_resources/Lbl_num"));
        // A name on the page for each of its rows (the row template, which kept the last row's, stands hidden).
        int rows = 0;
        while (Shown("Root/UIAlliance_ranking/Top_info/view/Gird/Item(Clone)[" + rows + "]")) rows++;
        Assert.Equal(rows, System.Text.RegularExpressions.Regex.Matches(HostScene.Show("Root/UIAlliance_ranking"), "Lbl_name  label").Count);
        // The ranking's Return shows again the donation page it came from, and no donation page that was not open.
        Tap("Root/UIAlliance_ranking/Top/Btn_Return");
        GameSession.Frames(0.5);
        Assert.True(Shown("Root/UIAlliance_Donate_Res/Bottom/Btn_ranking") && !Open(EUIPage.UI_Alliance_Donate_Statistic) && !Open(EUIPage.UI_Alliance_Donate_Item));
        GameSession.NoExceptionSince(seen);
        Tap("Root/UIAlliance_Donate_Res/Top/Btn_Return");
        BackToCity();

        // The research institute's page: the day's and the week's contribution rose by it, the week's against its ceiling.
        EnterAllianceScene();
        TapBuilding(6, "union_research");
        Assert.True(GameSession.Until(() => Text("Root/UIAlliance_Technology/Bottom/Info_Label_1") == string.Format(I18N.T("union_91"), day + income), 10), HostScene.Show(null));
        Assert.Equal(string.Format(I18N.T("union_92"), week + income, 10000), Text("Root/UIAlliance_Technology/Bottom/Info_Label_2"));
        Tap("Root/UIAlliance_Technology/Top/Btn_Return");
        BackToCity();

        // The donation building (2): the log's wood category lists the wood given, the resource page shows the
        // alliance's contracts, and the treasure page gives contracts (its row 1, item 14001) and gold (row 3)
        // from what is held, each earning the contribution its popup shows (20 a contract, 1 a gold), gold also
        // the alliance's funds it shows (10 a gold).
        EnterAllianceScene();
        seen = GameSession.Exceptions;
        TapBuilding(2, "union_log");
        Tap("Root/UIAlliance_Donate_Statistic/DragPanel/Grid/Item(Clone)[1]");
        // Its ranking tab lists Ada first with all the wood she gave, as the log tab lists it.
        const string Ranked = "Root/UIAlliance_pop_Donate/Tab_1/Darg_panel/Panel/Grid/Item_ranking(Clone)[0]/", Logged = "Root/UIAlliance_pop_Donate/Tab_2/Darg_panel/Panel/Grid/";
        Assert.True(GameSession.Until(() => Text(Ranked + "Lbl_name") == "Ada", 10), HostScene.Show(null));
        long ranked = long.Parse(Text(Ranked + "Lbl_donation").Replace(",", "")), logged = 0;
        Tap("Root/UIAlliance_pop_Donate/Top_Group/Btn_all/Btn_2");
        Assert.True(GameSession.Until(() => HostScene.Show("Root/UIAlliance_pop_Donate/Tab_2").Contains("label \"" + given.ToString("N0") + "\""), 10), HostScene.Show(null));
        for (int i = 0; Shown(Logged + i); i++) logged += long.Parse(Text(Logged + i + "/Lbl_num").Replace(",", ""));
        Assert.Equal(logged, ranked);
        Tap("Root/UIAlliance_pop_Donate/Top/Btn_Close");
        TapBuilding(2, "union_resource");
        Assert.True(League.UserLeagueInfo.leagueContract > 0 && Text("Root/UIAlliance_Resourcessituation/Top_info/Gird/Item_2/Lbl_num") == League.UserLeagueInfo.leagueContract.ToString("N0"));
        Tap("Root/UIAlliance_Resourcessituation/Top/Btn_Return");
        foreach (int row in new[] { 1, 3 })
        {
            Func<long> held = () => row == 3 ? DataMgr.Instance.UserData.Gold : ItemMgr.Instance.GetHaveCountByItemID_Bag(14001);
            long have = held(), count = row == 3 ? 10 : 1;
            contribution = DataMgr.Instance.UserData.Alliance_Conri;
            string item = "Root/UIAlliance_Donate_Item/Drag/Grid/Item(Clone)[" + row + "]/";
            Assert.True(GameSession.Until(() => !DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum(), 30), Marches());
            if (row == 3) EnterAllianceScene();
            TapBuilding(2, "union_donate_treasure");
            Assert.True(GameSession.Until(() => Text(item + "Lbl_Num") == "[381600]" + have.ToString("N0") + "[-]", 10), HostScene.Show(null));
            Tap(item + "Butoon_donation");
            Type("Root/UIAlliance_Donate_ItemPop/Donate_Pop/TopInfo/Input_Num", count.ToString(), true);
            int earns = int.Parse(Text("Root/UIAlliance_Donate_ItemPop/Donate_Pop/Info/Lbl_expend_num"));
            Assert.Equal(count * (row == 3 ? 1 : 20), earns);
            long funds = League.UserLeagueInfo.LeagueGold, fundsEarned = row == 3 ? long.Parse(Text("Root/UIAlliance_Donate_ItemPop/Donate_Pop/Info/Price_Info/Lbl_income_num")) : 0;
            Assert.Equal(row == 3 ? count * 10 : 0, fundsEarned);
            Tap("Root/UIAlliance_Donate_ItemPop/Donate_Pop/BottomInfo/Btn_Donate");
            Assert.True(GameSession.Until(() => held() == have - count && DataMgr.Instance.UserData.Alliance_Conri == contribution + earns && League.UserLeagueInfo.LeagueGold == funds + fundsEarned, 10),
                held() + " held, contribution " + DataMgr.Instance.UserData.Alliance_Conri + ", funds " + League.UserLeagueInfo.LeagueGold + "\n" + HostScene.Show(null));
            BackToCity();
        }
        GameSession.NoExceptionSince(seen);
    }

    // The research institute's page shows the target technology and the system's; its list
    // (check all) has the defence technology with its points full: its upgrade raises it a level
    // (the next level's points start from nothing), which the server keeps.
    [Fact]
    public void AllianceTechnologyIsUpgradedFromItsList()
    {
        EnsureMember();
        EnterAllianceScene();
        TapBuilding(6, "union_research");
        Assert.True(GameSession.Until(() => Text("Root/UIAlliance_Technology/TopInfo/InfoBg/Lbl_Name") == I18N.T("union_research_101"), 10), HostScene.Show(null));
        Tap("Root/UIAlliance_Technology/Bottom/Btn_CheckAll");
        const string List = "Root/UIAlliance_TechnologyCalendar/DragPanel/Grid/";
        Assert.True(GameSession.Until(() => Shown(List + "10301"), 10), HostScene.Show(null));
        if (Shown(List + "10201"))
        {
            Assert.Equal("1000/500", Text(List + "10201/GothBar/lbl_Num"));
            Tap(List + "10201");
            Tap("Root/UIAlliance_TechnologyUpgrade/Btn_Upgrade");
        }
        Assert.True(GameSession.Until(() => Shown(List + "10202/GothBar"), 10), HostScene.Show(List));
        Assert.Equal("1", Text(List + "10202/Grade/level"));
        Assert.Equal("0/1000", Text(List + "10202/GothBar/lbl_Num"));
        foreach (EUIPage p in new[] { EUIPage.UI_Alliance_TechnologyCalendar, EUIPage.UI_Alliance_Technology }) UIMgr.Instance.Close(p);
        BackToCity();
    }

    // Silver donated to the target technology (slider) adds a point per donate_base silver of
    // the institute's level and the alliance's bonus for its target (SysLeagueTechAdd, 1 a point).
    [Fact]
    public void SilverDonatedToTheTargetTechnologyAddsPoints()
    {
        EnsureMember();
        EnterAllianceScene();
        TapBuilding(6, "union_research");
        Assert.True(GameSession.Until(() => Shown("Root/UIAlliance_Technology/TopInfo/InfoBg/SliderInfo/Lbl_Num"), 10), HostScene.Show(null));
        int points = int.Parse(Text("Root/UIAlliance_Technology/TopInfo/InfoBg/SliderInfo/Lbl_Num").Split('/')[0].Replace(",", ""));
        Tap("Root/UIAlliance_Technology/TopInfo/InfoBg/Btn_Donate0");
        Assert.True(GameSession.Until(() => Shown("Root/UIAlliance_DonateTechnology/SliderPanel/Input_Num"), 10), HostScene.Show(null));
        int price = int.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[6u], "donate_base", "union_build_academy"));
        GameSession.Frames(0.3);   // the page's afterFillContent (0.1 s after its load) puts the slider back to 0
        Type("Root/UIAlliance_DonateTechnology/SliderPanel/Input_Num", (3 * price).ToString(), true);
        long silver = DataMgr.Instance.GetCurCastleInfo().Res_sliver.CurrentNum;
        // The waiting popup of a request still under way (FrontRoot/UIPopUp) covers the page's buttons.
        GameSession.Until(() => !Open(EUIPage.UI_Popup), 10);
        string page = HostScene.Show("FrontRoot") + HostScene.Show("Root/UIAlliance_DonateTechnology");
        Tap("Root/UIAlliance_DonateTechnology/Mid/Bottom/Btn_Donate");
        // The silver marches to the alliance (2737): the server takes it from the castle.
        Assert.True(GameSession.Until(() => DataMgr.Instance.GetCurCastleInfo().Res_sliver.CurrentNum <= silver - 3 * price + 100, 10),
            silver + " silver, price " + price + ", donation page still open: " + Open(EUIPage.UI_Alliance_DonateTechnology) + "\n" + Marches() + HostScene.Show("FrontRoot") + page);
        BackToCity();
        EnterAllianceScene();
        TapBuilding(6, "union_research");
        Assert.True(GameSession.Until(() => Text("Root/UIAlliance_Technology/TopInfo/InfoBg/SliderInfo/Lbl_Num") != null
            && Text("Root/UIAlliance_Technology/TopInfo/InfoBg/SliderInfo/Lbl_Num").StartsWith((points + 3 * 2) + "/"), 10), HostScene.Show("Root/UIAlliance_Technology"));
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Technology);
        BackToCity();
    }

    // The alliance castle's tile on the kingdom map (in the map's kingdom) offers the alliance's buffs: the level's
    // buffs (alliance level 3: +3% food) and the researched technologies' effects.
    [Fact]
    public void AllianceBuffsFromTheCastleTile()
    {
        EnsureMember();
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Map");
        Vctor2 at = new Vctor2(League.UserLeagueInfo.Castle_PosX, League.UserLeagueInfo.Castle_PosY);
        // The map's points come (and may come again) after the scene change: the castle's point must be there at the tap.
        PointInfo point;
        Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom && !SceneMgr.Instance.Scene_Changing
            && !UIMgr.Instance.GetPage(EUIPage.UI_MainMenu).UI.IsInvoking("OnChangeMap") && KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(at)
            && DataMgr.Instance.LandBuildingInfo.TryGetValue(at, out point) && point.Ptype == PointType.type_guildcastle, 20));
        Assert.True(HostScene.Tap(KindomSceneMgr.Instance.m_Kland_Dic[at].gameObject));
        // The tile menu gives the castle in the map's kingdom.
        Assert.True(GameSession.Until(() => Text("Root/UITouchPanel/Popup/bm_City/lbl_Pos") == "K:1 X:" + at.x + " Y:" + at.y, 5), HostScene.Show("Root/UITouchPanel"));
        Tap("Root/UITouchPanel/Popup/BtnRoot/union_buff");
        Tap("Root/UIAllianceBuff/TabGroup/Top/Btn_a");
        const string Grid = "Root/UIAllianceBuff/Dragpanel/Panel/Grid/";
        Assert.True(GameSession.Until(() => Text(Grid + "Lbl_info(Clone)[0]/Lbl_num") == "3%", 10), HostScene.Show("Root/UIAllianceBuff"));
        Assert.Equal(I18N.T("d_union_food_output"), Text(Grid + "Lbl_info(Clone)[0]/Lbl_buff"));
        Tap("Root/UIAllianceBuff/TabGroup/Top/Btn_b");
        Assert.True(GameSession.Until(() => HostScene.Show(Grid).Contains(I18N.T("union_research_101")), 10), HostScene.Show("Root/UIAllianceBuff"));
        Tap("Root/UIAllianceBuff/TITLE/Btn_Return");
        BackToCity();
    }

    // Rule: an amount above what the popup allows (the castle's food, the alliance's cap) is cut to
    // it when typed.
    [Fact]
    public void TypedDonationIsCutToWhatCanBeGiven()
    {
        EnsureMember();
        OpenAlliance();
        Tap(Controls + "Con_Donate");
        Tap("Root/UIAlliance_Donate_Res/Drag/Grid/Item(Clone)[0]/Butoon_donation");
        long food = DataMgr.Instance.GetCurCastleInfo().Res_food.CurrentNum;
        const string Pop = "Root/UIAlliance_Donate_ResPop/Donate_Pop/";
        Type(Pop + "TopInfo/Input_Num", "99999999", true);
        long shown = long.Parse(Text(Pop + "TopInfo/Input_Num").Replace(",", ""));
        Assert.True(shown <= food && shown <= 100000 && shown % 1000 == 0, shown + " of " + food);
        Tap("Root/UIAlliance_Donate_ResPop/Bg_black");
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Donate_Res);
        BackToCity();
    }

    // The alliance scene's center building manages the buildings: a leader upgrades the
    // institute (its cost in supplies and contracts shown), and the server keeps its new level.
    [Fact]
    public void LeaderUpgradesAnAllianceBuilding()
    {
        EnsureLeader();
        EnterAllianceScene();
        TapBuilding(1, "union_build_manage");
        const string Row = "Root/UIAllianceBuildMgr/Mid/DragPanel/Grid/BuildListItem(Clone)[0]/";
        Assert.True(GameSession.Until(() => Shown(Row + "TitleBg/level"), 10), HostScene.Show(null));
        int level = int.Parse(Text(Row + "TitleBg/level"));
        Tap(Row + "ButtonItem/" + level + "_0");
        Tap("Root/UIAllianceBuildMgr/UpgradePop/upgradeButton");
        Assert.True(GameSession.Until(() => DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[6u] == level + 1, 10));
        Assert.True(GameSession.Until(() => Text(Row + "TitleBg/level") == (level + 1).ToString(), 10), HostScene.Show(Row));
        UIMgr.Instance.Close(EUIPage.UI_AllianceBuildMgr);
        BackToCity();
    }

    // The shop building sells for contribution: with too little the buy is refused (red price,
    // buy button off); after a donation the buy goes through and the item is in the bag.
    [Fact]
    public void ShopBuyIsPaidWithContribution()
    {
        EnsureMember();
        EnterAllianceScene();
        int seen = GameSession.Exceptions;
        TapBuilding(5, "union_shop");
        const string Good = "Root/UIAllianceShop/ShopContent/Darg_panel/ScrollView/GroupGrid/ItemGroup(Clone)/ItemGrid/10001";
        const string Buy = "Root/UIAllianceShop/Buy_POP/";
        Assert.True(GameSession.Until(() => Shown(Good), 10), HostScene.Show(null));
        if (DataMgr.Instance.UserData.Alliance_Conri < 300)
        {
            Tap(Good);
            Assert.False(HostScene.Find(Buy + "Bottom_info/Btn_Employing").GetComponent<UIButton>().isEnabled);
            Tap(Buy + "Bg-black");
            Tap("Root/UIAllianceShop/Top/Btn_Return");
            BackToCity();
            // Donating 30,000 wood earns 28,571 / 1,000 x 11 = 314.
            OpenAlliance();
            Tap(Controls + "Con_Donate");
            Tap("Root/UIAlliance_Donate_Res/Drag/Grid/Item(Clone)[1]/Butoon_donation");
            Type("Root/UIAlliance_Donate_ResPop/Donate_Pop/TopInfo/Input_Num", "30000", true);
            int before = DataMgr.Instance.UserData.Alliance_Conri;
            Tap("Root/UIAlliance_Donate_ResPop/Donate_Pop/BottomInfo/Btn_Donate");
            Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.Alliance_Conri == before + 314, 10));
            BackToCity();
            EnterAllianceScene();
            TapBuilding(5, "union_shop");
            Assert.True(GameSession.Until(() => Shown(Good), 10));
        }
        int contribution = DataMgr.Instance.UserData.Alliance_Conri;
        uint bag = ItemMgr.Instance.GetHaveCountByItemID_Bag(10001);
        Tap(Good);
        Assert.True(HostScene.Find(Buy + "Bottom_info/Btn_Employing").GetComponent<UIButton>().isEnabled);
        Tap(Buy + "Bottom_info/Btn_Employing");
        Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.Alliance_Conri == contribution - 300 && ItemMgr.Instance.GetHaveCountByItemID_Bag(10001) == bag + 1, 10));
        // The shop's Return leaves the player in the alliance scene: the alliance page it shows again was not open.
        Tap("Root/UIAllianceShop/Top/Btn_Return");
        GameSession.Frames(0.5);
        Assert.True(!Open(EUIPage.UI_AllianceShop) && !Open(EUIPage.UI_AllianceMain) && Shown("Root/UIAllianceCity/Top/AllianceFlag/Icon_Flag"));
        GameSession.NoExceptionSince(seen);
        BackToCity();
    }

    // The barracks building: donating troops with none chosen is refused (prompt_info_59); the
    // footmen typed (cut to what a march carries) march to the alliance: they earn their price in
    // contribution, and the barracks' hire list counts them.
    [Fact]
    public void TroopsDonatedToTheAllianceBarracks()
    {
        EnsureMember();
        // The castle's march rows may be taken by other marches: one must be free (else the page refuses, prompt_info_60).
        Assert.True(GameSession.Until(() => !DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum(), 30), Marches());
        EnterAllianceScene();
        TapBuilding(4, "union_donate_troops");
        const string Page = "Root/UIAllianceDonates/";
        Assert.True(GameSession.Until(() => Shown(Page + "DragPanel/Gird/1001/Bg_shuru"), 10), HostScene.Show(null));
        Tap(Page + "Bottom_info/Btn");
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Popup) && HostScene.Show("FrontRoot/UIPopUp").Contains(I18N.T("prompt_info_59")), 5));
        Tap("FrontRoot/UIPopUp/Confirm/Warning/Btn_Confirm");
        int contribution = DataMgr.Instance.UserData.Alliance_Conri;
        // More than a march carries (the castle's march size, 40 here) is cut to it.
        int marchSize = DataMgr.Instance.GetCurCastleInfo().MaxMarchCount;
        Type(Page + "DragPanel/Gird/1001/Bg_shuru", (marchSize + 10).ToString(), false);
        Assert.Equal(marchSize.ToString(), HostScene.Find(Page + "DragPanel/Gird/1001/Bg_shuru").GetComponent<UIInput>().value);
        Tap(Page + "Bottom_info/Btn");
        Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.Alliance_Conri == contribution + marchSize * 20, 10), HostScene.Show("FrontRoot") + HostScene.Show(Page));
        BackToCity();
        EnterAllianceScene();
        TapBuilding(4, "union_hire_troops");
        Assert.True(GameSession.Until(() => Shown("Root/UIAllianceBarracks/DragPanel/Gird/Item(Clone)/Lbl_num"), 10), HostScene.Show(null));
        Assert.True(int.Parse(Text("Root/UIAllianceBarracks/DragPanel/Gird/Item(Clone)/Lbl_num").Replace(",", "")) >= 50 + marchSize);
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Barracks);
        BackToCity();
    }

    // The business building's order button shows the city's trade order: its crafts and the
    // rewards they promise; finishing is refused while a craft is being made, and once all are done
    // the order pays its reward.
    [Fact]
    public void TradeOrderOfTheBusinessBuilding()
    {
        GameSession.Start();
        const string Page = "Root/UIAlliance_ACC_Order/";
        Tap("MainCity_5.0/CityBuild/land18");
        Tap("Root/UITouchPanel/Popup/BtnRoot/order");
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Alliance_ACC_Order), 10));
        if (Shown(Page + "Blank"))
        {
            // The order was finished before: the page counts down to the next one.
            Assert.Equal(I18N.T("union_trade_2"), Text(Page + "Blank/Lbl_Dis"));
            Tap(Page + "Title/btn_Back");
            return;
        }
        Assert.Equal(I18N.T("union_trade_craft_1"), Text(Page + "Mid/DragPanel_Order/Panel/Grid/Info0/Item_Reward/lbl_Name"));
        UIButton finish = HostScene.Find(Page + "Mid/Order_Upper_Panel/BG_bottom/Btn_Start").GetComponent<UIButton>();
        if (!finish.isEnabled)
        {
            Tap(Page + "Title/btn_Back");
            GameSession.Frames(6);
            Tap("MainCity_5.0/CityBuild/land18");
            Tap("Root/UITouchPanel/Popup/BtnRoot/order");
            Assert.True(GameSession.Until(() => Open(EUIPage.UI_Alliance_ACC_Order) && Shown(Page + "Mid/Order_Upper_Panel/BG_bottom/Btn_Start"), 10));
        }
        uint bag = ItemMgr.Instance.GetHaveCountByItemID_Bag(10001);
        Tap(Page + "Mid/Order_Upper_Panel/BG_bottom/Btn_Start");
        Assert.True(GameSession.Until(() => Shown(Page + "Pop_Reward/TopPanle/DragPanel/Panel/Grid"), 10), HostScene.Show(Page));
        Assert.True(GameSession.Until(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(10001) == bag + 1, 10));
        Tap(Page + "Pop_Reward/BtnPurchase");
        Tap(Page + "Title/btn_Back");
        GameSession.Frames(0.3);
    }

    // The war hall's relations button lists the enemy alliances: Red Hawks' peace offer is read
    // and accepted (the war ends and goes to the history), a peace offer with a typed message goes to
    // Grey Wolves (their row shows it is waiting).
    [Fact]
    public void PeaceWithTheEnemiesOfTheWarHall()
    {
        EnsureMember();
        EnterAllianceScene();
        TapBuilding(7, "union_relation");
        const string List = "Root/UIAlliance_Hostile/Mid/DragPanel/Panel/Grid/";
        const string Pop = "Root/UIAlliance_Hostile/PopPanel/";
        Assert.True(GameSession.Until(() => Shown(List + "602"), 10), HostScene.Show(null));
        Assert.False(Shown("Root/UIAlliance_Hostile/Item"));   // the row template stays hidden beside the rows
        if (Shown(List + "603"))
        {
            Tap(List + "603/State0/Btn_See");
            Assert.Equal("Enough blood spilt: let us make peace.", HostScene.Find(Pop + "info_bg").GetComponent<UIInput>().value);
            Tap(Pop + "btnSearch");
            Assert.True(GameSession.Until(() => !Shown(List + "603"), 10));
        }
        if (Shown(List + "602/State0/Btn_Peace"))
        {
            Tap(List + "602/State0/Btn_Peace");
            Type(Pop + "info_bg", "Let us talk at the ford.", false);
            Tap(Pop + "btnSearch");
        }
        Assert.True(GameSession.Until(() => Shown(List + "602/State0/Propose_bg/Label_Propose") && !Shown(List + "602/State0/Btn_Peace"), 10), HostScene.Show(List));
        // The history of wars ended: Red Hawks (peace) and Amber Foxes.
        Tap("Root/UIAlliance_Hostile/Mid/Bottom_Bg/Btn_Detail");
        Assert.True(GameSession.Until(() => HostScene.Show("Root/UIAlliance_Hostile/Mid1").Contains("Red Hawks"), 10), HostScene.Show("Root/UIAlliance_Hostile"));
        // The peace's row shows the peace mark (not the victory of the row before it).
        int row = 0;
        while (Shown("Root/UIAlliance_Hostile/Mid1/DragPanel/Panel/Grid/Item(Clone)[" + row + "]") && Text("Root/UIAlliance_Hostile/Mid1/DragPanel/Panel/Grid/Item(Clone)[" + row + "]/bg/lbl_Name") != "(RHK)Red Hawks") row++;
        Assert.True(Shown("Root/UIAlliance_Hostile/Mid1/DragPanel/Panel/Grid/Item(Clone)[" + row + "]/State1/Propose_Peace")
            && !Shown("Root/UIAlliance_Hostile/Mid1/DragPanel/Panel/Grid/Item(Clone)[" + row + "]/State1/Propose_Victory"), HostScene.Show("Root/UIAlliance_Hostile/Mid1"));
        // Its language by name (Red Hawks speak French), as the enemy rows show it.
        Assert.Equal(I18N.T("language_fr"), Text("Root/UIAlliance_Hostile/Mid1/DragPanel/Panel/Grid/Item(Clone)[" + row + "]/Langue/lbl_Language"));
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Hostile);
        BackToCity();
    }

    // A leader declares war on another alliance from its page (found by the search); at war,
    // its page's declare button is off, and the war hall lists it as an enemy.
    [Fact]
    public void LeaderDeclaresWarFromAnotherAlliancesPage()
    {
        EnsureLeader();
        Tap("Root/UIMainMenu/Bottom/Btns/btn_More");
        Tap("Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/19");
        Tap("Root/UISearch/Top_Group/Btn_all/Btn_2");
        Type("Root/UISearch/Search_Top/Icon_Box", "Amber", false);
        Tap("Root/UISearch/Search_Top/Btn_search");
        Assert.True(GameSession.Until(() => HostScene.Show("Root/UISearch").Contains("Amber Foxes"), 10), HostScene.Show("Root/UISearch"));
        Tap("Root/UISearch/Tab_2/Darg_panel/Panel/Grid/AllicItem(Clone)/Btn_view");
        Assert.True(GameSession.Until(() => Text(Other + "AllyName/lbl_AName") == "[AMF]Amber Foxes", 10), HostScene.Show(null));
        UIButton declare = HostScene.Find(Other + "Btn_Join").GetComponent<UIButton>();
        if (declare.isEnabled)
        {
            Tap(Other + "Btn_Join");
            Assert.True(GameSession.Until(() => !declare.isEnabled, 5));
        }
        UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
        UIMgr.Instance.Close(EUIPage.UI_Search);
        BackToCity();
        EnterAllianceScene();
        TapBuilding(7, "union_relation");
        Assert.True(GameSession.Until(() => Shown("Root/UIAlliance_Hostile/Mid/DragPanel/Panel/Grid/604"), 10), HostScene.Show(null));
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Hostile);
        BackToCity();
    }

    // The war page lists the alliance's fights; its record button shows the war records.
    [Fact]
    public void WarPageAndWarRecords()
    {
        EnsureMember();
        OpenAlliance();
        Tap(Controls + "Con_War");
        Assert.True(GameSession.Until(() => HostScene.Show("Root/UIAlliance_war").Contains("Cato"), 10), HostScene.Show(null));
        Tap("Root/UIAlliance_war/Bottom_Btn/Btn_dissolution");
        Assert.True(GameSession.Until(() => HostScene.Show("Root/UIAlliance_WarRecord").Contains("(RHK)Ivo"), 10), HostScene.Show(null));
        Assert.False(Shown("Root/UIAlliance_WarRecord/Item"));   // the row template stays hidden beside the rows
        Tap("Root/UIAlliance_WarRecord/Top/Btn_Return");
        Tap("Root/UIAlliance_war/Top_title/Btn_Return");
        BackToCity();
    }

    // A rally whose marches hold none of its leader's (Dara's 8002: only Cato has joined) opens from its
    // row on the war page with the joined march in the first slot.
    [Fact]
    public void RallyWithoutTheLeadersMarchOpens()
    {
        EnsureMember();
        OpenAlliance();
        int seen = GameSession.Exceptions;
        Tap(Controls + "Con_War");
        Tap("Root/UIAlliance_war/Drag_panel/Mass/Grid/8002");
        Assert.True(GameSession.Until(() => Shown("Root/UIBattleMass/Drag_panel/Grid/Item(Clone)[0]/massInfo/Lbl_name"), 10), HostScene.Show(null));
        Assert.EndsWith("Cato", Text("Root/UIBattleMass/Drag_panel/Grid/Item(Clone)[0]/massInfo/Lbl_name"));
        GameSession.NoExceptionSince(seen);
        Tap("Root/UIBattleMass/Top_title/Btn_Return");
        Tap("Root/UIAlliance_war/Top_title/Btn_Return");
        BackToCity();
    }

    // The rally page (UI_AllianceWarInfo) as its caller opens it (UIMsgMassing.Send_massing_Info_Response:
    // the rallies in DataMgr.m_mass_info, no page data): each rally's leader, target, armies and time left.
    [Fact]
    public void RallyPageListsTheRallies()
    {
        GameSession.Start();
        Mass_info rally = new Mass_info { mass_id = 77, user_name = "Cato", massing_target_castlename = "Wolf Den", massing_target_kingdomID = 1,
            massing_target_X = 160, massing_target_Y = 100, Castle_kingdom_id = 1, castle_id_grid_x = 150, castle_id_grid_y = 95,
            massing_total_time = 600, massing_left_time = 300, max_massing_count = 5, massing_count = 2, gameRunTime = Time.time };
        rally.massing_Armyinfos.Add(new Mass_Army_info { User_name = "Dara", ArmtCount = 1200 });
        DataMgr.Instance.m_mass_info[rally.mass_id] = rally;
        try
        {
            UIMgr.Instance.Open(EUIPage.UI_AllianceWarInfo, null);
            const string Row = "Root/UIAllianceWarInfo/Drag_panel/Grid/77/";
            Assert.True(GameSession.Until(() => Shown(Row + "Lbl_Sponsor"), 10), HostScene.Show(null));
            Assert.EndsWith("Cato", Text(Row + "Lbl_Sponsor"));
            Assert.EndsWith("Wolf Den", Text(Row + "Lbl_Targert"));
            Assert.Equal("K:1 X:160 Y:100", Text(Row + "Lbl_T_Pos"));
            Assert.EndsWith("2/5", Text(Row + "Bar_left/Lbl_num"));
            Assert.Equal("Dara 1,200", Text(Row + "Lbl_Armys"));
            Tap("Root/UIAllianceWarInfo/Top_title/Btn_Return");
            Assert.False(Open(EUIPage.UI_AllianceWarInfo));
        }
        finally
        {
            DataMgr.Instance.m_mass_info.Remove(rally.mass_id);
            UIMgr.Instance.Close(EUIPage.UI_AllianceWarInfo);
        }
    }
}
