// The doors to the jobs: a city plot's tap opens the touch panel with its building's
// buttons (city_building_button), the building list of an empty plot or the unlock page of a
// locked one; the More menu (city_interior) lists its entries and each opens its page.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DoorsTests
{
    // The player's buildings (player.json) by plot, with the buttons their type's row shows.
    static readonly Dictionary<int, string[]> PlotButtons = new Dictionary<int, string[]>
    {
        { 1, new[] { "upgrade", "city_info", "hero", "hero_job" } },
        { 3, new[] { "upgrade", "train" } },
        { 4, new[] { "upgrade", "view_output" } },
        { 9, new[] { "upgrade", "embassy" } },
        { 10, new[] { "upgrade", "research" } },
        { 11, new[] { "upgrade", "policy", "reform" } },
        { 12, new[] { "upgrade", "trap", "ForgeEquip", "ForgeWarehouse" } },
        { 13, new[] { "upgrade", "heal" } },
        { 14, new[] { "upgrade", "view_spell", "magic_power", "magic_box", "view_output" } },
        { 15, new[] { "upgrade", "holy", "hearsay" } },
        { 18, new[] { "upgrade", "view_output", "order" } },
        { 30, new[] { "upgrade", "view_def", "xiufuxianjing" } },
        { 31, new[] { "upgrade", "sign_in", "target" } },
    };

    static void TapPlot(int landId)
    {
        Assert.True(HostScene.Tap(HostScene.Find("MainCity_5.0/CityBuild/land" + landId)));
    }

    static bool Open(EUIPage page)
    {
        return UIMgr.Instance.UIOpened.Exists(p => p.PageID == page);
    }

    // A tap on each built plot opens its touch panel with the buttons of its building; a second
    // tap closes the open panel, as the plot's OnMouseUp does.
    [Fact]
    public void PlotTapOpensTheTouchPanelWithItsBuildingsButtons()
    {
        GameSession.Start();
        foreach (KeyValuePair<int, string[]> plot in PlotButtons)
        {
            string[] expected = plot.Key == 31 && !SevenDayData.Instance.IsOpenActivity
                ? plot.Value.Take(2).ToArray() : plot.Value;   // the "target" button shows only while the activity is open
            TapPlot(plot.Key);
            try
            {
                Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/" + expected.Last()) != null, 5),
                    "plot " + plot.Key + ": " + HostScene.Show("Root/UITouchPanel"));
                Transform root = HostScene.Find("Root/UITouchPanel/Popup/BtnRoot").transform;
                string[] shown = Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).name).ToArray();
                Assert.Equal(expected, shown);
                Assert.Equal(plot.Key, DataMgr.Instance.CSGridInfo.CityLandID);
                Assert.True(UIMgr.Instance.isTouchPanelOpen);
                TapPlot(plot.Key);
                Assert.False(Open(EUIPage.UI_TouchPanel));
            }
            finally
            {
                UIMgr.Instance.CloseUITouchPanel();
            }
        }
    }

    // A finger dragged across a plot (the city camera's pan) moves farther than TouchOffset: the
    // plot opens nothing.
    [Fact]
    public void DragAcrossAPlotOpensNothing()
    {
        GameSession.Start();
        Assert.True(HostScene.Drag(HostScene.Find("MainCity_5.0/CityBuild/land10"), 60, 0));
        GameSession.Frames(0.5);
        Assert.False(Open(EUIPage.UI_TouchPanel));
        Assert.False(UIMgr.Instance.isTouchPanelOpen);
    }

    // An empty plot opens the building list, which lists the level-1 buildings its plot takes.
    [Fact]
    public void EmptyPlotTapOpensTheBuildingList()
    {
        GameSession.Start();
        TapPlot(16);
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIBuildingList/Mid/ListPanel/ItemGrid/4001") != null, 5),
                HostScene.Show("Root/UIBuildingList"));
            Assert.Equal(16, DataMgr.Instance.CSGridInfo.CityLandID);
            Assert.False(Open(EUIPage.UI_TouchPanel));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_BuildingList);
        }
    }

    // A locked plot opens the unlock page, which asks the server for the unlock's price.
    [Fact]
    public void LockedPlotTapOpensTheUnlockPage()
    {
        GameSession.Start();
        TapPlot(17);
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIUnlockLand/UnlockPop") != null, 5), HostScene.Show("Root"));
            Assert.Equal(17, DataMgr.Instance.CSGridInfo.CityLandID);
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_UnlockLand);
        }
    }

    static string[] TileButtons()
    {
        Transform root = HostScene.Find("Root/UITouchPanel/Popup/BtnRoot").transform;
        return Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).name).ToArray();
    }

    // In the kingdom (the main menu's map button), a tap on the castle's tile opens its tile menu
    // with the own-castle row of map_stat_button, a tap on a tile where nothing stands the
    // empty-tile row (founding a city needs level 15, the alliance castle's buttons an alliance).
    [Fact]
    public void CastleTileTapOpensItsTileMenu()
    {
        GameSession.Start();
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        Vctor2 at = new Vctor2(castle.PosX, castle.PosY);
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Map")));
        try
        {
            Assert.True(GameSession.Until(() => DataMgr.Instance.LandBuildingInfo.ContainsKey(at)
                && KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(at) && !SceneMgr.Instance.Scene_Changing, 20));
            Assert.True(HostScene.Tap(KindomSceneMgr.Instance.m_Kland_Dic[at].gameObject));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/magic") != null, 5), HostScene.Show("Root/UITouchPanel"));
            Assert.Equal(new[] { "enter_city", "view_buff", "magic" }, TileButtons());
            Assert.Same(DataMgr.Instance.LandBuildingInfo[at], DataMgr.Instance.CSPointInfo);
            Assert.True(HostScene.Tap(KindomSceneMgr.Instance.m_Kland_Dic[at].gameObject));
            Assert.False(Open(EUIPage.UI_TouchPanel));
            Vctor2 empty = new Vctor2(castle.PosX + 3, castle.PosY + 4);
            Assert.False(DataMgr.Instance.LandBuildingInfo.ContainsKey(empty));
            Assert.True(HostScene.Tap(KindomSceneMgr.Instance.m_Kland_Dic[empty].gameObject));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/teleport") != null, 5), HostScene.Show("Root/UITouchPanel"));
            Assert.Equal(new[] { "occupation", "teleport" }, TileButtons().Take(2));   // then the alliance castle's, in an alliance
            Assert.Equal(PointType.type_none, DataMgr.Instance.CSPointInfo.Ptype);
        }
        finally
        {
            UIMgr.Instance.CloseUITouchPanel();
            GameSession.Until(() => !SceneMgr.Instance.Scene_Changing, 10);
            UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Map"));
            GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && DataMgr.Instance.LandBuildingInfo.Count == 0, 10);
            GameSession.Frames(2);
        }
    }

    // The More menu's entries (by their city_interior key) and the pages they open.
    static readonly Dictionary<string, EUIPage> MorePages = new Dictionary<string, EUIPage>
    {
        { "1", EUIPage.UI_CityView }, { "2", EUIPage.UI_PlayerInfo }, { "3", EUIPage.UI_HeroList },
        { "4", EUIPage.UI_Training }, { "5", EUIPage.UI_Training }, { "6", EUIPage.UI_TreatArmy },
        { "7", EUIPage.UI_TreatArmy }, { "9", EUIPage.UI_TaskEnter },
        { "18", EUIPage.UI_Ranking_Main }, { "19", EUIPage.UI_Search }, { "20", EUIPage.UI_MagicCards },
        { "21", EUIPage.UI_SysteamSet }, { "23", EUIPage.UI_Account_Bind },
    };

    // The main menu's More button lists the entries; each entry opens its page and closes the menu.
    [Fact]
    public void MoreMenuEntriesOpenTheirPages()
    {
        GameSession.Start();
        foreach (KeyValuePair<string, EUIPage> entry in MorePages)
        {
            Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_More")));
            try
            {
                string path = "Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/" + entry.Key;
                Assert.True(GameSession.Until(() => HostScene.Find(path) != null, 5), HostScene.Show("Root/UIMoreMenu"));
                Assert.True(UICamera.Tap(HostScene.Find(path)));
                // loaded (its content filled) before it is closed again
                Assert.True(GameSession.Until(() => UIMgr.Instance.UIOpened.Exists(p => p.PageID == entry.Value && p.IsInit), 10), "entry " + entry.Key);
                Assert.False(Open(EUIPage.UI_MoreMenu));
            }
            finally
            {
                UIMgr.Instance.Close(entry.Value);
                if (Open(EUIPage.UI_MoreMenu))
                {
                    UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_More"));
                }
                GameSession.Frames(0.2);
            }
        }
    }
}
