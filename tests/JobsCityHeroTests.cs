// Jobs J7-J11 (cities, profile, heroes, forge, items), each from the main menu or the page's caller
// through the server stand-in and back to what DataMgr or the page shows. Renames are undone at the
// end, so the shared game keeps the names of player.json.
using System;
using System.Collections;
using System.Linq;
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

    // J7: the overview row's rename button opens the rename panel (CityReNameUI); the name typed
    // goes with item 12002 (3202), the server's rename push closes the panel and opens the
    // overview again, which shows the new name.
    [Fact]
    public void J7_CityRenameItemRenamesTheCityInTheOverview()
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
            Assert.True(HostScene.Tap(HostScene.Find("Root/UICityOverview/CityReNameUI/UseButton")));
            Assert.True(GameSession.Until(() => DataMgr.Instance.GetCastleInfoByGuid(city).Name == "Iron Hold", 10));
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

    // J8: the rename page of item 12001 (UIUseItemReName, which the bag's use button opens for it):
    // the name typed goes with the item (3202); the server's rename push closes the page and the
    // profile shows the new name.
    [Fact]
    public void J8_PlayerRenameItemRenamesThePlayerOnTheProfile()
    {
        GameSession.Start();
        string old = DataMgr.Instance.UserData.UserName;
        Assert.True(GameSession.Until(() => ItemMgr.Instance.IsIn_Bag(12001, 2), 10));
        UIMgr.Instance.Open(EUIPage.UI_Use_Item_ReName, null);
        try
        {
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
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Use_Item_ReName);
            UIMgr.Instance.Close(EUIPage.UI_PlayerInfo);
            ItemMgr.Instance.UseItem_Request(12001, 1, Json("name", old));
            GameSession.Until(() => DataMgr.Instance.UserData.UserName == old, 10);
        }
    }

    [Fact]
    public void J9_HeroRenameItemRenamesTheHeroOnItsPage()
    {
        GameSession.Start();
        Assert.True(GameSession.Until(() => HeroMgr.Instance.heroGroup.Count > 0 && ItemMgr.Instance.IsIn_Bag(12003, 2), 10));
        // The main menu's hero button shows the NPC; a tap on it opens the page of the hero with the highest id.
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Top/HidePartail/Btn_Hero")));
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Top/npcTalk/NpcGroup/bg")));
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UIHeroParticularInfo/TopInfo/HeroNameShow/NameLabel") != null, 5));
        uint hero = HeroMgr.Instance.CurrentHeroID;
        string old = HeroMgr.Instance.CurrentHeroName;
        Func<string> name = () => HeroMgr.Instance.heroGroup.Find(h => h.heroID == hero).heroName;
        try
        {
            Assert.Contains("\"" + old + "\"", HostScene.Show("Root/UIHeroParticularInfo/TopInfo/HeroNameShow/NameLabel"));
            // As HeroReName's use button: item 12003 with the hero id and the new name.
            HeroMgr.Instance.LocalSaveName = "Gawain";
            ItemMgr.Instance.UseItem_Request(12003, 1, Json("id", hero, "name", "Gawain"));
            Assert.True(GameSession.Until(() => name() == "Gawain", 10));
            Assert.Contains("\"Gawain\"", HostScene.Show("Root/UIHeroParticularInfo/TopInfo/HeroNameShow/NameLabel"));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
            ItemMgr.Instance.UseItem_Request(12003, 1, Json("id", hero, "name", old));
            GameSession.Until(() => name() == old, 10);
        }
    }

    [Fact]
    public void J10_CraftingAPieceCountsItInItsSetOnTheForge()
    {
        GameSession.Start();
        UIMgr.Instance.Open(EUIPage.UI_Equip_Forge, null);
        try
        {
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Equip_Forge) != null, 5));
            int before = ForgeDataMgr.Instance.EquipmentInfos.Values.Count(e => e.item_id == 10201);
            // As UIEquipMakeCondition's make button.
            ForgeDataMgr.Instance.CreateEquip(10201, EquipOperationType.CreateEquip);
            Assert.True(GameSession.Until(() => ForgeDataMgr.Instance.EquipmentInfos.Values.Count(e => e.item_id == 10201) == before + 1, 10));
            GameSession.Frames(1);
            Assert.Contains("label \"" + (before + 1) + "\"", HostScene.Show("Root/UIEquipForge/DragPanel/Panel/Grid"));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Equip_Forge);
        }
    }

    [Fact]
    public void J10_UpgradingAPieceTheServerDoesNotHoldShowsTheErrorAndChangesNothing()
    {
        GameSession.Start();
        int pieces = ForgeDataMgr.Instance.EquipmentInfos.Count;
        // As UIEquipUpgrade's upgrade button, for an instance id the server does not know.
        ForgeDataMgr.Instance.CreateEquip(9999, EquipOperationType.EquipUpgrade);
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Show(null).Contains("label \"error_1\""), 10));
            Assert.Equal(pieces, ForgeDataMgr.Instance.EquipmentInfos.Count);
            Assert.False(ForgeDataMgr.Instance.EquipmentInfos.ContainsKey(9999));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Popup);
        }
    }

    [Fact]
    public void J11_UsingAnItemFromTheBagLowersItsCount()
    {
        GameSession.Start();
        Assert.True(GameSession.Until(() => ItemMgr.Instance.IsIn_Bag(10002, 1), 10));
        uint have = ItemMgr.Instance.GetHaveCountByItemID_Bag(10002);
        // As the bag page's use button (UIItemBackpackAndShop.UseItem) for a single use.
        ItemMgr.Instance.UseItem_Request(10002, 1, "{}");
        Assert.True(GameSession.Until(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(10002) == have - 1, 10));
    }
}
