// Jobs of the city beyond the upgrade, training and healing of JobsCityBuildTests: a new building
// from an empty plot's list, demolishing, unlocking a plot and taking its reward, item speed-ups, traps,
// dismissing, calling up reserves, repairing traps; and the pages' own refusals. Each starts with a tap
// on a city plot, as the player's finger gives it, and goes on through the pages' buttons.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobsCityTests
{
    internal static uint City { get { return DataMgr.CCastleGuid; } }

    /// <summary>A tap on the city plot: SelectLand opens its building's touch panel, the building list
    /// (empty plot), the unlock page (locked plot) or the plot's reward (unlocked, waiting).</summary>
    internal static void TapPlot(int land)
    {
        for (int i = UIMgr.Instance.isTouchPanelOpen ? 2 : 1; i > 0; i--)   // a tap first closes a touch panel left open
        {
            Assert.True(HostScene.Tap(CitySceneMgr.Instance.GetCityLandObj(land)));
            GameSession.Frames(0.2);
        }
    }

    /// <summary>Waits for the object at the path, then taps it as NGUI does; false when it never shows
    /// or can't take the tap.</summary>
    internal static bool Tap(string path, double seconds = 5)
    {
        GameSession.Until(() => HostScene.Find(path) != null, seconds);
        GameObject go = HostScene.Find(path);
        bool tapped = HostScene.Tap(go);
        GameSession.Frames(0.2);
        return tapped;
    }

    /// <summary>The touch panel's button of that name (the button keyword of city_building_button).</summary>
    internal static bool TapTouchButton(string button)
    {
        return Tap("Root/UITouchPanel/Popup/BtnRoot/" + button);
    }

    internal static CityBuildInfo Building(int land)
    {
        return DataMgr.Instance.GetCityBuildInfo(City, land);
    }

    /// <summary>The troop's normal count as the training page lists it (its own army query).</summary>
    internal static int Listed(int land, string button, string table, int id)
    {
        TapPlot(land);
        Assert.True(TapTouchButton(button));
        string path = "Root/UITraining/Mid/" + table + "/" + id + "/lbl_Num";
        Assert.True(GameSession.Until(() => HostScene.Find(path) != null, 5));
        GameSession.Frames(0.3);   // the army reply fills the counts
        int n = int.Parse(HostScene.Find(path).GetComponent<UILabel>().text.Replace(",", ""));
        UIMgr.Instance.Close(EUIPage.UI_Training);
        return n;
    }

    static readonly string[] Res = { "food", "wood", "stone", "iron", "sliver" };

    /// <summary>What the castle holds of each resource (food, wood, stone, iron, silver), as the pages read it, once the
    /// server has told them again (GameSession.Resource).</summary>
    internal static long[] Held()
    {
        GameSession.Resource("food");
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        return Array.ConvertAll(Res, r => castle.GetResNum(r));
    }

    /// <summary>A count as a page shows it in full ("570", "1,000"); a rounded one ("2.28K") would throw.</summary>
    static long Number(string shown)
    {
        return long.Parse(shown.Replace(",", ""));
    }

    /// <summary>What the rows of a building pop-up's or a research's list need (a resource row is named by its key,
    /// 45 food to 49 silver, and reads "held/needed"), by resource.</summary>
    internal static long[] Needed(string grid)
    {
        long[] need = new long[Res.Length];
        foreach (Transform row in HostScene.Find(grid).transform)
        {
            Transform name = row.Find("lbl_Name"), num = row.Find("lbl_Num");
            for (int r = 0; r < Res.Length && name != null && num != null; r++)
            {
                if (name.GetComponent<UILabel>().text != I18N.T((45 + r).ToString()) + ":") continue;
                string shown = num.GetComponent<UILabel>().text;   // "[361C00]50,000/200[-]"
                shown = shown.Substring(shown.IndexOf('/') + 1);
                need[r] = Number(shown.Substring(0, shown.IndexOf('[')));
            }
        }
        Assert.True(need.Any(n => n > 0), HostScene.Show(grid));
        return need;
    }

    /// <summary>What the training page's cost rows (an icon of the resource, the count for the troops chosen) show.</summary>
    internal static long[] TrainingCost()
    {
        long[] need = new long[Res.Length];
        foreach (Transform row in HostScene.Find("Root/UITraining/Mid/Training/ResInfo/GirdRoot/ResGrid").transform)
            need[Array.FindIndex(Res, r => UIUsefulTool.SetResPic(r) == row.Find("spr_Pic").GetComponent<UISprite>().spriteName)] =
                Number(row.Find("lbl_CurNum").GetComponent<UILabel>().text);
        Assert.True(need.Any(n => n > 0), HostScene.Show("Root/UITraining/Mid/Training/ResInfo"));
        return need;
    }

    /// <summary>What the treat page's resource rows (Res_0 food to Res_4 silver, "needed/held") show for the chosen.</summary>
    internal static long[] TreatCost()
    {
        long[] need = new long[Res.Length];
        for (int r = 0; r < Res.Length; r++)
        {
            string shown = HostScene.Find("Root/UITreatArmy/Mid/ResList/ResGrid/Res_" + r + "/lbl_Num").GetComponent<UILabel>().text;
            need[r] = Number(shown.Substring(0, shown.IndexOf('/')));
        }
        Assert.True(need.Any(n => n > 0), HostScene.Show("Root/UITreatArmy/Mid/ResList"));
        return need;
    }

    /// <summary>The castle comes to hold what it held less what the page needed of each resource it needed (the
    /// server's 2624 after the request), give or take what the city made meanwhile.</summary>
    internal static void AssertTaken(long[] held, long[] need)
    {
        for (int r = 0; r < Res.Length; r++)
            if (need[r] != 0) GameSession.ResourceChanged(Res[r], held[r], -need[r]);
    }

    /// <summary>Closes the pages the city jobs open (also after a failed step), and the empty-list notice.</summary>
    internal static void CloseCityPages()
    {
        foreach (EUIPage page in new[] { EUIPage.UI_Popup, EUIPage.UI_Firing_Troops_POP, EUIPage.UI_ReserveService, EUIPage.UI_Training,
                                          EUIPage.UI_TreatArmy, EUIPage.UI_SpeedUp, EUIPage.UI_BuildingPop, EUIPage.UI_BuildingList,
                                          EUIPage.UI_UnlockLand, EUIPage.UI_Reward, EUIPage.UI_TouchPanel })
            UIMgr.Instance.Close(page);
        DataMgr.Instance.CloseSpacePage();
        GameSession.Frames(0.1);
    }

    /// <summary>Demolishes what a test left on the plot.</summary>
    static void ClearPlot(int land)
    {
        if (Building(land) == null) return;
        if (Building(land).State == buildState.normal) NetMgr.Instance.UINetCastleMsg.Building_Destroy_Request(City, land);
        GameSession.Until(() => Building(land) == null, 15);
    }

    static string Shown(string path)
    {
        GameObject go = HostScene.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    // The list of the empty inner plot 16 builds the tavern, which takes what its pop-up's rows need; the plot
    // holds it when the time is up.
    [Fact]
    public void NewBuildingFromTheEmptyPlotsList()
    {
        GameSession.Start();
        Assert.Null(Building(16));
        try
        {
            TapPlot(16);
            Assert.True(Tap("Root/UIBuildingList/Mid/ListPanel/ItemGrid/11001"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIBuildingPop/Build/ScrollView/Grid") != null, 5));
            long[] held = Held(), need = Needed("Root/UIBuildingPop/Build/ScrollView/Grid");
            Assert.True(Tap("Root/UIBuildingPop/Build/CanBuild/btn_Build"));
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_BuildingList));
            AssertTaken(held, need);
            Assert.True(GameSession.Until(() => Building(16) != null && Building(16).State == buildState.creating, 10));
            Assert.True(GameSession.Until(() => Building(16).State == buildState.normal, 15));
            Assert.Equal(11001, Building(16).BuildID);
        }
        finally
        {
            CloseCityPages();
            ClearPlot(16);
        }
    }

    // The building's pop-up (touch panel, upgrade) hides its demolish panel until asked; the
    // panel's button demolishes the watchtower and the plot is empty again.
    [Fact]
    public void DemolishedBuildingLeavesThePlotEmpty()
    {
        GameSession.Start();
        try
        {
            NetMgr.Instance.UINetCastleMsg.Building_Create_Levelup_Request(City, 15001, 16);
            Assert.True(GameSession.Until(() => Building(16) != null && Building(16).State == buildState.normal, 15));
            TapPlot(16);
            Assert.True(TapTouchButton("upgrade"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIBuildingPop/Build") != null, 5));
            Assert.Null(HostScene.Find("Root/UIBuildingPop/DestoryPan"));
            Assert.True(Tap("Root/UIBuildingPop/Build/ButtonItem/btn_Destroy"));
            Assert.True(Tap("Root/UIBuildingPop/DestoryPan/btn_Move"));
            Assert.True(GameSession.Until(() => Building(16) != null && Building(16).State == buildState.destroy, 10));
            Assert.True(GameSession.Until(() => Building(16) == null, 15));
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_BuildingPop));
        }
        finally
        {
            CloseCityPages();
            ClearPlot(16);
        }
    }

    // The locked outer plot 8 is unlocked from its page; when the time is up a tap on the plot
    // shows its reward, and taking it makes the plot the city's and pays its gold; its population effect closes.
    [Fact]
    public void UnlockedPlotIsTheCitysAfterItsReward()
    {
        GameSession.Start();
        try
        {
            CityLandInfo land = DataMgr.Instance.GetCityLandInfo(City, 8);
            Assert.Equal(landState.locked, land.State);
            long gold = DataMgr.Instance.UserData.Gold;
            TapPlot(8);
            Assert.True(Tap("Root/UIUnlockLand/UnlockPop/btn_clear"));
            Assert.True(GameSession.Until(() => land.State == landState.unlocking, 10));
            Assert.True(GameSession.Until(() => land.State == landState.wait, 15));
            TapPlot(8);
            Assert.True(Tap("Root/UIReward/SmallPop/Panel/btn_Get", 10));
            // The plot's population flies to the main menu's population bar, where the effect closes.
            string fx = "Root/UIMainMenu/MainUIFX/FX_Popu";
            Assert.True(GameSession.Until(() => HostScene.Find(fx) != null, 10));
            Assert.True(GameSession.Until(() => land.State == landState.normal, 10));
            Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.Gold == gold + 50, 10));
            Assert.True(GameSession.Until(() => HostScene.Find(fx) == null, 5));
        }
        finally
        {
            CloseCityPages();
        }
    }

    // The lumber mill's upgrade takes what its pop-up's rows need; under way it shows the touch panel's
    // speed-up; the build speed-up item of the speed-up page ends it at once, and the bag has one fewer.
    [Fact]
    public void SpeedUpItemFinishesTheUpgradeAtOnce()
    {
        GameSession.Start();
        try
        {
            Assert.Equal(22001, Building(5).BuildID);
            uint items = ItemMgr.Instance.GetHaveCountByItemID_Bag(30002);
            TapPlot(5);
            Assert.True(TapTouchButton("upgrade"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIBuildingPop/Build/ScrollView/Grid") != null, 5));
            long[] held = Held(), need = Needed("Root/UIBuildingPop/Build/ScrollView/Grid");
            Assert.True(Tap("Root/UIBuildingPop/Build/CanBuild/btn_Build"));
            Assert.True(GameSession.Until(() => Building(5).State == buildState.updating, 10));
            AssertTaken(held, need);
            TapPlot(5);
            Assert.True(TapTouchButton("speedUp"));
            Assert.True(Tap("Root/UISpeedUp/ListBg/ItemPanel/Grid/30002/UseButton"));
            Assert.True(GameSession.Until(() => Building(5).State == buildState.normal, 2));
            Assert.Equal(22002, Building(5).BuildID);
            Assert.True(GameSession.Until(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(30002) == items - 1, 5));
        }
        finally
        {
            CloseCityPages();
        }
    }

    // Refusals: the barracks' next level needs a town hall the player lacks, so its pop-up shows
    // the warning and its build button takes no tap; the empty plot's list refuses a storage (the
    // city level allows one and there is one) with its notice instead of the pop-up.
    [Fact]
    public void BuildingPagesRefuseWhatTheCityCannotBuild()
    {
        GameSession.Start();
        try
        {
            TapPlot(3);
            Assert.True(TapTouchButton("upgrade"));
            Assert.True(GameSession.Until(() => Shown("Root/UIBuildingPop/Build/CanBuild/lbl_Warning") != null, 5));
            Assert.Equal("city_info_6", Shown("Root/UIBuildingPop/Build/CanBuild/lbl_Warning"));
            Assert.False(HostScene.Tap(HostScene.Find("Root/UIBuildingPop/Build/CanBuild/btn_Build")));
            UIMgr.Instance.Close(EUIPage.UI_BuildingPop);
            Assert.Equal(5001, Building(3).BuildID);

            TapPlot(16);
            Assert.True(Tap("Root/UIBuildingList/Mid/ListPanel/ItemGrid/4001"));
            Assert.Equal("-100", Shown("Root/UIBuildingList/Mid/ListPanel/ItemGrid/4001/lbl_ID"));
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_BuildingPop));
        }
        finally
        {
            CloseCityPages();
        }
    }

    // The armory's trap button lists the traps; the 20 traps typed take what the page's cost rows show and
    // join the traps when the time is up.
    [Fact]
    public void TrainedTrapsJoinTheTraps()
    {
        GameSession.Start();
        try
        {
            int before = Listed(12, "trap", "InfoPan_Trap/PanelBg/TypeView/Normal/table", 3001);
            TapPlot(12);
            Assert.True(TapTouchButton("trap"));
            Assert.True(Tap("Root/UITraining/Mid/InfoPan_Trap/PanelBg/TypeView/Normal/table/3001"));
            Assert.True(int.Parse(Shown("Root/UITraining/Mid/Training/ResInfo/NumSlider/spr_Input")) > 20);
            Assert.True(HostScene.Type(HostScene.Find("Root/UITraining/Mid/Training/ResInfo/NumSlider/spr_Input"), "20", false));
            GameSession.Frames(0.2);
            int n = int.Parse(Shown("Root/UITraining/Mid/Training/ResInfo/NumSlider/spr_Input"));
            Assert.Equal(20, n);
            long[] held = Held(), need = TrainingCost();
            Assert.True(Tap("Root/UITraining/Mid/Training/ResInfo/Btn_Train"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(City, TimeQueueType.Trap, 3001) != null, 10));
            AssertTaken(held, need);
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(City, TimeQueueType.Trap, 3001) == null, 15));
            Assert.Equal(before + n, Listed(12, "trap", "InfoPan_Trap/PanelBg/TypeView/Normal/table", 3001));
        }
        finally
        {
            CloseCityPages();
        }
    }

    // The troop's detail (training page) dismisses the count its slider picks.
    [Fact]
    public void DismissedTroopsLeaveTheArmy()
    {
        GameSession.Start();
        try
        {
            const string table = "InfoPan_Train/PanelBg/TypeView/Normal/table";
            int before = Listed(3, "train", table, 1002);
            TapPlot(3);
            Assert.True(TapTouchButton("train"));
            Assert.True(Tap("Root/UITraining/Mid/" + table + "/1002"));
            Assert.True(Tap("Root/UITraining/Mid/Training/FrontPanel/Btn_Det"));
            Assert.True(HostScene.Slide(HostScene.Find("Root/UITraining/Mid/Training/ResDataInfo/BG/NumSlider"), 0.5f));
            int n = int.Parse(Shown("Root/UITraining/Mid/Training/ResDataInfo/BG/NumSlider/spr_Input"));
            Assert.True(n > 0);
            Assert.True(Tap("Root/UITraining/Mid/Training/ResDataInfo/BG/Btn_Train"));
            UIMgr.Instance.Close(EUIPage.UI_Training);
            Assert.True(GameSession.Until(() => Listed(3, "train", table, 1002) == before - n, 10));
        }
        finally
        {
            CloseCityPages();
        }
    }

    // The troop detail's arrow moves to the troop before (1001), whose own count its dismiss slider offers.
    [Fact]
    public void TroopDetailArrowOffersThatTroopsCount()
    {
        GameSession.Start();
        try
        {
            TapPlot(3);
            Assert.True(TapTouchButton("train"));
            Assert.True(Tap("Root/UITraining/Mid/InfoPan_Train/PanelBg/TypeView/Normal/table/1002"));
            Assert.True(Tap("Root/UITraining/Mid/Training/FrontPanel/Btn_Det"));
            Assert.True(GameSession.Until(() => !UIMgr.Instance.isExCamPlaying, 5));
            Assert.True(Tap("Root/UITraining/Mid/Training/FrontPanel/Btn_Left"));
            Assert.True(HostScene.Slide(HostScene.Find("Root/UITraining/Mid/Training/ResDataInfo/BG/NumSlider"), 1f));
            UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
            Assert.NotEqual(castle.GetTroopNormalNum("1002"), castle.GetTroopNormalNum("1001"));
            Assert.Equal(castle.GetTroopNormalNum("1001").ToString(), Shown("Root/UITraining/Mid/Training/ResDataInfo/BG/NumSlider/spr_Input"));
        }
        finally
        {
            CloseCityPages();
        }
    }

    // The reserves page (training page, detail button) calls up the reserves its slider picks;
    // they join the army when the time is up.
    [Fact]
    public void CalledUpReservesJoinTheArmy()
    {
        GameSession.Start();
        try
        {
            const string table = "InfoPan_Train/PanelBg/TypeView/Normal/table";
            int before = Listed(3, "train", table, 1002);
            TapPlot(3);
            Assert.True(TapTouchButton("train"));
            Assert.True(Tap("Root/UITraining/Mid/Btn_Detail"));
            Assert.True(Tap("Root/UIReserveService/TabGroup/Bottom/Btn_reserveService"));
            Assert.True(Tap("Root/UIReserveService/BottomDifferent/Rs_BottomPart_1/Btn_callup"));
            string row = "Root/UIReserveService/BottomDifferent/Rs_BottomPart_2/" + (1000000 - 1002);
            Assert.True(GameSession.Until(() => HostScene.Find(row) != null, 5));
            Assert.True(HostScene.Slide(HostScene.Find(row + "/NumSlider"), 0.5f));
            int n = int.Parse(HostScene.Find(row + "/NumSlider/spr_Input").GetComponent<UIInput>().value);
            Assert.True(n > 0);
            Assert.True(Tap("Root/UIReserveService/BottomDifferent/Rs_BottomPart_2/Btn_callup"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(City, TimeQueueType.Recruit_Army, 43212) != null, 10));
            UIMgr.Instance.Close(EUIPage.UI_ReserveService);
            UIMgr.Instance.Close(EUIPage.UI_Training);
            Assert.True(GameSession.Until(() => Listed(3, "train", table, 1002) == before + n, 15));
        }
        finally
        {
            CloseCityPages();
        }
    }

    // Refusal: a second training while the troop queue runs is refused with the page's dialog.
    [Fact]
    public void TrainingWhileTheQueueRunsIsRefused()
    {
        GameSession.Start();
        try
        {
            const string row = "Root/UITraining/Mid/InfoPan_Train/PanelBg/TypeView/Special/table/1001";
            TapPlot(3);
            Assert.True(TapTouchButton("train"));
            Assert.True(Tap(row));
            Assert.True(Tap("Root/UITraining/Mid/Training/ResInfo/Btn_Train"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(City, TimeQueueType.Troop, 1001) != null, 10));
            TapPlot(3);
            Assert.True(TapTouchButton("train"));
            Assert.True(Tap(row));
            Assert.True(Tap("Root/UITraining/Mid/Training/ResInfo/Btn_Train"));
            Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Popup));
            Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Training));
            UIMgr.Instance.Close(EUIPage.UI_Popup);
            UIMgr.Instance.Close(EUIPage.UI_Training);
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(City, TimeQueueType.Troop, 1001) == null, 15));
        }
        finally
        {
            CloseCityPages();
        }
    }

    // The wall's repair button lists the damaged traps; repairing all of them takes what the page's rows show
    // and leaves none damaged.
    [Fact]
    public void RepairedTrapsLeaveTheDamaged()
    {
        GameSession.Start();
        try
        {
            TapPlot(30);
            Assert.True(TapTouchButton("xiufuxianjing"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UITreatArmy/Mid/InfoPanel/View/Grid/3001") != null, 5));
            Assert.True(Tap("Root/UITreatArmy/Mid/Btn_All"));
            long[] held = Held(), need = TreatCost();
            Assert.True(Tap("Root/UITreatArmy/Mid/Btn_Treat"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(City, TimeQueueType.Recover_Trap, 0) != null, 10));
            AssertTaken(held, need);
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(City, TimeQueueType.Recover_Trap, 0) == null, 15));
            TapPlot(30);
            Assert.True(TapTouchButton("xiufuxianjing"));
            GameSession.Frames(0.5);
            Assert.Null(HostScene.Find("Root/UITreatArmy/Mid/InfoPanel/View/Grid/3001"));
            Assert.Equal(0, DataMgr.Instance.GetCurCastleInfo().Troops["3001"].HurtNum);
        }
        finally
        {
            CloseCityPages();
        }
    }
}
