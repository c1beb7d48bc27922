// The research, policy, city and profile jobs beyond their one job test each (JobsCityBuildTests,
// JobsCityHeroTests): the refusals the pages check for themselves, and the city pages (race, buffs,
// additions), each from the main menu through the pages' own buttons to what the page shows or the game now holds.
using System;
using UnityEngine;
using Xunit;

public class JobsResearchCityTests
{
    static bool Opened(EUIPage page)
    {
        return UIMgr.Instance.UIOpened.Exists(p => p.PageID == page) && UIMgr.Instance.GetPage(page).UI != null;
    }

    static bool Tap(string path)
    {
        return HostScene.Tap(HostScene.Find(path));
    }

    /// <summary>How many notices on the screen say the text of a key.</summary>
    static int Notices(string key)
    {
        string shown = HostScene.Show("FrontRoot"), said = "label \"" + I18N.T(key) + "\"";
        int n = 0;
        for (int i = shown.IndexOf(said); i >= 0; i = shown.IndexOf(said, i + 1)) n++;
        return n;
    }

    static string Label(string path)
    {
        GameObject go = HostScene.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    /// <summary>The city overview from the More menu's city entry; the row of the current castle.</summary>
    static string OpenOverview()
    {
        // A page closed a moment ago stands under Root until its frame ends.
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UICityOverview") == null, 5));
        Assert.True(Tap("Root/UIMainMenu/Bottom/Btns/btn_More"));
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/1") != null, 5));
        Assert.True(Tap("Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/1"));
        string row = "Root/UICityOverview/CityInfoPanel/CityGrid/" + DataMgr.CCastleGuid + "/TopView/";
        Assert.True(GameSession.Until(() => HostScene.Find(row + "lbl_Race") != null, 5), HostScene.Show("Root/UICityOverview"));
        return row;
    }

    /// <summary>The race page from the overview's change button, opened again until it shows a
    /// race for which the wanted answer holds (it starts on a random race).</summary>
    static RaceType OpenRaceSelect(string row, Func<RaceType, bool> wanted)
    {
        string seen = "";
        for (int i = 0; i < 30; i++)
        {
            Assert.True(Tap(row + "btn_ChangeRace"));
            // The carousel turns its starting card to the middle; the page shows the race it stops at.
            Assert.True(GameSession.Until(() => Label("Root/UIRaceSelect/Bottom/lbl_rName") != null &&
                Array.TrueForAll(HostScene.Find("Root/UIRaceSelect/SelectPanel/CamContainer").GetComponentsInChildren<UITweener>(), t => !t.enabled), 5));
            string shown = Label("Root/UIRaceSelect/Bottom/lbl_rName");
            seen += shown + ";";
            RaceType race = (RaceType)int.Parse(shown.Substring("race_name_".Length, 1));
            if (wanted(race)) return race;
            Assert.True(Tap("Root/UIRaceSelect/BlackBg"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIRaceSelect") == null, 5));
        }
        throw new Exception("the race page never showed the race wanted: " + seen);
    }

    // The overview wires its buttons for a live castle (state 0, CastleState.State1): the
    // current castle's row opens its town hall; with one castle below player level 15 the row of a
    // second city only says what it needs.
    [Fact]
    public void LiveCastleOpensItsTownHallAndASecondCityNeedsLevel15()
    {
        GameSession.Start();
        Assert.Equal(CastleState.Normal, DataMgr.Instance.GetCurCastleInfo().State);
        string row = OpenOverview();
        try
        {
            Assert.Equal(1, DataMgr.Instance.CastlesInfo.Count);
            Assert.True(DataMgr.Instance.UserData.Level < 15);
            Assert.Equal("City_Manage_Require_15", Label("Root/UICityOverview/CityInfoPanel/CityGrid/CityViewItem(Clone)/lbl_Warning"));
            // A city name for each castle, in its row (the row template stands hidden).
            Assert.Equal(DataMgr.Instance.CastlesInfo.Count, System.Text.RegularExpressions.Regex.Matches(HostScene.Show("Root/UICityOverview"), "lbl_Name  label").Count);
            Assert.Equal("btn_world_13", Label(row + "Btn_Detail/Label"));
            Assert.True(Tap(row + "Btn_Detail"));
            Assert.True(GameSession.Until(() => Opened(EUIPage.UI_TownHall), 5));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_TownHall);
            UIMgr.Instance.Close(EUIPage.UI_CityView);
        }
    }

    // The castle's own race is refused by the race page itself: its select button is off.
    [Fact]
    public void TheCastlesOwnRaceCannotBeChosenAgain()
    {
        GameSession.Start();
        RaceType own = DataMgr.Instance.GetCurCastleInfo().Race;
        string row = OpenOverview();
        try
        {
            OpenRaceSelect(row, r => r == own);
            Assert.Equal("race_name_" + (int)own + " race_info_15", Label("Root/UIRaceSelect/Bottom/lbl_rName"));
            Assert.False(HostScene.Find("Root/UIRaceSelect/Bottom/Btn_RSelect").GetComponent<UIButton>().isEnabled);
            Assert.False(Tap("Root/UIRaceSelect/Bottom/Btn_RSelect"));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_RaceSelect);
            UIMgr.Instance.Close(EUIPage.UI_CityView);
        }
    }

    // Changing race from the overview: the price comes from the server's config and the gold
    // goes down by it, the change runs on its queue (the overview says so) and the castle has the
    // new race when it ends.
    [Fact]
    public void ChangeRaceFromTheOverviewEndsWithTheNewRace()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        RaceType own = DataMgr.Instance.GetCurCastleInfo().Race;
        // The server sends its configs (2653) after the login.
        Assert.True(GameSession.Until(() => DataMgr.Instance.configbyServer.ContainsKey("changeRace"), 10));
        string row = OpenOverview();
        RaceType chosen = RaceType.none;
        try
        {
            chosen = OpenRaceSelect(row, r => r != own);
            Assert.True(Tap("Root/UIRaceSelect/Bottom/Btn_RSelect"));
            Assert.Equal(int.Parse(DataMgr.Instance.configbyServer["changeRace"]["need_gold"]).ToString("N0"),
                Label("Root/UIRaceSelect/ConfirmPanel/Btn_Confrim/lbl_GoldNum"));
            Assert.Equal("race_name_" + (int)chosen, Label("Root/UIRaceSelect/ConfirmPanel/Info/lbl_RNameNew"));
            long gold = DataMgr.Instance.UserData.Gold, price = long.Parse(Label("Root/UIRaceSelect/ConfirmPanel/Btn_Confrim/lbl_GoldNum").Replace(",", ""));
            Assert.True(Tap("Root/UIRaceSelect/ConfirmPanel/Btn_Confrim"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Change_Race, (ulong)chosen) != null, 10));
            Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.Gold == gold - price, 5));
            Assert.False(Opened(EUIPage.UI_CityView));
            row = OpenOverview();
            Assert.Equal("race_info_19", Label(row + "lbl_Race"));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCurCastleInfo().Race == chosen, 15));
            UIMgr.Instance.Close(EUIPage.UI_CityView);
            row = OpenOverview();
            Assert.Equal("city_info_3race_name_" + (int)chosen, Label(row + "lbl_Race"));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_RaceSelect);
            UIMgr.Instance.Close(EUIPage.UI_CityView);
            // Back to the race of player.json, for the other tests.
            if (chosen != RaceType.none && DataMgr.Instance.GetCurCastleInfo().Race != own)
            {
                GameSession.Until(() => DataMgr.Instance.GetCityTimeBarInfo(city, TimeQueueType.Change_Race, (ulong)chosen) == null, 15);
                NetMgr.Instance.UINetCastleMsg.Send_ChangeRace_Request(city, own);
                GameSession.Until(() => DataMgr.Instance.GetCurCastleInfo().Race == own, 15);
            }
        }
    }

    // The main menu's city buff button lists the buff_effect groups; the buff the server's
    // 2851 reply carries runs a bar in its group and in its category.
    [Fact]
    public void CityBuffFromTheServerRunsInItsGroup()
    {
        GameSession.Start();
        Assert.True(Tap("Root/UIMainMenu/Top/buff_View/btn_CityBuff"));
        try
        {
            string grid = "Root/UIBuffList/Mid/List/BuffPanel/Grid";
            Assert.True(GameSession.Until(() => DataMgr.Instance.Cur_City_Buffinfo.ContainsKey(101) && HostScene.Find(grid + "/View_City(Clone)/ProgressBar") != null, 10),
                HostScene.Show(grid));
            Transform rows = HostScene.Find(grid).transform;
            Assert.Equal(2, rows.childCount);
            Assert.Equal("buff_group_1", rows.GetChild(0).Find("lbl_Name").GetComponent<UILabel>().text);
            Assert.True(rows.GetChild(0).Find("ProgressBar").gameObject.activeSelf);
            Assert.False(rows.GetChild(1).Find("ProgressBar").gameObject.activeSelf);
            Assert.True(HostScene.Tap(rows.GetChild(0).Find("bg").gameObject));
            string cate = "Root/UIBuffList/Mid/Second/BuffPanel/Grid/View_City(Clone)/";
            Assert.True(GameSession.Until(() => HostScene.Find(cate + "ProgressBar") != null, 5), HostScene.Show("Root/UIBuffList/Mid/Second"));
            Assert.Equal("buff_category_1", Label(cate + "lbl_Name"));
            Assert.True(Tap("Root/UIBuffList/Top/Btn_Return"));
            Assert.True(Tap("Root/UIBuffList/Top/Btn_Return"));
            Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_BuffList), 5));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_BuffList);
        }
    }

    // The main menu's food count opens the resource list; its resource buttons ask for that
    // resource's bonuses (2661) and the details show them by source, for food and then for wood.
    [Fact]
    public void ResourceListShowsEachResourcesBonusesFromTheServer()
    {
        GameSession.Start();
        Assert.True(Tap("Root/UIMainMenu/Top/Resource/btn_Food"));
        try
        {
            string detail = "Root/UIResourceList/Mid/DetailView/btn_ResDetail";
            string grid = "Root/UIResourceList/Detail/Info/ScrollView/ContTop/Info/Grid/";
            Assert.True(GameSession.Until(() => HostScene.Find(detail) != null, 5));
            // Only the chosen resource's view shows.
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIResourceList/Mid/DetailView/VWood") == null, 5));
            Assert.NotNull(HostScene.Find("Root/UIResourceList/Mid/DetailView/VFood"));
            Assert.True(Tap(detail));
            Assert.True(GameSession.Until(() => Label(grid + "Info_Totial/lbl_Num") == "17%", 5), HostScene.Show("Root/UIResourceList/Detail"));
            Assert.Equal("5%", Label(grid + "Info_Technology/lbl_Num"));
            Assert.Equal("10%", Label(grid + "Info_Race/lbl_Num"));
            Assert.Equal("2%", Label(grid + "Info_VIP/lbl_Num"));
            Assert.True(Tap("Root/UIResourceList/Detail/Title/btn_Return"));
            Assert.True(Tap("Root/UIResourceList/Mid/ResBtns/wood"));
            Assert.NotNull(HostScene.Find("Root/UIResourceList/Mid/DetailView/VWood"));
            Assert.Null(HostScene.Find("Root/UIResourceList/Mid/DetailView/VFood"));
            Assert.True(Tap(detail));
            Assert.True(GameSession.Until(() => Label(grid + "Info_Totial/lbl_Num") == "3%", 5), HostScene.Show("Root/UIResourceList/Detail"));
            Assert.Equal("3%", Label(grid + "Info_Technology/lbl_Num"));
            Assert.Equal("0%", Label(grid + "Info_Race/lbl_Num"));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_ResourseList);
        }
    }

    // The profile's gain button opens the city additions: the page asks the server (2623) for
    // the player_information rows of its position and shows what comes back, grouped by type.
    [Fact]
    public void CityAdditionsShowTheServersValues()
    {
        GameSession.Start();
        Assert.True(Tap("Root/UIMainMenu/Top/HidePartail/Strength"));
        try
        {
            Assert.True(GameSession.Until(() => Opened(EUIPage.UI_PlayerInfo) && HostScene.Find("Root/UIPlayerInfo/Top/Btns/btn_Gain") != null, 10));
            // The profile's own answer (its statistics, the same event) is in before the additions are asked for.
            string power = "Root/UIPlayerInfo/Mid/ScrollView/BottomInfo/tabItem(Clone)/Grid/701_2/lbl_Num";
            Assert.True(GameSession.Until(() => HostScene.Find(power) != null && HostScene.Find(power).GetComponent<UILabel>().text != "", 10));
            Assert.True(Tap("Root/UIPlayerInfo/Top/Btns/btn_Gain"));
            string grid = "Root/UICityAddition/Info/ScrollView/Grid";
            Assert.True(GameSession.Until(() => HostScene.Find(grid + "/ContItem(Clone)") != null, 10), HostScene.Show("Root/UICityAddition"));
            string shown = HostScene.Show(grid);
            Assert.Contains("lbl_title  label \"city_add_type_1\"", shown);
            Assert.Contains("lbl_value  label \"15%\"", shown);
            Assert.Contains("lbl_value  label \"5%\"", shown);
            Assert.Contains("lbl_title  label \"city_add_type_2\"", shown);
            Assert.Contains("lbl_value  label \"2,000\"", shown);
            Assert.True(Tap("Root/UICityAddition/Title/btn_Close"));
            Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_CityAddition), 5));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_CityAddition);
            UIMgr.Instance.Close(EUIPage.UI_PlayerInfo);
        }
    }
    // A research the city cannot pay for is refused by its details page: the iron row says
    // what is missing, the warning shows and the develop button is off, so nothing is asked for.
    [Fact]
    public void ResearchWithoutEnoughIronCannotStart()
    {
        GameSession.Start();
        Assert.True(HostScene.Tap(HostScene.Find("MainCity_5.0/CityBuild/land10")));
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/research") != null, 5));
        Assert.True(Tap("Root/UITouchPanel/Popup/BtnRoot/research"));
        try
        {
            string card = "Root/UITechnology/Mid/DragPanel/Panel/Grid/30103/main_bg";
            Assert.True(GameSession.Until(() => HostScene.Find(card + "/lbl_Lv") != null, 5));
            Assert.True(Tap(card));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UITechnologyDetails/Upper_bg/Lbl_warning") != null, 5),
                HostScene.Show("Root/UITechnologyDetails/Upper_bg"));
            Assert.Equal("city_info_8", Label("Root/UITechnologyDetails/Upper_bg/Lbl_warning"));
            Assert.Contains("lbl_Num  label \"" + UIUsefulTool.NumberFormat(DataMgr.Instance.GetCurCastleInfo().GetResNum("iron")) + "/50,000\"",
                HostScene.Show("Root/UITechnologyDetails/Mid/DragPanel/Panel/Grid"));
            GameObject develop = HostScene.Find("Root/UITechnologyDetails/Upper_bg/Btn_Item1/btn_develop");
            Assert.False(develop.GetComponent<UIButton>().isEnabled);
            Assert.False(HostScene.Tap(develop));
            GameSession.Frames(0.5);
            Assert.Null(DataMgr.Instance.TechMgr.GetCityTechInfo(30103));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Technology_Details);
            UIMgr.Instance.Close(EUIPage.UI_Technology);
            UIMgr.Instance.CloseUITouchPanel();
        }
    }

    // A city name longer than the rename panel allows (20 bytes) is refused by the panel
    // itself (change_name_11); no item is used and the city keeps its name.
    [Fact]
    public void TooLongCityNameIsRefused()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        string old = DataMgr.Instance.GetCastleInfoByGuid(city).Name;
        Assert.True(GameSession.Until(() => ItemMgr.Instance.IsIn_Bag(12002, 1), 10));
        uint items = ItemMgr.Instance.GetHaveCountByItemID_Bag(12002);
        string row = OpenOverview();
        try
        {
            Assert.True(Tap(row.Replace("/TopView/", "/ReNameButton")));
            string panel = "Root/UICityOverview/CityReNameUI/";
            Assert.True(GameSession.Until(() => HostScene.Find(panel + "ReNameInput") != null, 5));
            Assert.True(HostScene.Type(HostScene.Find(panel + "ReNameInput"), "The Keep Of The Northern Hills", false));
            GameSession.Frames(0.1);
            int notices = Notices("change_name_11");
            Assert.True(Tap(panel + "UseButton"));
            Assert.True(GameSession.Until(() => Notices("change_name_11") > notices, 5));
            GameSession.Frames(0.5);
            Assert.Equal(old, DataMgr.Instance.GetCastleInfoByGuid(city).Name);
            Assert.Equal(items, ItemMgr.Instance.GetHaveCountByItemID_Bag(12002));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_CityView);
        }
    }

    // The player rename page refuses a name shorter than 3 bytes (change_name_11): the use
    // button sends nothing without a name.
    [Fact]
    public void PlayerRenameWithoutANameIsRefused()
    {
        GameSession.Start();
        string old = DataMgr.Instance.UserData.UserName;
        Assert.True(GameSession.Until(() => ItemMgr.Instance.IsIn_Bag(12001, 1), 10));
        uint items = ItemMgr.Instance.GetHaveCountByItemID_Bag(12001);
        // The bag's cell of item 12001 and its use button open the rename page.
        string grid = "Root/UIItemBackpackAndShop/Backpack/Function_panel/Panel/Grid";
        Func<string> cell = () =>
        {
            for (int row = 0; HostScene.Find(grid + "/Item(Clone)[" + row + "]") != null; row++)
                if (HostScene.Find(grid + "/Item(Clone)[" + row + "]/12001") != null) return grid + "/Item(Clone)[" + row + "]/12001";
            return null;
        };
        Assert.True(Tap("Root/UIMainMenu/Bottom/Btns/btn_Task"));
        try
        {
            Assert.True(GameSession.Until(() => cell() != null, 5));
            Assert.True(Tap(cell()));
            Assert.True(Tap(grid + "/Item_look/Btn_use"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIUseItemReName/UseButton") != null, 5));
            int notices = Notices("change_name_11");
            Assert.True(Tap("Root/UIUseItemReName/UseButton"));
            Assert.True(GameSession.Until(() => Notices("change_name_11") > notices, 5));
            GameSession.Frames(0.5);
            Assert.Equal(old, DataMgr.Instance.UserData.UserName);
            Assert.Equal(items, ItemMgr.Instance.GetHaveCountByItemID_Bag(12001));
            Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Use_Item_ReName));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Use_Item_ReName);
            if (Opened(EUIPage.UI_ItemMain)) Tap("Root/UIMainMenu/Bottom/Btns/btn_Task");
        }
    }

    // The signature typed on the profile is sent (2437) when submitted; the profile opened
    // again shows it from the server's player info (2601).
    [Fact]
    public void SignatureTypedOnTheProfileComesBackFromTheServer()
    {
        GameSession.Start();
        string old = DataMgr.Instance.UserData.Sign;
        Assert.True(Tap("Root/UIMainMenu/Top/HidePartail/Strength"));
        try
        {
            // The input takes a submit once the player info (2601) has filled the page.
            Assert.True(GameSession.Until(() => !string.IsNullOrEmpty(Label("Root/UIPlayerInfo/Top/SignView/lbl_Sign")), 10));
            Assert.True(HostScene.Type(HostScene.Find("Root/UIPlayerInfo/Top/SignView/SignInput"), "Ever onward", true));
            GameSession.Frames(0.5);
            UIMgr.Instance.Close(EUIPage.UI_PlayerInfo);
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIPlayerInfo") == null, 5));
            Assert.True(Tap("Root/UIMainMenu/Top/HidePartail/Strength"));
            Assert.True(GameSession.Until(() => Label("Root/UIPlayerInfo/Top/SignView/lbl_Sign") == "Ever onward", 10),
                HostScene.Show("Root/UIPlayerInfo/Top/SignView"));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_PlayerInfo);
            NetMgr.Instance.UINetCastleMsg.Send_Change_Name_Request(proto.new_message.Change_Name_Type.Change_Name_Player_Sign, DataMgr.Instance.UserData.UserID, DataMgr.CCastleGuid, old);
        }
    }

    /// <summary>The school's button (plot 11's touch panel) that opens the policy pages.</summary>
    static void SchoolButton(string button)
    {
        // The school asks for the policies when the city draws it.
        Assert.True(GameSession.Until(() => SystemDataMgr.Instance.systemData != null, 10));
        Assert.True(HostScene.Tap(HostScene.Find("MainCity_5.0/CityBuild/land11")));
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/" + button) != null, 5));
        Assert.True(Tap("Root/UITouchPanel/Popup/BtnRoot/" + button));
    }

    static void ClosePolicyPages()
    {
        foreach (EUIPage page in new[] { EUIPage.UI_System_Reform, EUIPage.UI_System_Pop, EUIPage.UI_System_Country, EUIPage.UI_System_Tree,
                                         EUIPage.UI_System_Research, EUIPage.UI_System_School })
            UIMgr.Instance.Close(page);
        UIMgr.Instance.CloseUITouchPanel();
    }

    // A policy whose prerequisite is not the player's is refused by its own pop-up: the slot
    // is locked, the pop-up names what is missing and its develop button is off.
    [Fact]
    public void PolicyWithoutItsPrerequisiteCannotBeDeveloped()
    {
        GameSession.Start();
        SchoolButton("policy");
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UISystemResearch/Bottom/Icon_right") != null, 5));
            Assert.True(Tap("Root/UISystemResearch/Bottom/Icon_right"));
            // The honour tree: 3011 (slot 201) needs 3001 (slot 101), which no one has developed.
            string slot = "Root/UISystemTree/Tab_System/Darg_panel/Panel/table/201/Icon_box/";
            Assert.True(GameSession.Until(() => HostScene.Find(slot + "Lbl-name") != null, 5), HostScene.Show("Root/UISystemTree"));
            Assert.Equal("policies_name_32", Label(slot + "Lbl-name"));
            Assert.NotNull(HostScene.Find(slot + "lock"));
            Assert.True(Tap(slot + "research"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UISystemPop/bg_pop/Bottom/Lbl_red") != null, 5));
            Assert.Contains("policies_name_31", Label("Root/UISystemPop/bg_pop/Bottom/Lbl_red"));
            Assert.False(HostScene.Find("Root/UISystemPop/bg_pop/Bottom/Btn_right").GetComponent<UIButton>().isEnabled);
            Assert.False(Tap("Root/UISystemPop/bg_pop/Bottom/Btn_right"));
            GameSession.Frames(0.5);
            Assert.DoesNotContain(3011u, SystemDataMgr.Instance.systemData.systemDatas);
        }
        finally
        {
            ClosePolicyPages();
        }
    }

    // Reform from the school's reform button: an interior policy is developed from the
    // country list, then reformed (4303): it becomes the country's interior policy, the school
    // page shows it and its reform waits out the server's time.
    [Fact]
    public void ReformMakesTheDevelopedPolicyTheInteriorOne()
    {
        GameSession.Start();
        SchoolButton("reform");
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UISystemSchool/Bottom/Left_info/Btn_l") != null, 5));
            Assert.True(Tap("Root/UISystemSchool/Bottom/Left_info/Btn_l"));
            string row = "Root/UISystemCountry/View/view/Mid/item(Clone)[0]/";
            Assert.True(GameSession.Until(() => HostScene.Find(row + "Btn_Research") != null, 5), HostScene.Show("Root/UISystemCountry"));
            Assert.Equal("policies_name_41", Label(row + "Label_Title"));
            if (!SystemDataMgr.Instance.systemData.systemDatas.Contains(4001))
            {
                Assert.True(Tap(row + "Btn_Research"));
                Assert.True(GameSession.Until(() => HostScene.Find("Root/UISystemPop/bg_pop/Bottom/Btn_right") != null, 5));
                Assert.True(Tap("Root/UISystemPop/bg_pop/Bottom/Btn_right"));
                Assert.True(GameSession.Until(() => SystemDataMgr.Instance.systemData.systemDatas.Contains(4001), 10));
            }
            Assert.True(GameSession.Until(() => Label(row + "Btn_Research/Lbl_NEW") == "system_btn_1", 5));
            Assert.True(Tap(row + "Btn_Research"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIReformSystemPop/Bg_pop/Btn_right") != null, 5), HostScene.Show(null));
            Assert.True(Tap("Root/UIReformSystemPop/Bg_pop/Btn_right"));
            Assert.True(GameSession.Until(() => SystemDataMgr.Instance.systemData.reformInterior > 0, 10));
            Assert.Contains(SystemDataMgr.Instance.systemData.interiorDatas, d => d.system_id == 4001 && d.system_active == 2);
            Assert.True(GameSession.Until(() => Label("Root/UISystemSchool/Bottom/Left_info/Top/Lbl") == "Interior policy: policies_name_41", 5),
                HostScene.Show("Root/UISystemSchool/Bottom/Left_info"));
            Assert.Null(HostScene.Find("Root/UISystemSchool/Bottom/Left_info/Btn_l"));
        }
        finally
        {
            ClosePolicyPages();
        }
    }
}
