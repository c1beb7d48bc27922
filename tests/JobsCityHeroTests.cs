// Jobs (cities, profile, heroes, forge, items), each from the main menu or the page's caller
// through the server stand-in and back to what DataMgr or the page shows. Renames are undone at the
// end, so the shared game keeps the names of player.json.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using LitJson;
using Xunit;

public class JobsCityHeroTests
{
    static string Json(params object[] kv)
    {
        Hashtable ht = new Hashtable();
        for (int i = 0; i < kv.Length; i += 2) ht.Add(kv[i], kv[i + 1]);
        return JsonMapper.ToJson(ht);
    }

    /// <summary>The city overview from the More menu's city entry.</summary>
    static void OpenCityOverview()
    {
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UICityOverview") == null, 5));
        Assert.True(HostScene.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_More")));
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/1") != null, 5));
        Assert.True(HostScene.Tap(HostScene.Find("Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/1")));
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UICityOverview/CityInfoPanel/CityGrid/" + DataMgr.CCastleGuid + "/TopView/lbl_Name") != null, 5));
    }

    // The overview row's rename button opens the rename panel (CityReNameUI); the name typed
    // goes with item 12002 (3202), the server's rename push closes the panel and opens the
    // overview again, which shows the new name.
    [Fact]
    public void CityRenameItemRenamesTheCityInTheOverview()
    {
        GameSession.Start();
        uint city = DataMgr.CCastleGuid;
        string old = DataMgr.Instance.GetCastleInfoByGuid(city).Name;
        // The bag comes with the pushes after the login.
        Assert.True(GameSession.Until(() => ItemMgr.Instance.IsIn_Bag(12002, 2), 10));
        string row = "Root/UICityOverview/CityInfoPanel/CityGrid/" + city;
        OpenCityOverview();
        try
        {
            Assert.True(HostScene.Tap(HostScene.Find(row + "/ReNameButton")));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UICityOverview/CityReNameUI/ReNameInput") != null, 5));
            Assert.Contains("\"" + old + "\"", HostScene.Show("Root/UICityOverview/CityReNameUI/CityName"));
            Assert.True(HostScene.Type(HostScene.Find("Root/UICityOverview/CityReNameUI/ReNameInput"), "Iron Hold", false));
            GameSession.Frames(0.1);
            uint items = ItemMgr.Instance.GetHaveCountByItemID_Bag(12002);
            Assert.True(HostScene.Tap(HostScene.Find("Root/UICityOverview/CityReNameUI/UseButton")));
            // A second tap while the rename is under way sends nothing: one item is used.
            Assert.False(HostScene.Tap(HostScene.Find("Root/UICityOverview/CityReNameUI/UseButton")));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCastleInfoByGuid(city).Name == "Iron Hold", 10));
            GameSession.Frames(0.5);
            Assert.Equal(items - 1, ItemMgr.Instance.GetHaveCountByItemID_Bag(12002));
            Assert.True(GameSession.Until(() => HostScene.Show(row + "/TopView/lbl_Name").Contains("Iron Hold\""), 5));
            Assert.Null(HostScene.Find("Root/UICityOverview/CityReNameUI"));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_CityView);
            ItemMgr.Instance.UseItem_Request(12002, 1, Json("id", city, "name", old));
            GameSession.Until(() => DataMgr.Instance.GetCastleInfoByGuid(city).Name == old, 10);
        }
    }

    // The bag from the main menu, the rename item's cell (12001) and its use button open the
    // rename page (UIUseItemReName); the name typed goes with the item (3202); the server's rename
    // push closes the page and the profile shows the new name.
    [Fact]
    public void PlayerRenameItemRenamesThePlayerOnTheProfile()
    {
        GameSession.Start();
        string old = DataMgr.Instance.UserData.UserName;
        Assert.True(GameSession.Until(() => ItemMgr.Instance.IsIn_Bag(12001, 2), 10));
        string grid = "Root/UIItemBackpackAndShop/Backpack/Function_panel/Panel/Grid";
        Func<string> cell = () =>
        {
            for (int row = 0; HostScene.Find(grid + "/Item(Clone)[" + row + "]") != null; row++)
                if (HostScene.Find(grid + "/Item(Clone)[" + row + "]/12001") != null) return grid + "/Item(Clone)[" + row + "]/12001";
            return null;
        };
        Assert.True(HostScene.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Task")));
        try
        {
            Assert.True(GameSession.Until(() => cell() != null, 5));
            Assert.True(HostScene.Tap(HostScene.Find(cell())));
            Assert.True(HostScene.Tap(HostScene.Find(grid + "/Item_look/Btn_use")));
            string input = "Root/UIUseItemReName/TopInfo/ReNameInfo/Input";
            Assert.True(GameSession.Until(() => HostScene.Find(input) != null, 5));
            Assert.True(HostScene.Type(HostScene.Find(input), "Bertrand", false));
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIUseItemReName/UseButton")));
            Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.UserName == "Bertrand", 10));
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Use_Item_ReName) == null, 5));
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIMainMenu/Top/HidePartail/Strength")));
            // The open profile page (a closed one may still stand under Root until the frame ends).
            System.Func<string> shown = () =>
            {
                UIData page = UIMgr.Instance.GetPage(EUIPage.UI_PlayerInfo);
                return page == null || page.UIGo == null ? "" : page.UIGo.transform.Find("Top/lbl_Name").GetComponent<UILabel>().text;
            };
            // "(tag)" goes before the name once the player is in an alliance (JobsAllianceTests).
            Assert.True(GameSession.Until(() => System.Text.RegularExpressions.Regex.IsMatch(shown(), @"^(\(.*\))?Bertrand$"), 10),
                "profile shows \"" + shown() + "\"");
            // The statistics row of the player's power (player_information 701) shows its figure.
            string power = "Root/UIPlayerInfo/Mid/ScrollView/BottomInfo/tabItem(Clone)/Grid/701_2/lbl_Num";
            Assert.True(GameSession.Until(() => HostScene.Find(power) != null && HostScene.Find(power).GetComponent<UILabel>().text == "1,500", 10));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Use_Item_ReName);
            UIMgr.Instance.Close(EUIPage.UI_PlayerInfo);
            if (UIMgr.Instance.GetPage(EUIPage.UI_ItemMain) != null) HostScene.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Task"));
            ItemMgr.Instance.UseItem_Request(12001, 1, Json("name", old));
            GameSession.Until(() => DataMgr.Instance.UserData.UserName == old, 10);
        }
    }

    // The hero list's first card (the highest level), its page's name, the rename panel, item 12003.
    [Fact]
    public void HeroRenamedWithTheRenameItemOnItsPage()
    {
        GameSession.Start();
        Assert.True(GameSession.Until(() => HeroMgr.Instance.heroGroup.Count > 0 && ItemMgr.Instance.IsIn_Bag(12003, 1), 10));
        string card = "Root/UIHeroList/ScrollView/UIGrid(Clone)/1";
        string name = "Root/UIHeroParticularInfo/TopInfo/HeroNameShow/NameLabel";
        uint hero = 0;
        string old = null;
        Func<string> held = () => HeroMgr.Instance.heroGroup.Find(h => h.heroID == hero).heroName;
        try
        {
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIMainMenu/Top/LeftTopFunction/HeadBase/spr_Head")));
            Assert.True(GameSession.Until(() => HostScene.Find(card + "/HeroInfoButton") != null, 5));
            hero = HostScene.Find(card).GetComponent<HrItem_noraml>().HeroID;
            old = held();
            Assert.True(HostScene.Tap(HostScene.Find(card + "/HeroInfoButton")));
            Assert.True(GameSession.Until(() => HostScene.Find(name) != null, 5));
            Assert.Equal(old, HostScene.Find(name).GetComponent<UILabel>().text);
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIHeroParticularInfo/TopInfo/HeroNameShow")));
            // The item is held: the use button with its own label, no buy label or price beside it.
            Assert.NotNull(HostScene.Find("Root/UIHeroParticularInfo/SecondUI_HeroReNameUI/UesButton/UseLable"));
            Assert.DoesNotContain("hero_name_5", HostScene.Show("Root/UIHeroParticularInfo/SecondUI_HeroReNameUI"));
            Assert.True(HostScene.Type(HostScene.Find("Root/UIHeroParticularInfo/SecondUI_HeroReNameUI/m_Input"), "Gawain", false));
            GameSession.Frames(0.1);
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIHeroParticularInfo/SecondUI_HeroReNameUI/UesButton")));
            Assert.True(GameSession.Until(() => held() == "Gawain", 10));
            Assert.Equal("Gawain", HostScene.Find(name).GetComponent<UILabel>().text);
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
            UIMgr.Instance.Close(EUIPage.UI_HeroList);
            UIMgr.Instance.Show(EUIPage.UI_MainMenu);
            if (old != null && held() != old)
            {
                ItemMgr.Instance.UseItem_Request(12003, 1, Json("id", hero, "name", old));
                GameSession.Until(() => held() == old, 10);
            }
        }
    }

    // The forge's set row, its first piece's make button, the making page's own button.
    [Fact]
    public void PieceMadeAtTheForgeCountsInItsSet()
    {
        GameSession.Start();
        string set = "Root/UIEquipForge/DragPanel/Panel/Grid/Item(Clone)";
        try
        {
            Assert.True(GameSession.Until(() => !DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Equip).HasOverMaxNum(), 15));
            Assert.True(HostScene.Tap(HostScene.Find("MainCity_5.0/CityBuild/land12")));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/ForgeEquip") != null, 5));
            Assert.True(HostScene.Tap(HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/ForgeEquip")));
            Assert.True(GameSession.Until(() => HostScene.Find(set + "/Tips/Label") != null, 5));
            int before = ForgeDataMgr.Instance.EquipmentInfos.Values.Count(e => e.item_id == 10201);
            string owned = HostScene.Find(set + "/Tips/Label").GetComponent<UILabel>().text;
            Assert.True(HostScene.Tap(HostScene.Find(set)));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIEquipForgeMake/DragPanel/Panel/Grid/0/btn_Switch") != null, 5));
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIEquipForgeMake/DragPanel/Panel/Grid/0/btn_Switch")));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIEquipMakeCondition/DragPanel/Panel/Grid/30101") != null, 5));
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIEquipMakeCondition/bottom/btn_Switch")));
            Assert.True(GameSession.Until(() => ForgeDataMgr.Instance.EquipmentInfos.Values.Count(e => e.item_id == 10201) == before + 1, 10));
            Assert.Equal((int.Parse(owned) + 1).ToString(), HostScene.Find(set + "/Tips/Label").GetComponent<UILabel>().text);
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Equip_Make_Condition);
            UIMgr.Instance.Close(EUIPage.UI_Equip_Make);
            UIMgr.Instance.Close(EUIPage.UI_Equip_Forge);
            UIMgr.Instance.CloseUITouchPanel();
        }
    }

    // The bag from the main menu, an item's cell, its use button; on the resource tab the Food Crate
    // (21001, item_bag res_1) adds its effect_value of food.
    [Fact]
    public void ItemUsedFromTheBagLowersItsCount()
    {
        GameSession.Start();
        Assert.True(GameSession.Until(() => ItemMgr.Instance.IsIn_Bag(10002, 1) && ItemMgr.Instance.IsIn_Bag(21001, 1), 10));
        uint have = ItemMgr.Instance.GetHaveCountByItemID_Bag(10002);
        string grid = "Root/UIItemBackpackAndShop/Backpack/Function_panel/Panel/Grid";
        Func<uint, string> cell = item =>
        {
            for (int row = 0; HostScene.Find(grid + "/Item(Clone)[" + row + "]") != null; row++)
                if (HostScene.Find(grid + "/Item(Clone)[" + row + "]/" + item) != null) return grid + "/Item(Clone)[" + row + "]/" + item;
            return null;
        };
        try
        {
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Task")));
            Assert.True(GameSession.Until(() => cell(10002) != null, 5));
            Func<uint, string> count = item => { GameObject l = HostScene.Find(cell(item) + "/Side/cntHave_bg/HaveCnt"); return l == null ? null : l.GetComponent<UILabel>().text; };
            Assert.True(GameSession.Until(() => count(10002) == have.ToString(), 5), "the cell shows " + count(10002));
            // Its row has no count or corner (item_bag value, left_corner): no badge but the held count.
            Assert.Null(HostScene.Find(cell(10002) + "/Side/cnt_bg"));
            Assert.Null(HostScene.Find(cell(10002) + "/Side/corner_bg"));
            Assert.True(HostScene.Tap(HostScene.Find(cell(10002))));
            Assert.True(HostScene.Tap(HostScene.Find(grid + "/Item_look/Btn_use")));
            Assert.True(GameSession.Until(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(10002) == have - 1, 10));
            Assert.True(GameSession.Until(() => count(10002) == (have - 1).ToString(), 5), "the cell shows " + count(10002));
            // The Food Crate: one fewer, and the food rises by its effect_value (2624).
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIItemBackpackAndShop/TabGroup/Bottom/Btn_resource")));
            Assert.True(GameSession.Until(() => cell(21001) != null, 5));
            uint crates = ItemMgr.Instance.GetHaveCountByItemID_Bag(21001);
            long food = GameSession.Resource("food"), effect = long.Parse(ConfigMgr.Instance.getValue(21001, "effect_value", "item_bag"));
            Assert.True(HostScene.Tap(HostScene.Find(cell(21001))));
            Assert.True(HostScene.Tap(HostScene.Find(grid + "/Item_look/Btn_use")));
            Assert.True(GameSession.Until(() => count(21001) == (crates - 1).ToString(), 5), "the cell shows " + count(21001));
            GameSession.ResourceChanged("food", food, effect);
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIItemBackpackAndShop/TabGroup/Bottom/Btn_func")));
            Assert.True(HostScene.Tap(HostScene.Find("Root/UIItemBackpackAndShop/Top/Btn_Return")));
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_ItemMain) == null, 5));
        }
        finally
        {
            if (UIMgr.Instance.GetPage(EUIPage.UI_ItemMain) != null) HostScene.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Task"));
        }
    }
}
