// Jobs of the city, each from its entry through its request and reply to
// what the game then holds: build, train, heal, research, policy research.
using Xunit;

public class JobsCityBuildTests
{
    // A tap on plot 2 and the touch panel's upgrade button open the storage's pop-up; its detail
    // button lists the storage's levels (its own checked) with their power; its build
    // button upgrades it: the reply starts its queue and the server's end push finishes it.
    // The town hall's pop-up (plot 1) lists its levels from 1 as well, its level 3 checked.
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
            int seen = GameSession.Exceptions;
            Assert.True(JobsCityTests.Tap("Root/UIBuildingPop/Build/ScrollView/Grid/ButtonItem/btn_Detail"));
            Assert.True(GameSession.Until(() => HostScene.Find(DetailRow + "[0]/checked") != null, 5), HostScene.Show("Root/UIDetialList"));
            Assert.Equal("Level", DetailCell("Root/UIDetialList/Info/ScrollView/NorItem_1/Column/InfoItem(Clone)", 0));
            Assert.Equal("1", DetailCell(DetailRow + "[0]", 0));
            Assert.Equal("30", DetailCell(DetailRow + "[2]", 1));   // city_building 4003's poweradd
            Assert.Null(HostScene.Find(DetailRow + "[3]"));
            GameSession.NoExceptionSince(seen);
            Assert.True(JobsCityTests.Tap("Root/UIDetialList/Title/btn_Close"));
            Assert.True(JobsCityTests.Tap("Root/UIBuildingPop/Build/CanBuild/btn_Build"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityBuildInfo(city, 2).State == buildState.updating, 10));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityBuildInfo(city, 2).State == buildState.normal, 15));
            Assert.Equal(4002, DataMgr.Instance.GetCityBuildInfo(city, 2).BuildID);
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_BuildingPop));

            Assert.Equal(1003, DataMgr.Instance.GetCityBuildInfo(city, 1).BuildID);
            JobsCityTests.TapPlot(1);
            Assert.True(JobsCityTests.TapTouchButton("upgrade"));
            seen = GameSession.Exceptions;
            Assert.True(JobsCityTests.Tap("Root/UIBuildingPop/Build/ScrollView/Grid/ButtonItem/btn_Detail"));
            Assert.True(GameSession.Until(() => HostScene.Find(DetailRow + "[2]/checked") != null, 5), HostScene.Show("Root/UIDetialList"));
            Assert.Equal("Town Hall", HostScene.Find("Root/UIDetialList/Title/lbl_Title").GetComponent<UILabel>().text);
            Assert.Equal("1", DetailCell(DetailRow + "[0]", 0));
            Assert.Null(HostScene.Find(DetailRow + "[0]/checked"));
            Assert.Equal("4", DetailCell(DetailRow + "[3]", 0));
            Assert.Equal("40", DetailCell(DetailRow + "[3]", 1));   // city_building 1004's poweradd
            Assert.Null(HostScene.Find(DetailRow + "[4]"));
            Assert.True(JobsCityTests.Tap("Root/UIDetialList/Title/btn_Close"));
            Assert.True(JobsCityTests.Tap("Root/UIBuildingPop/Build/Title/btn_Close"));
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_BuildingPop) == null, 5));
            GameSession.NoExceptionSince(seen);
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_DetailList);
            JobsCityTests.CloseCityPages();
        }
    }

    /// <summary>The detail list's level rows (UIDetialList, its first section).</summary>
    const string DetailRow = "Root/UIDetialList/Info/ScrollView/NorItem_1/Info/Grid/InfoItem(Clone)";

    /// <summary>The text of a detail list row's column.</summary>
    static string DetailCell(string row, int column)
    {
        return HostScene.Find(row + "/Grid/TextItem(Clone)[" + column + "]").GetComponent<UILabel>().text;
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

    // A research card opens its details, whose develop button (2902) starts the research on
    // the develop queue and takes what the details' rows need; the server's end push (2616)
    // finishes it, and the page's next query (2900, when it opens again) shows the card one level up,
    // whose detail list checks the finished level.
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
            long[] held = JobsCityTests.Held(), need = JobsCityTests.Needed("Root/UITechnologyDetails/Mid/DragPanel/Panel/Grid");
            Assert.True(HostScene.Tap(HostScene.Find(develop)));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeQueue(city, TimeQueueType.Develop).GetFirstBarInfo() != null, 10));
            JobsCityTests.AssertTaken(held, need);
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
                // Its detail button lists the research's levels with their effect, the finished one checked.
                Assert.True(JobsCityTests.Tap("Root/UITechnologyDetails/Mid/DragPanel/Panel/Grid/ButtonItem/Item_btn_detailed"));
                Assert.True(GameSession.Until(() => HostScene.Find(DetailRow + "[0]/checked") != null, 5), HostScene.Show("Root/UIDetialList"));
                Assert.EndsWith(" 10%", DetailCell(DetailRow + "[1]", 0));   // attribute_id 103002
                Assert.Equal("2", DetailCell(DetailRow + "[1]", 1));
                Assert.Null(HostScene.Find(DetailRow + "[1]/TextItem"));   // the cell template stays hidden beside the cells
                Assert.True(JobsCityTests.Tap("Root/UIDetialList/Title/btn_Close"));
            }
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_DetailList);
            UIMgr.Instance.Close(EUIPage.UI_Technology_Details);
            UIMgr.Instance.Close(EUIPage.UI_Technology);
            UIMgr.Instance.CloseUITouchPanel();
        }
    }

    // The school's policy button opens the research page; the freedom tree's first slot opens
    // its policy's pop-up, whose develop button (4305) makes it the player's and takes the culture
    // the pop-up needs: the tree shows its level, and the next info request (4307, as the school
    // sends it) lists it from the server.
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
            // The culture held against what the policy needs: "5,000/100".
            string[] culture = HostScene.Find("Root/UISystemPop/bg_pop/Bottom/Fore/Lbl_num").GetComponent<UILabel>().text.Replace(",", "").Split('/');
            long held = long.Parse(culture[0]), need = long.Parse(culture[1]);
            Assert.Equal(DataMgr.Instance.GetCurCastleInfo().Res_culture.CurrentNum, held);
            Assert.True(HostScene.Tap(HostScene.Find("Root/UISystemPop/bg_pop/Bottom/Btn_right")));
            Assert.True(GameSession.Until(() => SystemDataMgr.Instance.systemData.systemDatas.Contains(1001), 10));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCurCastleInfo().Res_culture.CurrentNum == held - need, 5));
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

    // The barracks' train button opens the training page; the troop's row (its slider at the most the
    // city trains at once) and 50 typed, the train button puts them on the troop queue and takes what the
    // page's cost rows show (the troop's costs less the city's cut, times 50); when the server ends it, the
    // page lists them.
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
            // The page shows a troop's name only in its tables' rows (its row template stands hidden).
            string types = "Root/UITraining/Mid/InfoPan_Train/PanelBg/TypeView/";
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UITraining/Mid/" + table + "/1002") != null, 5));
            Assert.Equal(HostScene.Find(types + "Normal/table").transform.childCount + HostScene.Find(types + "Special/table").transform.childCount,
                System.Text.RegularExpressions.Regex.Matches(HostScene.Show("Root/UITraining/Mid"), "lbl_Name  label").Count);
            Assert.True(JobsCityTests.Tap("Root/UITraining/Mid/" + table + "/1002"));
            string input = "Root/UITraining/Mid/Training/ResInfo/NumSlider/spr_Input";
            Assert.Equal(DataMgr.Instance.GetCurCastleInfo().TroopSize, int.Parse(HostScene.Find(input).GetComponent<UILabel>().text));
            Assert.True(HostScene.Type(HostScene.Find(input), "50", false));
            GameSession.Frames(0.2);
            int n = int.Parse(HostScene.Find(input).GetComponent<UILabel>().text);
            Assert.Equal(50, n);
            long[] held = JobsCityTests.Held(), need = JobsCityTests.TrainingCost();
            Assert.True(JobsCityTests.Tap("Root/UITraining/Mid/Training/ResInfo/Btn_Train"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Troop, 1002) != null, 10));
            Assert.Equal(n, DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Troop, 1002).BarCount);
            JobsCityTests.AssertTaken(held, need);
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Training));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Troop, 1002) == null, 15));
            Assert.Equal(before + n, JobsCityTests.Listed(3, "train", table, 1002));
        }
        finally
        {
            JobsCityTests.CloseCityPages();
        }
    }

    // The hospital's heal button opens the treat page; select-all and treat start the heal
    // queue and take what the page's rows show; when the server ends it, the wounded are back among
    // the troops.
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
            long[] held = JobsCityTests.Held(), need = JobsCityTests.TreatCost();
            Assert.True(JobsCityTests.Tap("Root/UITreatArmy/Mid/Btn_Treat"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Recover_Troop, 0) != null, 10));
            JobsCityTests.AssertTaken(held, need);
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
