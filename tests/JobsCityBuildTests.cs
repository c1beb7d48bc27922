// Jobs J2-J6 of the city (jobs.md section B), each from its entry through its request and reply to
// what the game then holds: build, train, heal, research, policy research.
using System.Collections.Generic;
using Xunit;

public class JobsCityBuildTests
{
    // J2: the building's pop-up (opened as the touch panel's build button opens it) upgrades the
    // building on plot 2; the reply starts its queue and the server's end push finishes it.
    [Fact]
    public void UpgradeBuildingFinishesAtTheNextLevel()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        CityBuildInfo build = DataMgr.Instance.GetCityBuildInfo(city, 2);
        Assert.Equal(4001, build.BuildID);
        DataMgr.Instance.CSGridInfo = new GridInfo { CityLandID = 2, Build = build };
        UIMgr.Instance.Open(EUIPage.UI_BuildingPop, new BuildPopData(TimeQueueType.Building, build.BuildID));
        GameSession.Frames(1);
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIBuildingPop/Build/CanBuild/btn_Build")));
        Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityBuildInfo(city, 2).State == buildState.updating, 10));
        Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityBuildInfo(city, 2).State == buildState.normal, 15));
        Assert.Equal(4002, DataMgr.Instance.GetCityBuildInfo(city, 2).BuildID);
        Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_BuildingPop));
    }

    /// <summary>The research page from the institute's research button (plot 10's touch panel).</summary>
    static void OpenResearch()
    {
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UITechnology") == null, 5));
        Assert.True(HostScene.Tap(HostScene.Find("MainCity_5.0/CityBuild/land10")));
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/research") != null, 5));
        Assert.True(HostScene.Tap(HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/research")));
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UITechnology/Mid/DragPanel/Panel/Grid/30101/main_bg/lbl_Lv") != null, 5));
    }

    // J5: a research card opens its details, whose develop button (2902) starts the research on
    // the develop queue; the server's end push (2616) finishes it, and the page's next query
    // (2900, when it opens again) shows the card one level up.
    [Fact]
    public void ResearchFinishesAndTheNextQueryShowsIt()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        string card = "Root/UITechnology/Mid/DragPanel/Panel/Grid/30101/main_bg";
        OpenResearch();
        try
        {
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeQueue(city, TimeQueueType.Develop).GetFirstBarInfo() == null, 15));
            CityTechInfo known = DataMgr.Instance.TechMgr.GetCityTechInfo(30101);
            int level = known == null ? 0 : known.Level;
            Assert.Equal(level + "/2", HostScene.Find(card + "/lbl_Lv").GetComponent<UILabel>().text);
            Assert.True(HostScene.Tap(HostScene.Find(card)));
            string develop = "Root/UITechnologyDetails/Upper_bg/Btn_Item1/btn_develop";
            Assert.True(GameSession.Until(() => HostScene.Find(develop) != null, 5));
            Assert.True(HostScene.Tap(HostScene.Find(develop)));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeQueue(city, TimeQueueType.Develop).GetFirstBarInfo() != null, 10));
            Assert.Equal(0, DataMgr.Instance.TechMgr.GetCityTechInfo(30101).ReseState);
            Assert.True(GameSession.Until(() => DataMgr.Instance.TechMgr.GetCityTechInfo(30101).ReseState == 1, 15));
            Assert.Equal(level + 1, DataMgr.Instance.TechMgr.GetCityTechInfo(30101).Level);
            GameSession.Frames(1);   // the bar on the main menu may end a moment before the server's push
            DataMgr.Instance.TechMgr.CityTechnology.Remove(30101);
            OpenResearch();
            Assert.True(GameSession.Until(() => HostScene.Find(card + "/lbl_Lv").GetComponent<UILabel>().text == (level + 1) + "/2", 10));
            if (level + 1 < 2)
            {
                // The finished level is no research running: its details offer the next level (row 3002, 2,000 food).
                Assert.True(HostScene.Tap(HostScene.Find(card)));
                Assert.True(GameSession.Until(() => HostScene.Find(develop) != null, 5));
                Assert.Contains("/2,000[-]\"", HostScene.Show("Root/UITechnologyDetails/Mid/DragPanel/Panel/Grid"));
                Assert.True(HostScene.Find(develop).GetComponent<UIButton>().isEnabled);
            }
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Technology_Details);
            UIMgr.Instance.Close(EUIPage.UI_Technology);
            UIMgr.Instance.CloseUITouchPanel();
        }
    }

    // J6: the school's policy button opens the research page; the freedom tree's first slot opens
    // its policy's pop-up, whose develop button (4305) makes it the player's: the tree shows its
    // level, and the next info request (4307, as the school sends it) lists it from the server.
    [Fact]
    public void DevelopPolicyIsListedByTheNextInfoRequest()
    {
        GameSession.Start();
        // The school (plot 11) asks for the policies when the city draws it.
        Assert.True(GameSession.Until(() => SystemDataMgr.Instance.systemData != null, 10));
        Assert.True(HostScene.Tap(HostScene.Find("MainCity_5.0/CityBuild/land11")));
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/policy") != null, 5));
        Assert.True(HostScene.Tap(HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/policy")));
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UISystemResearch/Bottom/Icon_left") != null, 5));
            Assert.True(HostScene.Tap(HostScene.Find("Root/UISystemResearch/Bottom/Icon_left")));
            string slot = "Root/UISystemTree/Tab_System/Darg_panel/Panel/table/101/Icon_box/";
            Assert.True(GameSession.Until(() => HostScene.Find(slot + "Lbl_num") != null, 5));
            Assert.Equal("0/2", HostScene.Find(slot + "Lbl_num").GetComponent<UILabel>().text);
            Assert.True(HostScene.Tap(HostScene.Find(slot + "research")));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UISystemPop/bg_pop/Bottom/Btn_right") != null, 5));
            Assert.True(HostScene.Tap(HostScene.Find("Root/UISystemPop/bg_pop/Bottom/Btn_right")));
            Assert.True(GameSession.Until(() => SystemDataMgr.Instance.systemData.systemDatas.Contains(1001), 10));
            Assert.Equal("1/2", HostScene.Find(slot + "Lbl_num").GetComponent<UILabel>().text);
            SystemInfoData before = SystemDataMgr.Instance.systemData;
            SystemDataMgr.Instance.Snyc_System_Info_Request(OpenSystemType.System);
            Assert.True(GameSession.Until(() => SystemDataMgr.Instance.systemData != before, 10));
            Assert.Contains(SystemDataMgr.Instance.systemData.freedomDatas, d => d.system_id == 1001 && d.system_level == 1 && d.system_pos == 11);
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_System_Pop);
            UIMgr.Instance.Close(EUIPage.UI_System_Tree);
            UIMgr.Instance.Close(EUIPage.UI_System_Research);
            UIMgr.Instance.CloseUITouchPanel();
        }
    }

    static UserTroopInfo Troop(int id, TimeQueueType type)
    {
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        castle.Troops.Remove(id.ToString());
        NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, type);
        Assert.True(GameSession.Until(() => castle.Troops.ContainsKey(id.ToString()), 10));
        return castle.Troops[id.ToString()];
    }

    // J3: the training page's train button (Send_TrainOrTrap_Request, op 0) puts the troops on the
    // troop queue; when the server ends it, the page's army query shows them.
    [Fact]
    public void TrainedTroopsJoinTheArmy()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        int before = Troop(1001, TimeQueueType.Troop).NormNum;
        NetMgr.Instance.UINetCastleMsg.Send_TrainOrTrap_Request(city, 1001, 5, 3, 0);
        Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Troop, 1001) != null, 10));
        Assert.Equal(5, DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Troop, 1001).BarCount);
        Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Troop, 1001) == null, 15));
        GameSession.Frames(1);
        Assert.Equal(before + 5, Troop(1001, TimeQueueType.Troop).NormNum);
    }

    // J4: the treat page's button (Send_Treat_Army_Resquest) starts the heal queue; when the
    // server ends it, the wounded are back among the troops.
    [Fact]
    public void HealedTroopsLeaveTheWounded()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        UserTroopInfo before = Troop(1001, TimeQueueType.Troop);
        int hurt = before.HurtNum, normal = before.NormNum;
        Assert.True(hurt >= 3);
        NetMgr.Instance.UINetCastleMsg.Send_Treat_Army_Resquest(city, 4, new List<UserTroopInfo> { new UserTroopInfo { ID = 1001, AllNum = 3 } }, TreatType.Army);
        Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Recover_Troop, 0) != null, 10));
        Assert.Equal(3, DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Recover_Troop, 0).BarCount);
        Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Recover_Troop, 0) == null, 15));
        GameSession.Frames(1);
        UserTroopInfo after = Troop(1001, TimeQueueType.Troop);
        Assert.Equal(hurt - 3, after.HurtNum);
        Assert.Equal(normal + 3, after.NormNum);
    }
}
