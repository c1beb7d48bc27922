// Jobs J17-J21 (alliance): each test opens the page or calls the manager as the game's buttons do,
// runs frames until the stand-in server's reply arrived, and checks what the page or DataMgr shows.
using System.Linq;
using Xunit;

public class JobsAllianceTests
{
    static bool Open(EUIPage page)
    {
        return UIMgr.Instance.UIOpened.Exists(p => p.PageID == page) || UIMgr.Instance.UIFrontOpened.Exists(p => p.PageID == page);
    }

    static bool Loaded(string pageUI)
    {
        return HostScene.Show(null).Contains(pageUI);
    }

    [Fact]
    public void J17_CreateAllianceMakesThePlayerItsMember()
    {
        GameSession.Start();
        UIMgr.Instance.Open(EUIPage.UI_AllianceNew);
        // UIAllianceNew's create button, once the name and tag checks passed, sends this.
        NetMgr.Instance.UINetAlliaceMsg.Send_RequestCreateLeague("Iron Pact", "IRP", 1, 1);
        Assert.True(GameSession.Until(() => DataMgr.Instance.LeagueData.SelfLeagueID == 501 && Loaded("UIAllianceMain"), 10));
        Assert.False(Open(EUIPage.UI_AllianceNew));
        // The alliance page asks for the alliance's info: the server now holds the new alliance.
        Assert.True(GameSession.Until(() => DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold == 25000, 10));
        Assert.Equal("Iron Pact", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueName);
        Assert.Equal("IRP", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueTag);
        UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
    }

    [Fact]
    public void J18_AllianceHelpListsTheMembersRequests()
    {
        GameSession.Start();
        // The alliance page's help button opens the help page over it (time help, 1).
        UIMgr.Instance.Open(EUIPage.UI_AllianceMain, DataMgr.Instance.LeagueData.SelfLeagueID);
        Assert.True(GameSession.Until(() => Loaded("UIAllianceMain"), 10));
        UIMgr.Instance.Open(EUIPage.UI_AllianceHelp, 1);
        Assert.True(GameSession.Until(() => HostScene.Show(null).Contains("lbl_PName  label \"Bea\""), 10), HostScene.Show(null));
        Assert.Contains("lbl_Num  label \"2/8\"", HostScene.Show(null));
        UIMgr.Instance.Close(EUIPage.UI_AllianceHelp);
        UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
    }

    [Fact]
    public void J19_DonationPageShowsTheServersPrices()
    {
        GameSession.Start();
        // The alliance entry loads the alliance castle first; the page reads its warehouse level.
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Request(DataMgr.Instance.LeagueData.SelfLeagueID);
        Assert.True(GameSession.Until(() => DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle != null, 10));
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_Donate_Res);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Alliance_Donate_Res), 10));
        GameSession.Frames(1);
        string screen = HostScene.Show(null);
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Donate_Res);
        Assert.Contains("Lbl_contributionup  label \"12", screen);
    }

    [Fact]
    public void J20_AllianceShopGroupsTheServersGoods()
    {
        GameSession.Start();
        AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
        Assert.True(GameSession.Until(() => AllianceShopMgr.Instance.ItemGroupByType.ContainsKey(1), 10));
        Assert.Equal(4, AllianceShopMgr.Instance.ItemGroupByType[1].Single(i => i.item_id == 10001).item_count);
    }

    [Fact]
    public void J21_HostilePageListsTheEnemyAlliances()
    {
        GameSession.Start();
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Enemy_List_Request(0);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Alliance_Hostile), 10));
        GameSession.Frames(1);
        string screen = HostScene.Show(null);
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Hostile);
        Assert.Contains("label \"(GWF)Grey Wolves\"", screen);
    }
}
