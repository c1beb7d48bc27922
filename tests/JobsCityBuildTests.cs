// Jobs J2-J6 of the city (jobs.md section B), each from its entry through its request and reply to
// what the game then holds: build, train, heal, research, policy research.
using Xunit;

public class JobsCityBuildTests
{
    // J2: a tap on plot 2 and the touch panel's upgrade button open the storage's pop-up; its build
    // button upgrades it: the reply starts its queue and the server's end push finishes it.
    [Fact]
    public void UpgradeBuildingFinishesAtTheNextLevel()
    {
        GameSession.Start();
        try
        {
            uint city = DataMgr.CCastleGuid;
            Assert.Equal(4001, DataMgr.Instance.GetCityBuildInfo(city, 2).BuildID);
            JobsCityTests.TapPlot(2);
            Assert.True(JobsCityTests.TapTouchButton("upgrade"));
            Assert.True(JobsCityTests.Tap("Root/UIBuildingPop/Build/CanBuild/btn_Build"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityBuildInfo(city, 2).State == buildState.updating, 10));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityBuildInfo(city, 2).State == buildState.normal, 15));
            Assert.Equal(4002, DataMgr.Instance.GetCityBuildInfo(city, 2).BuildID);
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_BuildingPop));
        }
        finally
        {
            JobsCityTests.CloseCityPages();
        }
    }

    // J5: the research the pop-up's build button asks for (Send_Develop_Technology_Request) runs on
    // the develop queue; the server's end push finishes it and the next query shows the level.
    [Fact]
    public void ResearchFinishesAndTheNextQueryShowsIt()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        NetMgr.Instance.UINetCastleMsg.Send_Develop_Technology_Request(city, 7301, 73);
        Assert.True(GameSession.Until(() => DataMgr.Instance.TechMgr.GetCityTechInfoById(7301) != null, 10));
        Assert.Equal(0, DataMgr.Instance.TechMgr.GetCityTechInfo(73).ReseState);
        Assert.NotNull(DataMgr.Instance.GetCityTimeQueue(city, TimeQueueType.Develop).GetFirstBarInfo());
        Assert.True(GameSession.Until(() => DataMgr.Instance.TechMgr.GetCityTechInfo(73).ReseState == 1, 15));
        GameSession.Frames(1);   // the bar on the main menu may end a moment before the server's push
        DataMgr.Instance.TechMgr.CityTechnology.Remove(73);
        DataMgr.Instance.TechMgr.RefreshCurTechInfo();
        Assert.True(GameSession.Until(() => DataMgr.Instance.TechMgr.GetCityTechInfo(73) != null, 10));
        Assert.Equal(1, DataMgr.Instance.TechMgr.GetCityTechInfo(73).Level);
    }

    // J6: the policy pop-up's develop button (Develop_System_Request) after the school's info
    // request adds the policy; the next info request lists it from the server.
    [Fact]
    public void DevelopPolicyIsListedByTheNextInfoRequest()
    {
        GameSession.Start();
        SystemDataMgr.Instance.systemData = null;   // the school's view may have asked at login: this test's own reply
        SystemDataMgr.Instance.Snyc_System_Info_Request(OpenSystemType.System);
        Assert.True(GameSession.Until(() => SystemDataMgr.Instance.systemData != null, 10));
        SystemInfoData before = SystemDataMgr.Instance.systemData;
        SystemDataMgr.Instance.Develop_System_Request(new TargetSystemData
        {
            cityId = DataMgr.CCastleGuid, type = proto.new_message.SystemType.system_type_freedom, selectSystem = 1001
        });
        Assert.True(GameSession.Until(() => before.systemDatas.Contains(1001), 10));
        Assert.Contains(before.freedomDatas, d => d.system_id == 1001 && d.system_level == 1 && d.system_pos == 11);
        SystemDataMgr.Instance.Snyc_System_Info_Request(OpenSystemType.System);
        Assert.True(GameSession.Until(() => SystemDataMgr.Instance.systemData != before, 10));
        Assert.Contains(SystemDataMgr.Instance.systemData.freedomDatas, d => d.system_id == 1001);
    }

    // J3: the barracks' train button opens the training page; the troop's row and the train button
    // (the slider at the most the city trains at once) put the troops on the troop queue; when the
    // server ends it, the page lists them.
    [Fact]
    public void TrainedTroopsJoinTheArmy()
    {
        GameSession.Start();
        try
        {
            uint city = DataMgr.CCastleGuid;
            const string table = "InfoPan_Train/PanelBg/TypeView/Normal/table";
            int before = JobsCityTests.Listed(3, "train", table, 1002);
            JobsCityTests.TapPlot(3);
            Assert.True(JobsCityTests.TapTouchButton("train"));
            Assert.True(JobsCityTests.Tap("Root/UITraining/Mid/" + table + "/1002"));
            int n = int.Parse(HostScene.Find("Root/UITraining/Mid/Training/ResInfo/NumSlider/spr_Input").GetComponent<UILabel>().text);
            Assert.Equal(DataMgr.Instance.GetCurCastleInfo().TroopSize, n);
            Assert.True(JobsCityTests.Tap("Root/UITraining/Mid/Training/ResInfo/Btn_Train"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Troop, 1002) != null, 10));
            Assert.Equal(n, DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Troop, 1002).BarCount);
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Training));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Troop, 1002) == null, 15));
            Assert.Equal(before + n, JobsCityTests.Listed(3, "train", table, 1002));
        }
        finally
        {
            JobsCityTests.CloseCityPages();
        }
    }

    // J4: the hospital's heal button opens the treat page; select-all and treat start the heal
    // queue; when the server ends it, the wounded are back among the troops.
    [Fact]
    public void HealedTroopsLeaveTheWounded()
    {
        GameSession.Start();
        try
        {
            uint city = DataMgr.CCastleGuid;
            JobsCityTests.TapPlot(13);
            Assert.True(JobsCityTests.TapTouchButton("heal"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UITreatArmy/Mid/InfoPanel/View/Grid/1001") != null, 5));
            UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
            int hurt = castle.Troops["1001"].HurtNum, normal = castle.Troops["1001"].NormNum;
            Assert.True(hurt > 0);
            Assert.True(JobsCityTests.Tap("Root/UITreatArmy/Mid/Btn_All"));
            Assert.True(JobsCityTests.Tap("Root/UITreatArmy/Mid/Btn_Treat"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Recover_Troop, 0) != null, 10));
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_TreatArmy));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Recover_Troop, 0) == null, 15));
            JobsCityTests.TapPlot(13);
            Assert.True(JobsCityTests.TapTouchButton("heal"));
            Assert.True(GameSession.Until(() => castle.Troops["1001"].HurtNum == 0, 5));
            Assert.Equal(normal + hurt, castle.Troops["1001"].NormNum);
            Assert.Null(HostScene.Find("Root/UITreatArmy/Mid/InfoPanel/View/Grid/1001"));
        }
        finally
        {
            JobsCityTests.CloseCityPages();
        }
    }
}
