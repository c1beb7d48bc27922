// Jobs J12-J16 of the kingdom map (jobs.md section B), each from its entry through its request and
// reply to what the game then holds: the map, marches, scouting, rallies, the embassy.
using System.Collections.Generic;
using Xunit;

public class JobsKingdomTests
{
    // J12: the main menu's map button enters the kingdom at the castle; the enter-map reply puts the
    // castle's point (its name from the server) on the map. A second tap goes back to the city.
    [Fact]
    public void MapButtonShowsTheCastleOnTheKingdomMap()
    {
        GameSession.Start();
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        Vctor2 at = new Vctor2(castle.PosX, castle.PosY);
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Map")));
        try
        {
            Assert.True(GameSession.Until(() => DataMgr.Instance.LandBuildingInfo.ContainsKey(at), 20));
            Assert.Equal(Scene_Type.Scene_KingDom, SceneMgr.Instance.Cur_Scene);
            Assert.Equal(castle.Name, DataMgr.Instance.LandBuildingInfo[at].grid_name);
            Assert.Equal(PointType.type_playercastle, DataMgr.Instance.LandBuildingInfo[at].Ptype);
        }
        finally
        {
            GameSession.Until(() => !SceneMgr.Instance.Scene_Changing, 10);
            UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Map"));
            GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && DataMgr.Instance.LandBuildingInfo.Count == 0, 10);
            GameSession.Frames(2);
        }
    }

    // J13: a gather march as the march-prepare page sends it (Send_march_Request, its class is
    // missing); the reply's march id and time start the march on the castle's march queue.
    [Fact]
    public void GatherMarchStartsOnTheMarchQueue()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        marchinfo m = new marchinfo
        {
            MType = march_Type.resource_go, TargetX = 130, TargetY = 90, Kingdom_id = DataMgr.CKingID, HeroID = 1,
            Alist = new List<Army_Info> { new Army_Info { AID = 1001, ACount = 10 } },
        };
        NetMgr.Instance.UINetKingdomMap.Send_march_Request(m, 60);
        Assert.True(GameSession.Until(() => Marching(city, 130, 90) != null, 10));
        BarInfo bar = Marching(city, 130, 90);
        Assert.Equal(march_Type.resource_go, bar.MarchBarInfo.MType);
        Assert.Equal(60, bar.Seconds);
        Assert.Equal(10, bar.MarchBarInfo.Alist[0].ACount);
        Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Popup));
    }

    // J13 rule: up to level 3 a march may last 10 minutes; a longer one is not sent, a dialog
    // tells the limit and no march starts.
    [Fact]
    public void MarchBeyondTheLevelsTimeLimitIsRefused()
    {
        GameSession.Start();
        Assert.True(DataMgr.Instance.UserData.Level <= 3);
        uint city = DataMgr.CCastleGuid;
        NetMgr.Instance.UINetKingdomMap.Send_march_Request(new marchinfo
        {
            MType = march_Type.resource_go, TargetX = 150, TargetY = 99, Kingdom_id = DataMgr.CKingID,
            Alist = new List<Army_Info> { new Army_Info { AID = 1001, ACount = 10 } },
        }, 10 * 60 + 1);
        Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Popup));
        Assert.Equal(10, March_Time_Compute.March_Time_Max);
        GameSession.Frames(1);
        Assert.Null(Marching(city, 150, 99));
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        GameSession.Frames(0.5);
    }

    static BarInfo Marching(uint city, int x, int y)
    {
        TimeQueueData q = DataMgr.Instance.GetCityTimeQueue(city, TimeQueueType.March);
        if (q != null)
            foreach (BarInfo b in q.UIBars.Values)
                if (b.MarchBarInfo != null && b.MarchBarInfo.TargetX == x && b.MarchBarInfo.TargetY == y) return b;
        return null;
    }

    // J14: the scout page's price (send_scout_consume_request, as the page asks on opening): the
    // castle level's scout_cost (city_level) less the discount the server's attribute reply gives.
    [Fact]
    public void ScoutPriceIsTheLevelCostLessTheServersDiscount()
    {
        GameSession.Start();
        int price = -1;
        EventSysteam.Reconprice_Handle shown = v => price = v;
        EventSysteam.Reconprice += shown;
        try
        {
            ReconMgr.Instance.send_scout_consume_request();
            Assert.True(GameSession.Until(() => price != -1, 10));
        }
        finally
        {
            EventSysteam.Reconprice -= shown;
        }
        int level = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Level;
        Assert.Equal(20, ReconMgr.Instance.Scout_consume);
        Assert.Equal(int.Parse(ConfigMgr.Instance.getValue(level, "scout_cost", "city_level")) - 20, price);
    }

    // J15: a rally as the timer pick sends it (Send_Battle_Mass_Request): the reply opens the rally
    // page on the new rally and queues the leader's march; dissolving it closes the page.
    [Fact]
    public void RallyOpensItsPageAndDissolves()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        BattleMassDataMgr.Instance.MassLastTimer = 300;
        BattleMassDataMgr.Instance.Send_Battle_Mass_Request(new marchinfo
        {
            TargetX = 140, TargetY = 95, HeroID = 1, Alist = new List<Army_Info> { new Army_Info { AID = 1001, ACount = 20 } },
        });
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UIBattleMass") != null, 10));
        BarInfo bar = Marching(city, 140, 95);
        Assert.NotNull(bar);
        Assert.Equal(300, bar.Seconds);
        Assert.Contains("Lbl_Dispatch  label \"mass_23:20\"", HostScene.Show("Root/UIBattleMass"));   // the leader's troops
        BattleMassDataMgr.Instance.Send_Mass_Operation_Request(MassOperationType.DissolveMass, bar.MarchBarInfo.marchID);
        Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Battle_Mass_Message) == null, 10));
    }

    // J16: the embassy (opened by the touch panel's button through Send_Get_Aid_Info_Request) lists
    // the ally stationed in the castle; sending all home closes it and the next query lists none.
    [Fact]
    public void EmbassyListsTheAllyAndSendsAllHome()
    {
        GameSession.Start();
        NetMgr.Instance.UINetCastleMsg.Send_Get_Aid_Info_Request();
        Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Embassy) != null, 10));
        GameSession.Frames(1);
        string page = HostScene.Show("Root/UIEmbassy");
        Assert.Contains("Lbl_name  label \"Brom\"", page);
        Assert.Contains("Lbl_num  label \"250\"", page);
        Assert.Contains("Lbl_num  label \"250/", page);   // the stationed total against the cap
        NetMgr.Instance.UINetCastleMsg.Aid_Army_All_Repatriate_Request();
        Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Embassy) == null, 10));
        NetMgr.Instance.UINetCastleMsg.Send_Get_Aid_Info_Request();
        Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Embassy) != null, 10));
        GameSession.Frames(1);
        Assert.DoesNotContain("\"Brom\"", HostScene.Show("Root/UIEmbassy"));
        UIMgr.Instance.Close(EUIPage.UI_Embassy);
        GameSession.Frames(1);
    }
}
