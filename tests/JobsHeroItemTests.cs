// Heroes, forge and items through the pages' own buttons: the rules and refusals the jobs rest on.
// What a test changes on the server stays (items used or bought, gold, skill points, posts); each test reads
// the state it starts from and leaves its pages closed.
using System;
using System.Collections.Generic;
using System.Linq;
using proto.new_message;
using UnityEngine;
using Xunit;

public class JobsHeroItemTests
{
    const string List = "Root/UIHeroList/ScrollView/UIGrid(Clone)";
    const string Hero = "Root/UIHeroParticularInfo";
    const string Bag = "Root/UIItemBackpackAndShop";
    const string BagGrid = Bag + "/Backpack/Function_panel/Panel/Grid";
    const string ShopGrid = Bag + "/Shopping_MallUI /Function_panel/Panel/Grid";

    static string Label(string path)
    {
        GameObject go = HostScene.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    static void Tap(string path)
    {
        GameObject go = HostScene.Find(path);
        Assert.True(go != null, "not shown: " + path);
        Assert.True(HostScene.Tap(go), "not tappable: " + path);
    }

    static void Wait(string path, double seconds = 5)
    {
        Assert.True(GameSession.Until(() => HostScene.Find(path) != null, seconds), "not shown: " + path);
    }

    static void WaitLabel(string path, string text, double seconds = 5)
    {
        Assert.True(GameSession.Until(() => Label(path) == text, seconds), path + " shows \"" + Label(path) + "\", not \"" + text + "\"");
    }

    /// <summary>The text of the notices at the top of the screen.</summary>
    static bool Noticed(string text)
    {
        return GameSession.Until(() => HostScene.Show("FrontRoot").Contains("\"" + text + "\""), 3);
    }

    /// <summary>The hero list from the main menu's portrait, then the page of its card'th card (1 the highest level).</summary>
    static HeroInfo OpenHero(int card)
    {
        Assert.True(GameSession.Until(() => HeroMgr.Instance.heroGroup.Count >= 2, 10));
        Tap("Root/UIMainMenu/Top/LeftTopFunction/HeadBase/spr_Head");
        Wait(List + "/" + card + "/HeroInfoButton");
        uint id = HostScene.Find(List + "/" + card).GetComponent<HrItem_noraml>().HeroID;
        Tap(List + "/" + card + "/HeroInfoButton");
        Wait(Hero + "/TopInfo/HeroNameShow/NameLabel");
        return HeroMgr.Instance.heroGroup.Find(h => h.heroID == id);
    }

    static void CloseHeroPages()
    {
        // The looks page hides the scene's cameras; its return button shows them again.
        if (UIMgr.Instance.GetPage(EUIPage.UI_Change_Hero_Model) != null) Utils.SetCameraVisible(true);
        foreach (EUIPage page in new[] { EUIPage.UI_Change_Hero_Model_Pop, EUIPage.UI_Change_Hero_Model, EUIPage.UI_HeroExpItem, EUIPage.UI_HeroSkill,
                                         EUIPage.UI_HeroProperty, EUIPage.UI_HeroChangeCommon, EUIPage.UI_HeroParticularInfo, EUIPage.UI_HeroList,
                                         EUIPage.UI_UIHeroPostSet })
            UIMgr.Instance.Close(page);
        UIMgr.Instance.Show(EUIPage.UI_MainMenu);
        UIMgr.Instance.CloseUITouchPanel();
        DataMgr.Instance.CloseSpacePage();
    }

    static int Listeners(int eventId)
    {
        var listeners = (Dictionary<int, List<Delegate>>)typeof(EventMgr).GetField("m_Listeners", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(EventMgr.Instance);
        return listeners.ContainsKey(eventId) ? listeners[eventId].Count : 0;
    }

    /// <summary>The bag from the main menu's bottom button; closed again through the page's return button.</summary>
    static void OpenBag()
    {
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Task");
        Wait(BagGrid + "/Item(Clone)");
    }

    static void CloseBag()
    {
        foreach (EUIPage page in new[] { EUIPage.UI_Use_Item_Pop, EUIPage.UI_Item_Synthesis, EUIPage.UI_Buy_Item_Pop, EUIPage.UI_Popup })
            UIMgr.Instance.Close(page);
        if (HostScene.Find(Bag + "/Top/Btn_Return") != null) Tap(Bag + "/Top/Btn_Return");
        GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_ItemMain) == null, 5);
        DataMgr.Instance.CloseSpacePage();
    }

    /// <summary>The bag cell of an item (rows of four).</summary>
    static string Cell(uint item)
    {
        for (int row = 0; HostScene.Find(BagGrid + "/Item(Clone)[" + row + "]") != null; row++)
            if (HostScene.Find(BagGrid + "/Item(Clone)[" + row + "]/" + item) != null) return BagGrid + "/Item(Clone)[" + row + "]/" + item;
        return null;
    }

    static string CellCount(uint item)
    {
        string cell = Cell(item);
        return cell == null ? null : Label(cell + "/Side/cntHave_bg/HaveCnt");
    }

    /// <summary>The shop row of an item (its icon's sprite).</summary>
    static string ShopRow(uint item)
    {
        for (int row = 0; HostScene.Find(ShopGrid + "/Item(Clone)[" + row + "]") != null; row++)
            if (HostScene.Find(ShopGrid + "/Item(Clone)[" + row + "]/Icon_picture").GetComponent<UISprite>().spriteName == "item_" + item)
                return ShopGrid + "/Item(Clone)[" + row + "]";
        return null;
    }

    // ---------------- heroes ----------------

    // Only heroes in the normal state (1) count as ready, and each card shows the skills the server sent for it;
    // an empty slot 2 or 3 shows its lock.
    [Fact]
    public void HeroListCardsShowTheCitysHeroesWithTheirSkills()
    {
        GameSession.Start();
        try
        {
            OpenHero(1);
            Tap(Hero + "/Top_bg/Btn_Return");
            Wait(List + "/2/LB_heroName");
            Assert.Equal("2", Label(List + "/HeroCurNum"));
            Assert.Equal("/2", Label(List + "/HeroMaxNum"));
            for (int card = 1; card <= 2; card++)
            {
                uint id = HostScene.Find(List + "/" + card).GetComponent<HrItem_noraml>().HeroID;
                HeroInfo hero = HeroMgr.Instance.heroGroup.Find(h => h.heroID == id);
                Assert.Equal(hero.heroName, Label(List + "/" + card + "/LB_heroName"));
                Dictionary<int, HeroMgr.skillStruct> skills = HeroMgr.Instance.skillGroupByHeroID[id];
                Assert.Equal("hero_skill_" + skills[1].skillID, HostScene.Find(List + "/" + card + "/SkillGroup/Skill01/Cs_sp01").GetComponent<UISprite>().spriteName);
                Assert.Equal(!skills.ContainsKey(3), HostScene.Find(List + "/" + card + "/SkillGroup/Skill03/Cs_sp03_side") != null);
            }
        }
        finally
        {
            CloseHeroPages();
        }
    }

    // The attribute page lists the properties the server sent (3312), hundredths shown as percent.
    [Fact]
    public void HeroAttributesPageShowsTheServersProperties()
    {
        GameSession.Start();
        try
        {
            HeroInfo hero = OpenHero(1);
            Assert.True(GameSession.Until(() => HeroMgr.Instance.HeroProperty.ContainsKey(hero.heroID), 5));
            int attack = HeroMgr.Instance.HeroProperty[hero.heroID][1]["hero_attack"];
            Tap(Hero + "/Bottom_button/PropertyUIButton");
            Wait("Root/UIHeroProperty/Item_Parent/m_Eleme(Clone)");
            string page = HostScene.Show("Root/UIHeroProperty/Item_Parent");
            Assert.Contains("TitleInfoLable  label \"d_hero_attack\"\n", page);
            Assert.Contains("valueLable  label \"" + attack / 100 + "%\"", page);
            Tap("Root/UIHeroProperty/Top_bg/Btn_Return");
            Wait(Hero + "/TopInfo/HeroNameShow/NameLabel");
        }
        finally
        {
            CloseHeroPages();
        }
    }

    // A head piece goes on and comes off through the slot's change panel; a second weapon swaps with the worn one
    // and the first goes back on.
    [Fact]
    public void HeroEquipmentGoesOnAndComesOffThroughItsPanel()
    {
        GameSession.Start();
        string panel = Hero + "/SecondUI_HeroChangeEquip";
        Func<uint, uint, bool> wears = (hero, ins) => HeroMgr.Instance.EquipmentGroupInHeroBody.ContainsKey(hero)
            && HeroMgr.Instance.EquipmentGroupInHeroBody[hero].Exists(e => e.equip.ins_id == ins);
        Func<string, uint, string> entry = (slot, ins) =>
        {
            Transform grid = HostScene.Find(panel + "/TopPart/TopScrollView/UIGrid").transform;
            for (int i = 0; i < grid.childCount; i++)
                if (grid.GetChild(i).GetComponent<EquipItemOnList>().EquipItemInstID == ins) return panel + "/TopPart/TopScrollView/UIGrid/" + grid.GetChild(i).name;
            return null;
        };
        try
        {
            HeroInfo hero = OpenHero(1);
            Assert.True(GameSession.Until(() => HeroMgr.Instance.EquipmentGroupInHeroBody.ContainsKey(hero.heroID), 5));
            // The head: the first free helm on, then off (the worn one selected, the button takes it off).
            EquipmentInfo helm = ForgeDataMgr.Instance.EquipmentInfos.Values.First(e => e.item_id == 10301);
            Tap(Hero + "/Left_ItemIcon/IconItem_left_a");
            Wait(entry("head", helm.ins_id));
            Tap(entry("head", helm.ins_id));
            Tap(panel + "/ChangeButton");
            Assert.True(GameSession.Until(() => wears(hero.heroID, helm.ins_id), 5));
            Assert.True(GameSession.Until(() => HostScene.Find(Hero + "/Left_ItemIcon/IconItem_left_a/m_Icon") != null, 5));
            Assert.Equal("equip_10301", HostScene.Find(Hero + "/Left_ItemIcon/IconItem_left_a/m_Icon").GetComponent<UISprite>().spriteName);
            WaitLabel(panel + "/ChangeButton/down", "hero_35");
            Tap(panel + "/ChangeButton");
            Assert.True(GameSession.Until(() => !wears(hero.heroID, helm.ins_id), 5));
            Assert.True(GameSession.Until(() => HostScene.Find(Hero + "/Left_ItemIcon/IconItem_left_a/m_Icon") == null, 5));
            Tap(panel + "/Btn_Return");
            // The weapon: another sword swaps with the worn one, then the first goes back on.
            uint worn = HeroMgr.Instance.EquipmentGroupInHeroBody[hero.heroID].Find(e => e.pos == 1).equip.ins_id;
            uint spare = ForgeDataMgr.Instance.EquipmentInfos.Values.First(e => e.item_id == 10202).ins_id;
            foreach (uint ins in new[] { spare, worn })
            {
                Tap(Hero + "/Right_ItemIcon/IconItem_Right_a");
                Wait(entry("weapon", ins));
                Tap(entry("weapon", ins));
                Tap(panel + "/ChangeButton");
                Assert.True(GameSession.Until(() => wears(hero.heroID, ins), 5), "the hero does not wear piece " + ins);
                Tap(panel + "/Btn_Return");
            }
            Assert.False(wears(hero.heroID, spare));
        }
        finally
        {
            CloseHeroPages();
        }
    }

    // A hero has as many skill points as levels: each add spends one (the server tells the slot's new points);
    // with none left the page refuses with its notice and sends nothing.
    [Fact]
    public void HeroSkillPointsRunOutWithTheHerosLevel()
    {
        GameSession.Start();
        string row = "Root/UIHeroSkill/UIGrid/HeroSkillEle(Clone)[0]";
        try
        {
            HeroInfo hero = OpenHero(2);
            Tap(Hero + "/Bottom_button/ShowSkillUIButton");
            Wait(row + "/AddPointButton");
            int free = int.Parse(Label("Root/UIHeroSkill/TopInfo/Label_num"));
            Assert.Equal(hero.heroLevel - HeroMgr.Instance.skillGroupByHeroID[hero.heroID].Values.Sum(s => s.skillPoint), free);
            Assert.True(free > 0);
            int points = HeroMgr.Instance.skillGroupByHeroID[hero.heroID][1].skillPoint;
            for (int left = free - 1; left >= 0; left--)
            {
                Tap(row + "/AddPointButton");
                WaitLabel("Root/UIHeroSkill/TopInfo/Label_num", left.ToString());
            }
            Assert.Equal(points + free, HeroMgr.Instance.skillGroupByHeroID[hero.heroID][1].skillPoint);
            Assert.Equal((points + free).ToString(), Label(row + "/IconGroup/NumGroup/Num"));
            Tap(row + "/AddPointButton");
            Assert.True(Noticed("hero_skill_key_7"));
            GameSession.Frames(0.5);
            Assert.Equal(points + free, HeroMgr.Instance.skillGroupByHeroID[hero.heroID][1].skillPoint);
            Tap("Root/UIHeroSkill/Btn_Return");
            Wait(Hero + "/TopInfo/HeroNameShow/NameLabel");
        }
        finally
        {
            CloseHeroPages();
        }
    }

    // Experience items (funtype res_8) on the experience page: an owned one is used, one the player has none of is
    // bought and used at once with gold; past its level's need (hero_level) the hero rises a level, the rest carried over.
    [Fact]
    public void HeroExperienceFromAnOwnedAndABoughtItem()
    {
        GameSession.Start();
        string grid = "Root/UIHeroExpItem/ListBg/ItemPanel/Grid";
        string bar = "Root/UIHeroExpItem/ProgressBar/Label";
        try
        {
            HeroInfo hero = OpenHero(2);
            Assert.True(ItemMgr.Instance.IsIn_Bag(13201, 1));
            Assert.False(ItemMgr.Instance.IsIn_Bag(13202, 1));
            Tap(Hero + "/TopInfo/ProgressGroup/AddButton");
            Wait(grid + "/13202/BuyButton");
            uint exp = HeroMgr.Instance.HeroLvGroup[hero.heroID].exp, owned = ItemMgr.Instance.GetHaveCountByItemID_Bag(13201);
            int level = hero.heroLevel;
            uint need = uint.Parse(ConfigMgr.Instance.getValue(level, "exp", "hero_level")), next = uint.Parse(ConfigMgr.Instance.getValue(level + 1, "exp", "hero_level"));
            Assert.True(exp + 100 < need && exp + 600 >= need);   // the owned item keeps the hero on its level, the bought one passes it
            long gold = DataMgr.Instance.UserData.Gold;
            Assert.Equal(exp + "/" + need, Label(bar));
            Tap(grid + "/13201/UseButton");
            WaitLabel(bar, (exp + 100) + "/" + need);
            WaitLabel(grid + "/13201/Num", (owned - 1).ToString());
            Tap(grid + "/13202/BuyButton");
            Assert.True(Noticed(I18N.T("hero_levelup")));
            WaitLabel(bar, (exp + 600 - need) + "/" + next);
            Assert.Equal((level + 1).ToString(), Label("Root/UIHeroExpItem/HeroItem/lbl_HeroLv"));
            Assert.Equal(level + 1, hero.heroLevel);
            Assert.Equal(gold - 200, DataMgr.Instance.UserData.Gold);
            Assert.Equal((gold - 200).ToString("N0"), Label("Root/UIHeroExpItem/Top/BtnRechargeGold/Label"));
            Tap("Root/UIHeroExpItem/Top/Btn_Return");
            Wait(Hero + "/TopInfo/HeroNameShow/NameLabel");
            Assert.Equal((exp + 600 - need) + "/" + next, Label(Hero + "/TopInfo/ProgressGroup/UISlider/Label"));
            Assert.Equal((level + 1).ToString(), Label(Hero + "/TopInfo/ProgressGroup/LvGroup/Label"));
        }
        finally
        {
            CloseHeroPages();
        }
    }

    // The model's tap opens the looks; the mirror (12102) the player owns changes them, and once it is used up the
    // looks page buys and uses another with gold.
    [Fact]
    public void HeroLooksChangeWithTheMirrorUsedThenBought()
    {
        GameSession.Start();
        string looks = "Root/UIChangeHeroModel";
        try
        {
            HeroInfo hero = OpenHero(1);
            int first = hero.heroFace;
            int other = first == 1 ? 2 : 1;
            Assert.True(ItemMgr.Instance.IsIn_Bag(12102, 1));
            long gold = DataMgr.Instance.UserData.Gold;
            int refresh = Listeners(ECoreEventType.EID_MainMenuRefresh);
            Tap(Hero + "/modelCollider");
            Wait(looks + "/DragPanel/Panel/grid/" + other);
            foreach (int face in new[] { other, first })
            {
                Tap(looks + "/DragPanel/Panel/grid/" + face);
                Tap(looks + "/Bottom_button/Btn");
                string button = ItemMgr.Instance.IsIn_Bag(12102, 1) ? "Btn_use" : "Btn_buy";
                Wait("Root/UIChangeHeroModelPop/" + button);
                Tap("Root/UIChangeHeroModelPop/" + button);
                Assert.True(GameSession.Until(() => hero.heroFace == face, 5), "face " + hero.heroFace);
                Wait(looks + "/modelCollider/" + HeroMgr.Instance.HeroAvataTableData[face.ToString()]["model"] + "(Clone)");
                Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Change_Hero_Model_Pop) == null, 5));
            }
            Assert.False(ItemMgr.Instance.IsIn_Bag(12102, 1));
            Assert.Equal(gold - 300, DataMgr.Instance.UserData.Gold);
            Tap(looks + "/Top/Btn_Return");
            Wait(Hero + "/TopInfo/HeroNameShow/NameLabel");
            Assert.Equal(refresh, Listeners(ECoreEventType.EID_MainMenuRefresh));   // the closed page keeps no gold listener
        }
        finally
        {
            CloseHeroPages();
        }
    }

    // The rename panel refuses a name under three letters (its check mark crossed, its use button off) and one of
    // twenty bytes or more (a notice); neither spends the item or renames the hero.
    [Fact]
    public void HeroRenameRefusesATooShortAndATooLongName()
    {
        GameSession.Start();
        string panel = Hero + "/SecondUI_HeroReNameUI";
        try
        {
            HeroInfo hero = OpenHero(1);
            string name = hero.heroName;
            uint items = ItemMgr.Instance.GetHaveCountByItemID_Bag(12003);
            Tap(Hero + "/TopInfo/HeroNameShow");
            Assert.True(HostScene.Type(HostScene.Find(panel + "/m_Input"), "Al", false));
            GameSession.Frames(0.1);
            Assert.Equal("pro_cha", HostScene.Find(panel + "/SureSp").GetComponent<UISprite>().spriteName);
            Assert.False(HostScene.Find(panel + "/UesButton").GetComponent<UIButton>().isEnabled);
            Assert.False(HostScene.Tap(HostScene.Find(panel + "/UesButton")));
            Assert.True(HostScene.Type(HostScene.Find(panel + "/m_Input"), "Maximilian the Great", false));
            GameSession.Frames(0.1);
            Assert.Equal("pro_gou", HostScene.Find(panel + "/SureSp").GetComponent<UISprite>().spriteName);
            Tap(panel + "/UesButton");
            Assert.True(Noticed(I18N.T("change_name_11")));
            GameSession.Frames(0.5);
            Assert.Equal(items, ItemMgr.Instance.GetHaveCountByItemID_Bag(12003));
            Assert.Equal(name, hero.heroName);
            Assert.Equal(name, Label(Hero + "/TopInfo/HeroNameShow/NameLabel"));
            Tap(panel + "/CloseButton");
        }
        finally
        {
            CloseHeroPages();
        }
    }

    // The town hall's posts (UI_UIHeroPostSet is UIHeroJob): the carousel turns to post 2, whose card gives it to
    // the chosen hero; a locked post above 3 shows the contribution it needs, and its unlock refuses while the
    // player has less.
    [Fact]
    public void HeroPostGoesToTheChosenHeroAndALockedOneStaysShut()
    {
        GameSession.Start();
        string page = "Root/UIHeroJob/Upper";
        try
        {
            Assert.True(GameSession.Until(() => HeroMgr.Instance.heroGroup.Count >= 2 && JobDataMgr.Instance.GetCityJob().Count >= 5, 10));
            Tap("MainCity_5.0/CityBuild/land1");
            Wait("Root/UITouchPanel/Popup/BtnRoot/hero_job");
            Tap("Root/UITouchPanel/Popup/BtnRoot/hero_job");
            Wait(page + "/3");
            Assert.IsType<UIHeroJob>(UIMgr.Instance.GetPage(EUIPage.UI_UIHeroPostSet).UI);
            GameSession.Frames(0.5);   // the cards' first move; the carousel turns once they are in place
            Assert.True(HostScene.Drag(HostScene.Find(page + "/dragCard"), -100, 0));
            GameSession.Frames(0.5);
            uint holder = JobDataMgr.Instance.GetCityJob()[2].heroID;
            HeroInfo chosen = HeroMgr.Instance.heroGroup.First(h => h.heroID != holder);
            Tap(page + "/3");
            Wait("Root/UIHeroChangeCommon/DragPanel/Panel/Grid/" + chosen.heroID);
            Tap("Root/UIHeroChangeCommon/DragPanel/Panel/Grid/" + chosen.heroID);
            WaitLabel(page + "/position/Label_name", chosen.heroName);
            Assert.Equal(chosen.heroID, JobDataMgr.Instance.GetCityJob()[2].heroID);
            Assert.True(GameSession.Until(() => HeroMgr.Instance.heroGroup.Exists(h => h.heroID == chosen.heroID && h.heroJob.Contains(2)), 5));
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_HeroChangeCommon));
            // Post 5 is locked: its card shows the contribution it needs; the unlock button sends nothing.
            for (int i = 0; i < 3; i++)
            {
                Assert.True(HostScene.Drag(HostScene.Find(page + "/dragCard"), -100, 0));
                GameSession.Frames(0.5);
            }
            Assert.Equal(0, JobDataMgr.Instance.GetCityJob()[5].state);
            Tap(page + "/3");
            Wait("Root/UIHeroJob/Pop_Reload/TopPanle/need");
            Assert.Contains(string.Format("{0:N0}", int.Parse(ConfigMgr.Instance.getValue(5, "require", "hero_job"))), Label("Root/UIHeroJob/Pop_Reload/TopPanle/need"));
            Tap("Root/UIHeroJob/Pop_Reload/TopPanle/Btn_Unlock");
            GameSession.Frames(0.5);
            Assert.NotNull(HostScene.Find("Root/UIHeroJob/Pop_Reload/TopPanle/Btn_Unlock"));
            Assert.Equal(0, JobDataMgr.Instance.GetCityJob()[5].state);
            Tap("Root/UIHeroJob/Title/btn_Back");
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_UIHeroPostSet) == null, 5));
        }
        finally
        {
            CloseHeroPages();
        }
    }

    // ---------------- the forge ----------------

    // From the warehouse's equipment tab: a free sword is upgraded to the next piece of its recipe, a helm is
    // quenched to the next quality; the worn sword's upgrade button stays off.
    [Fact]
    public void ForgeUpgradesAFreePieceAndQuenchesAnother()
    {
        GameSession.Start();
        string table = "Root/UIForgeWarehouse/Darg_panel/panel/Grid/Item_Top(Clone)/table/";
        Func<uint, bool> worn = ins => HeroMgr.Instance.EquipmentGroupInHeroBody.Values.Any(l => l.Exists(d => d.equip.ins_id == ins));
        // The warehouse names each piece's cell by its item id, in the order of the pieces' ids.
        Func<uint, string> cell = ins =>
        {
            uint item = ForgeDataMgr.Instance.EquipmentInfos[ins].item_id;
            int n = ForgeDataMgr.Instance.EquipmentInfos.Values.Where(e => e.item_id == item).OrderBy(e => e.ins_id).ToList().FindIndex(e => e.ins_id == ins);
            return table + item + "[" + n + "]/Icon";
        };
        Action open = () =>
        {
            UIMgr.Instance.CloseUITouchPanel();
            Tap("MainCity_5.0/CityBuild/land12");
            Wait("Root/UITouchPanel/Popup/BtnRoot/ForgeWarehouse");
            Tap("Root/UITouchPanel/Popup/BtnRoot/ForgeWarehouse");
            Wait("Root/UIForgeWarehouse/Top_Group/Btn_all/Btn_equip");
            Tap("Root/UIForgeWarehouse/Top_Group/Btn_all/Btn_equip");
        };
        try
        {
            Assert.True(GameSession.Until(() => HeroMgr.Instance.EquipmentGroupInHeroBody.Count >= 2, 10));
            Assert.True(GameSession.Until(() => !DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Equip).HasOverMaxNum(), 15));
            List<EquipmentInfo> swords = ForgeDataMgr.Instance.EquipmentInfos.Values.Where(e => e.item_id == 10201).ToList();
            uint wornSword = swords.First(e => worn(e.ins_id)).ins_id, free = swords.First(e => !worn(e.ins_id)).ins_id;
            open();
            Wait(cell(wornSword));
            Tap(cell(wornSword));
            Wait("Root/UIEquipDetails/bottom/btn_2");
            Assert.False(HostScene.Find("Root/UIEquipDetails/bottom/btn_2").GetComponent<UIButton>().isEnabled);
            Tap("Root/UIEquipDetails/Title/btn_Close");
            Tap(cell(free));
            Wait("Root/UIEquipDetails/bottom/btn_2");
            Tap("Root/UIEquipDetails/bottom/btn_2");
            Wait("Root/UIEquipUpgrade/Upper_BG/DragPanel/Panel/Grid/Item(Clone)");
            Tap("Root/UIEquipUpgrade/Upper_BG/bottom/btn_Switch");
            Assert.True(GameSession.Until(() => ForgeDataMgr.Instance.EquipmentInfos[free].item_id == 10211, 5));
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Forge_Warehouse));
            // Quenching a helm: one quality up, at once.
            EquipmentInfo helm = ForgeDataMgr.Instance.EquipmentInfos.Values.First(e => e.item_id == 10301);
            uint quality = helm.quality;
            open();
            Wait(cell(helm.ins_id));
            Tap(cell(helm.ins_id));
            Wait("Root/UIEquipDetails/bottom/btn_3");
            Tap("Root/UIEquipDetails/bottom/btn_3");
            Wait("Root/UIEquipUpgrade/Upper_BG/DragPanel/Panel/Grid/Item(Clone)");
            Assert.Equal("pro_gou", HostScene.Find("Root/UIEquipUpgrade/Upper_BG/DragPanel/Panel/Grid/Item(Clone)/full").GetComponent<UISprite>().spriteName);
            Tap("Root/UIEquipUpgrade/Upper_BG/bottom/btn_Switch");
            Assert.True(GameSession.Until(() => ForgeDataMgr.Instance.EquipmentInfos[helm.ins_id].quality == quality + 1, 5));
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Equip_Upgrade) == null, 5));
            Assert.Equal(Utils.GetEquipQ(quality + 1), HostScene.Find("Root/UIEquipDetails/Upper_BG/spr_icon2/ICON").GetComponent<UISprite>().spriteName);
        }
        finally
        {
            foreach (EUIPage page in new[] { EUIPage.UI_Equip_Upgrade, EUIPage.UI_Equip_Details, EUIPage.UI_Forge_Warehouse })
                UIMgr.Instance.Close(page);
            UIMgr.Instance.CloseUITouchPanel();
            DataMgr.Instance.CloseSpacePage();
        }
    }

    // A piece whose materials the warehouse lacks: its material row is crossed out with what is held and needed,
    // and the make button stays off.
    [Fact]
    public void ForgeRefusesToMakeAPieceWithoutItsMaterials()
    {
        GameSession.Start();
        string condition = "Root/UIEquipMakeCondition";
        try
        {
            Tap("MainCity_5.0/CityBuild/land12");
            Wait("Root/UITouchPanel/Popup/BtnRoot/ForgeEquip");
            Tap("Root/UITouchPanel/Popup/BtnRoot/ForgeEquip");
            Wait("Root/UIEquipForge/DragPanel/Panel/Grid/Item(Clone)");
            Tap("Root/UIEquipForge/DragPanel/Panel/Grid/Item(Clone)");
            Wait("Root/UIEquipForgeMake/DragPanel/Panel/Grid/1/btn_Switch");
            Assert.Equal(I18N.T("equip_name_10301"), Label("Root/UIEquipForgeMake/DragPanel/Panel/Grid/1/lbl_PName"));
            Tap("Root/UIEquipForgeMake/DragPanel/Panel/Grid/1/btn_Switch");
            Wait(condition + "/DragPanel/Panel/Grid/30102");
            uint held = ItemMgr.Instance.GetWarehouseMaterialNum(30102);
            string need = ForgeDataMgr.Instance.suitCraftTab["10301"]["num_part"];
            Assert.True(held < uint.Parse(need));
            Assert.Equal(held + "/" + need, Label(condition + "/DragPanel/Panel/Grid/30102/Item_Info"));
            Assert.Equal("pro_cha", HostScene.Find(condition + "/DragPanel/Panel/Grid/30102/full").GetComponent<UISprite>().spriteName);
            int pieces = ForgeDataMgr.Instance.EquipmentInfos.Count;
            Assert.False(HostScene.Tap(HostScene.Find(condition + "/bottom/btn_Switch")));
            GameSession.Frames(0.5);
            Assert.Equal(pieces, ForgeDataMgr.Instance.EquipmentInfos.Count);
        }
        finally
        {
            foreach (EUIPage page in new[] { EUIPage.UI_Equip_Make_Condition, EUIPage.UI_Equip_Make, EUIPage.UI_Equip_Forge })
                UIMgr.Instance.Close(page);
            UIMgr.Instance.CloseUITouchPanel();
        }
    }

    // ---------------- items ----------------

    // The bottom tabs list the bag's items of their category (item_bag type); the shop tab lists the shop's rows
    // of the same category with their prices and badges (item_shop tab: 1 new, 2 hot, 0 none).
    [Fact]
    public void BagTabsListTheirItemsAndTheShopItsPricesAndBadges()
    {
        GameSession.Start();
        try
        {
            OpenBag();
            Assert.NotNull(Cell(10001));
            Assert.Null(Cell(21001));
            Tap(Bag + "/TabGroup/Bottom/Btn_resource");
            Assert.True(GameSession.Until(() => Cell(21001) != null, 5));
            Assert.Null(Cell(10001));
            Tap(Bag + "/TabGroup/Bottom/Btn_func");
            Tap(Bag + "/TabGroup/Top/Btn_Shop");
            Wait(ShopGrid + "/Item(Clone)");
            Assert.Equal("10", Label(ShopRow(10001) + "/BuyButton/lbl_GoldNum"));
            Assert.Equal("daoju_new", HostScene.Find(ShopRow(10001) + "/Hot").GetComponent<UISprite>().spriteName);
            Assert.Equal("daoju_hot", HostScene.Find(ShopRow(10002) + "/Hot").GetComponent<UISprite>().spriteName);
            Assert.Null(HostScene.Find(ShopRow(13201) + "/Hot"));
            Assert.Null(ShopRow(21001));
            Tap(Bag + "/TabGroup/Bottom/Btn_resource");
            Assert.True(GameSession.Until(() => ShopRow(21001) != null, 5));
            Assert.Null(ShopRow(10001));
            Tap(Bag + "/TabGroup/Bottom/Btn_func");
            Tap(Bag + "/TabGroup/Top/Btn_Item");
        }
        finally
        {
            CloseBag();
        }
    }

    // An item of useable 3 held three times or more opens the count page, which uses as many as typed; a map piece
    // (useable 4) opens the synthesis page, which spends its need (item_treasure_map) per map and makes the map
    // (16001 for 51001), which the reward page lists and the bag holds; a piece with fewer than its need can't be
    // used there.
    [Fact]
    public void BagUsesSeveralAtOnceAndMakesMapsFromPieces()
    {
        GameSession.Start();
        try
        {
            Assert.True(GameSession.Until(() => ItemMgr.Instance.IsIn_Bag(10001, 3) && ItemMgr.Instance.IsIn_Bag(51001, 5), 10));
            uint have = ItemMgr.Instance.GetHaveCountByItemID_Bag(10001);
            OpenBag();
            Tap(Cell(10001));
            Tap(BagGrid + "/Item_look/Btn_use");
            Wait("Root/UIUseItemPop/pop/Button");
            Assert.True(HostScene.Type(HostScene.Find("Root/UIUseItemPop/pop/SliderGroup/InputPart/Input"), "2", false));
            Tap("Root/UIUseItemPop/pop/Button");
            Assert.True(GameSession.Until(() => CellCount(10001) == (have - 2).ToString(), 5), "10001 shows " + CellCount(10001));
            // The maps.
            uint pieces = ItemMgr.Instance.GetHaveCountByItemID_Bag(51001), maps = ItemMgr.Instance.GetHaveCountByItemID_Bag(16001);
            int need = int.Parse(ConfigMgr.Instance.getValue(51001, "need", "item_treasure_map"));
            Tap(Bag + "/TabGroup/Bottom/Btn_box");
            Assert.True(GameSession.Until(() => Cell(51001) != null, 5));
            Tap(Cell(51001));
            Tap(BagGrid + "/Item_look/Btn_use");
            Wait("Root/UISynthesisMapPop/Btn_Employing");
            Assert.Equal("1", Label("Root/UISynthesisMapPop/Mid_info/Input"));
            Tap("Root/UISynthesisMapPop/Btn_Employing");
            Assert.True(GameSession.Until(() => CellCount(51001) == (pieces - need).ToString(), 5), "51001 shows " + CellCount(51001));
            const string made = "Root/UIUseItemResponse/Par/ScrollView/UIGrid/Item(Clone)";
            Wait(made);
            Assert.Equal("item_16001", HostScene.Find(made + "/itemIcon").GetComponent<UISprite>().spriteName);
            Assert.Equal("X1", Label(made + "/Num"));
            Assert.True(GameSession.Until(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(16001) == maps + 1, 5));
            Tap("Root/UIUseItemResponse/Bg");
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Use_Item_Response) == null, 5));
            uint few = ItemMgr.Instance.GetHaveCountByItemID_Bag(51002);
            Assert.True(few < uint.Parse(ConfigMgr.Instance.getValue(51002, "need", "item_treasure_map")));
            Tap(Cell(51002));
            Tap(BagGrid + "/Item_look/Btn_use");
            Wait("Root/UISynthesisMapPop/Btn_Employing");
            Assert.False(HostScene.Tap(HostScene.Find("Root/UISynthesisMapPop/Btn_Employing")));
            Tap("Root/UISynthesisMapPop/Bg-black");
            GameSession.Frames(0.5);
            Assert.Equal(few, ItemMgr.Instance.GetHaveCountByItemID_Bag(51002));
            Tap(Bag + "/TabGroup/Bottom/Btn_func");
            Assert.True(GameSession.Until(() => CellCount(16001) == (maps + 1).ToString(), 5), "16001 shows " + CellCount(16001));
        }
        finally
        {
            CloseBag();
        }
    }

    // The shop's buy page: an item the gold pays for comes into the bag and the gold goes down by its price; one
    // it can't pay for is refused by the server, shown in the error dialog, and nothing changes.
    [Fact]
    public void ShopBuysWhatTheGoldPaysAndRefusesTheRest()
    {
        GameSession.Start();
        string pop = "Root/UIShopItemPop/bg/top/Btn";
        try
        {
            Assert.True(GameSession.Until(() => ItemMgr.Instance.ItemGroupInBag.Count > 0, 10));
            long gold = DataMgr.Instance.UserData.Gold;
            uint have = ItemMgr.Instance.GetHaveCountByItemID_Bag(10002);
            OpenBag();
            Tap(Bag + "/TabGroup/Top/Btn_Shop");
            Wait(ShopGrid + "/Item(Clone)");
            Tap(ShopRow(10002) + "/BuyButton");
            Wait(pop);
            Assert.Equal("20", Label(pop + "/Lbl_num"));
            Tap(pop);
            Assert.True(GameSession.Until(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(10002) == have + 1, 5));
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Buy_Item_Pop) == null, 5));
            Assert.Equal(gold - 20, DataMgr.Instance.UserData.Gold);
            WaitLabel(Bag + "/Top/Btn_Charge/Label", (gold - 20).ToString("N0"));
            // The war banner costs more than the player holds.
            Tap(Bag + "/TabGroup/Bottom/Btn_war");
            Assert.True(GameSession.Until(() => ShopRow(40001) != null, 5));
            Tap(ShopRow(40001) + "/BuyButton");
            Wait(pop);
            Assert.True(long.Parse(Label(pop + "/Lbl_num").Replace(",", "")) > DataMgr.Instance.UserData.Gold);
            Tap(pop);
            WaitLabel("FrontRoot/UIPopUp/Confirm/Warning/lbl_Content", I18N.T("error_128"));
            Tap("FrontRoot/UIPopUp/Confirm/Warning/Btn_Confirm");
            Assert.Equal(gold - 20, DataMgr.Instance.UserData.Gold);
            Assert.False(ItemMgr.Instance.IsIn_Bag(40001, 1));
            Tap("Root/UIShopItemPop/Bg_mask");
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Buy_Item_Pop) == null, 5));
            Tap(Bag + "/TabGroup/Bottom/Btn_func");
            Tap(Bag + "/TabGroup/Top/Btn_Item");
        }
        finally
        {
            CloseBag();
        }
    }
}
