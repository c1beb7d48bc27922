// Jobs from the city through the pages' own buttons: the
// magic tower and its spell cards, the magic boxes, the relic shrine, the activities; against the
// server stand-in's player.json in the one GameSession.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class JobsMagicTests
{
    static bool Open(EUIPage page)
    {
        return UIMgr.Instance.GetPage(page) != null;
    }

    static bool Loaded(EUIPage page)
    {
        UIData p = UIMgr.Instance.GetPage(page);
        return p != null && p.IsInit;
    }

    static void Tap(string path)
    {
        Assert.True(HostScene.Tap(HostScene.Find(path)), "no tap on " + path + "\n" + HostScene.Show(null));
    }

    /// <summary>A tap once the object takes it (a button that comes after the page's animation).</summary>
    static void TapWhen(string path)
    {
        Wait(() => HostScene.Tap(HostScene.Find(path)), "a tap on " + path);
    }

    static void Wait(Func<bool> condition, string what)
    {
        Assert.True(GameSession.Until(condition, 15), what + "\n" + HostScene.Show(null));
    }

    static string Show(string path)
    {
        return HostScene.Show(path);
    }

    static bool Shows(string path, string text)
    {
        return Show(path).Contains(text);
    }

    /// <summary>A notice (UIMgr.AddMainUINotify) with this text is up.</summary>
    static bool Notified(string key)
    {
        return Show("FrontRoot").Contains("label \"" + key + "\"");
    }

    /// <summary>A plot's tap, then its touch panel's button.</summary>
    static void PlotButton(int land, string button)
    {
        Tap("MainCity_5.0/CityBuild/land" + land);
        Wait(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/" + button) != null, "the buttons of plot " + land);
        Tap("Root/UITouchPanel/Popup/BtnRoot/" + button);
    }

    /// <summary>Back to the bare city: the pages left open closed, the touch panel too.</summary>
    static void Leave(params EUIPage[] pages)
    {
        foreach (EUIPage p in pages) UIMgr.Instance.Close(p);
        UIMgr.Instance.CloseUITouchPanel();
        GameSession.Frames(0.3);
    }

    const string Cards = "Root/UIMagicCards/CardGrid/CardPanel/Grid_All/SearchItem0/";
    const string Ready = "Root/UIMagicCards/ReadyGrid/";

    static MagicCard Card(uint id)
    {
        MagicCard c;
        return DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.TryGetValue(id, out c) ? c : null;
    }

    // The magic tower's spells (plot 14, view_spell): the locked card 10002 unlocked from its
    // page (two of its three pieces), then both cards put in the ready row and sent; when the
    // preparation time is up the server's push (2815) shows them ready in the row.
    [Fact]
    public void UnlockACardAndPrepareTwoCardsTillReady()
    {
        GameSession.Start();
        PlotButton(14, "view_spell");
        try
        {
            Wait(() => HostScene.Find(Cards + "item1/10002/spr_Lock") != null, "the locked card 10002");
            Tap(Cards + "item1/10002");
            Wait(() => Loaded(EUIPage.UI_CardsUpGrade), "the card's page");
            Assert.Contains("label \"[00F600]3/2[-]\"", Show("Root/UICardsUpGrade/MagicLevel/ResCount"));
            Tap("Root/UICardsUpGrade/btn_Upgrade0");
            // The unlock plays, then the card's page closes by itself.
            Wait(() => Card(10002) != null && !Open(EUIPage.UI_CardsUpGrade), "the unlocked card");
            Assert.Equal(3 - 2, ItemMgr.Instance.GetHaveCountByItemID_CardItem(10002));
            Assert.Null(HostScene.Find(Cards + "item1/10002/spr_Lock"));
            Assert.Contains("label \"1/4\"", Show(Cards + "item1/ProgressBarItem"));

            Tap(Ready + "Btn_Ready1");
            if (HostScene.Find(Ready + "ReadtPanel/Grid_All/10001") == null) Tap(Cards + "item0/10001");   // (ready already from the cast's test)
            Tap(Cards + "item1/10002");
            Wait(() => HostScene.Find(Ready + "ReadtPanel/Grid_All/10002") != null && HostScene.Find(Ready + "ReadtPanel/Grid_All/10001") != null, "the two cards in the ready row");
            GameSession.Frames(0.6);   // the send button is enabled again after the wait is counted
            Tap(Ready + "Btn_Ready0/Panel/Btn_Collider");
            Wait(() => Card(10002).card_State == (int)MagicCardState.Preparing, "the preparation");
            Wait(() => Card(10001).card_State == (int)MagicCardState.Ready && Card(10002).card_State == (int)MagicCardState.Ready, "the cards ready (2815)");
            Assert.Contains("FX_UI038(Clone)", Show(Ready + "ReadtPanel/Grid_All/10001"));
            Assert.Contains("FX_UI038(Clone)", Show(Ready + "ReadtPanel/Grid_All/10002"));
        }
        finally
        {
            Leave(EUIPage.UI_CardsUpGrade, EUIPage.UI_MagicCards);
        }
    }

    // Card 10001 upgraded from its page with the pieces and the stardust it shows (magic_exp), which
    // the server takes (level 2 shows the next level's needs, which the tower's level 1 does not meet);
    // the tower's magic level raised with the stardust its page shows (magic_power), which the server
    // takes, after which what is left no longer reaches the next level's 400 and the button stays off.
    [Fact]
    public void UpgradeACardAndTheTowersMagicLevel()
    {
        GameSession.Start();
        PlotButton(14, "view_spell");
        try
        {
            Wait(() => HostScene.Find(Cards + "item0/10001") != null, "the card 10001");
            int level = DataMgr.Instance.Dic_MagicSkill_Info[10001];
            Tap(Cards + "item0/10001");
            Wait(() => Loaded(EUIPage.UI_CardsUpGrade), "the card's page");
            // The pieces held against what the level takes: "[00F600]5/4[-]".
            string[] pieces = HostScene.Find("Root/UICardsUpGrade/MagicLevel/ResCount/lbl_Count").GetComponent<UILabel>().text.Replace("[00F600]", "").Replace("[-]", "").Split('/');
            int have = int.Parse(pieces[0]), take = int.Parse(pieces[1]);
            // The stardust held against what the level takes: "[00F600]250/20[-]".
            string[] dusts = HostScene.Find("Root/UICardsUpGrade/MagicLevel/StarsCount/lbl_Count").GetComponent<UILabel>().text.Replace("[00F600]", "").Replace("[-]", "").Split('/');
            int held = int.Parse(dusts[0]), cost = int.Parse(dusts[1]);
            Assert.Equal(DataMgr.Instance.UserData.MagicDust, held);
            Assert.Equal(20, cost);
            Tap("Root/UICardsUpGrade/btn_Upgrade0");   // the next level's preview
            Wait(() => Shows("Root/UICardsUpGrade/UpdateInfo/CardLevel", "(+1)"), "the preview");
            Tap("Root/UICardsUpGrade/btn_Upgrade1");
            Wait(() => DataMgr.Instance.Dic_MagicSkill_Info[10001] == level + 1, "the card's new level (2803)");
            Assert.Equal(have - take, ItemMgr.Instance.GetHaveCountByItemID_CardItem(10001));
            Assert.Equal(held - cost, DataMgr.Instance.UserData.MagicDust);   // (2624 before the reply)
            Wait(() => Shows("Root/UICardsUpGrade/MagicLevel/MagicLevel", "Needs magic tower level 2"), "the next level's needs");
            Assert.Contains("label \"[00F600]" + (held - cost) + "/40[-]\"", Show("Root/UICardsUpGrade/MagicLevel/StarsCount"));
            Assert.Contains("pro_cha", Show("Root/UICardsUpGrade/MagicLevel/MagicLevel"));
            Tap("Root/UICardsUpGrade/btn_Close");
            Wait(() => !Open(EUIPage.UI_CardsUpGrade), "the card's page closed");
            Tap("Root/UIMagicCards/BlackBg/Btn_Back");
            Wait(() => !Open(EUIPage.UI_MagicCards), "the spells page closed");

            PlotButton(14, "magic_power");
            Wait(() => Loaded(EUIPage.UI_MagicExp), "the magic power page");
            int magic = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level;
            // The stardust held against what the level takes: "250/200".
            string[] stars = HostScene.Find("Root/UIMagicExp/StarsCount/lbl_Num").GetComponent<UILabel>().text.Split('/');
            int dust = int.Parse(stars[0]), need = int.Parse(stars[1]);
            Assert.Equal(DataMgr.Instance.UserData.MagicDust, dust);
            Tap("Root/UIMagicExp/Btn_Add");
            Wait(() => DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level == magic + 1, "the new magic level (2857)");
            Wait(() => DataMgr.Instance.UserData.MagicDust == dust - need, "the level's stardust taken (2624)");
            Wait(() => Shows("Root/UIMagicExp/StarsCount/lbl_Num", (dust - need) + "/400"), "the next level's cost");
            Assert.Contains("label \"" + (magic + 1) + "\"", Show("Root/UIMagicExp/Lv_Grid/lbl_Num"));
            Assert.False(HostScene.Find("Root/UIMagicExp/Btn_Add").GetComponent<UIButton>().isEnabled);
            Tap("Root/UIMagicExp/BlackBg/Btn_Back");
            Wait(() => !Open(EUIPage.UI_MagicExp), "the magic power page closed");
        }
        finally
        {
            Leave(EUIPage.UI_CardsUpGrade, EUIPage.UI_MagicCards, EUIPage.UI_MagicExp);
        }
    }

    // A ready card cast on the player's own castle: the kingdom's castle tile, its magic
    // button, the cast page deals the ready cards; dragged past the cast line the spell is cast
    // (2811); the main menu's magic effects list shows it (2851) with its time left, and the spell
    // record lists it.
    [Fact]
    public void CastAReadyCardOnTheOwnCastle()
    {
        GameSession.Start();
        if (Card(10001) == null || Card(10001).card_State != (int)MagicCardState.Ready)
        {
            PlotButton(14, "view_spell");
            Wait(() => HostScene.Find(Cards + "item0/10001") != null, "the card 10001");
            GameSession.Frames(0.6);   // the ready row is laid out after the page
            Tap(Ready + "Btn_Ready1");
            if (HostScene.Find(Ready + "ReadtPanel/Grid_All/10001") == null) Tap(Cards + "item0/10001");
            GameSession.Frames(0.6);
            Tap(Ready + "Btn_Ready0/Panel/Btn_Collider");
            Wait(() => Card(10001).card_State != (int)MagicCardState.Select, "card 10001 sent to be prepared (2805)");
            Wait(() => Card(10001).card_State == (int)MagicCardState.Ready, "card 10001 ready (2815)");
            Leave(EUIPage.UI_MagicCards);
        }
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        Vctor2 at = new Vctor2(castle.PosX, castle.PosY);
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Map");
        try
        {
            // The map change clears the open pages a moment after the scene changes (UIMainMenu.OnChangeMap).
            Wait(() => DataMgr.Instance.LandBuildingInfo.ContainsKey(at) && KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(at) && !SceneMgr.Instance.Scene_Changing
                       && !UIMgr.Instance.GetPage(EUIPage.UI_MainMenu).UI.IsInvoking("OnChangeMap"), "the castle's tile");
            Assert.True(HostScene.Tap(KindomSceneMgr.Instance.m_Kland_Dic[at].gameObject));
            Wait(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/magic") != null, "the tile's magic button");
            Tap("Root/UITouchPanel/Popup/BtnRoot/magic");
            Wait(() => Loaded(EUIPage.UI_MagicPlay) && HostScene.Find("Root/UIMagicPlay/myCard/10001") != null, "the cast page's cards (2813)");
            Assert.Contains("label \"Ada\"", Show("Root/UIMagicPlay/Title/lbl_userName"));
            GameSession.Frames(1.5);   // the cards are dealt
            Assert.True(HostScene.Drag(HostScene.Find("Root/UIMagicPlay/myCard/10001"), 0, 260));
            Wait(() => Card(10001).card_State == (int)MagicCardState.Select && !Open(EUIPage.UI_MagicPlay), "the spell cast (2811)");
            Assert.DoesNotContain(10001u, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit);
        }
        finally
        {
            Leave(EUIPage.UI_MagicPlay);
            GameSession.Until(() => !SceneMgr.Instance.Scene_Changing, 10);
            UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Map"));
            GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && DataMgr.Instance.LandBuildingInfo.Count == 0, 10);
            GameSession.Frames(2);
        }
        Tap("Root/UIMainMenu/Top/buff_View/btn_MagicBuff");
        try
        {
            Wait(() => Loaded(EUIPage.UI_BuffList), "the buffs page");
            string row = "Root/UIBuffList/Mid/List/BuffPanel/Grid/10001/";
            Wait(() => HostScene.Find(row + "lbl_Name") != null, "the cast card's effect (2851)");
            Assert.Contains("label \"magic_name_10001\"", Show(row + "lbl_Name"));
            Assert.Contains("label \"Ada\"", Show(row + "lbl_Peop"));
            // The gain header's copy heads the list; the header templates stay hidden.
            Assert.True(HostScene.Find("Root/UIBuffList/Mid/List/BuffPanel/Grid/top_info(Clone)") != null
                        && HostScene.Find("Root/UIBuffList/top_info") == null && HostScene.Find("Root/UIBuffList/top_info2") == null, Show("Root/UIBuffList"));
            // The time left of the cast's hour, counting down: "00:59:58".
            Wait(() => HostScene.Find(row + "ProgressBar/lbl_Time").GetComponent<UILabel>().text != "", "the effect's time left");
            TimeSpan left = TimeSpan.Parse(HostScene.Find(row + "ProgressBar/lbl_Time").GetComponent<UILabel>().text);
            Assert.InRange(left.TotalSeconds, 1, 3600);
            Tap("Root/UIBuffList/Record/Btn");
            Wait(() => Shows("Root/UISpell_record/Drag_panel/Panel/grid", "magic_name_10001"), "the spell record (2870)");
            Assert.Contains("Ada\"", Show("Root/UISpell_record/Drag_panel/Panel/grid"));   // (its alliance's tag before it, in one)
            Tap("Root/UISpell_record/Title/btn_Close");
            Wait(() => !Open(EUIPage.UI_Spell_record), "the record closed");
        }
        finally
        {
            Leave(EUIPage.UI_Spell_record, EUIPage.UI_BuffList, EUIPage.UI_Empty);
        }
    }

    // Refusals: card 10003 wants a tower of level 2, so its page's unlock stays off; in the
    // ready row a locked card is refused (magic_name_49) and nothing is sent.
    [Fact]
    public void ALockedCardIsNeitherUnlockedBelowItsTowerLevelNorPrepared()
    {
        GameSession.Start();
        PlotButton(14, "view_spell");
        try
        {
            Wait(() => HostScene.Find(Cards + "item2/10003") != null, "the card 10003");
            Assert.Contains("Unlocks at magic tower level 2", Show(Cards + "item2/lbl_UnlockLV"));
            Tap(Cards + "item2/10003");
            Wait(() => Loaded(EUIPage.UI_CardsUpGrade), "the card's page");
            Assert.Contains("Needs magic tower level 2", Show("Root/UICardsUpGrade/MagicLevel/MagicLevel"));
            Assert.False(HostScene.Find("Root/UICardsUpGrade/btn_Upgrade0").GetComponent<UIButton>().isEnabled);
            Tap("Root/UICardsUpGrade/btn_Close");
            Wait(() => !Open(EUIPage.UI_CardsUpGrade), "the card's page closed");

            TapWhen(Ready + "Btn_Ready1");
            Tap(Cards + "item2/10003");
            Wait(() => Notified("magic_name_49"), "the locked card's refusal");
            Assert.Null(HostScene.Find(Ready + "ReadtPanel/Grid_All/10003"));
            Assert.Null(Card(10003));
        }
        finally
        {
            Leave(EUIPage.UI_CardsUpGrade, EUIPage.UI_MagicCards);
        }
    }

    // The spells page closed before its prefab came (a quick back, a map change) is disposed when
    // the prefab comes, after its late fill: it keeps no listener, so a later ready push (2815)
    // reaches no disposed page (whose lists are gone).
    [Fact]
    public void ASpellsPageClosedWhileLoadingHearsNoLaterPush()
    {
        GameSession.Start();
        Dictionary<int, List<Delegate>> listeners = (Dictionary<int, List<Delegate>>)typeof(EventMgr)
            .GetField("m_Listeners", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(EventMgr.Instance);
        Func<int> ready = () => listeners.ContainsKey(ECoreEventType.EID_Show_Effect_Ready) ? listeners[ECoreEventType.EID_Show_Effect_Ready].Count : 0;
        int before = ready();
        Wait(() => DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid), "the tower's info");
        UIMgr.Instance.Open(EUIPage.UI_MagicCards, false);   // as the tower's info reply opens it
        UIMgr.Instance.Close(EUIPage.UI_MagicCards);
        GameSession.Frames(1);
        Assert.Equal(before, ready());
        Assert.False(Open(EUIPage.UI_MagicCards));
    }

    const string Treasure = "Root/UIMagicCards_Treasure/Upper/";

    // The tower's treasury (magic_box): the free box opens (one of its boxes fewer) and shows
    // its card; the legendary box, full, opens once; tapped again it is refused (magic_name_54). The
    // box held (player.json magic "boxes") opens from its slot's pop-up ("Use", 2864 type 3) and its
    // slot is gone; a box for sale (item_shop type 6) is bought and opened from the pop-up's "Buy and
    // use" at its price (3212); each box's card goes into the card bag.
    [Fact]
    public void TheTreasurysFreeAndLegendaryBoxes()
    {
        GameSession.Start();
        PlotButton(14, "magic_box");
        try
        {
            Wait(() => Loaded(EUIPage.UI_MagicCards_Treasure) && HostScene.Find(Treasure + "Box_L/54001") != null, "the treasury");
            // The purchase pop-up shows only for a box tapped (Open_Buy_Pop, Open_Use_Pop).
            Assert.Null(HostScene.Find("Root/UIMagicCards_Treasure/PurchasePOP"));
            string free = Show(Treasure + "Box_L/Lbl_Count");
            int left = int.Parse(free.Substring(free.IndexOf("label \"") + 7, 1));
            Tap(Treasure + "Box_L/54001");
            Wait(() => Loaded(EUIPage.UI_MagicBox), "the free box's card");
            // Each card's name and count stand once, on the card dealt (the card template stands hidden).
            Wait(() => Shows("Root/UIMagicBox", "CardsItem(Clone)"), "the free box's card dealt");
            string box = Show("Root/UIMagicBox");
            Assert.Equal(System.Text.RegularExpressions.Regex.Matches(box, @"CardsItem\(Clone\)").Count, System.Text.RegularExpressions.Regex.Matches(box, @"lbl_des  label ""\[magic_name_").Count);
            Wait(() => Shows(Treasure + "Box_L/Lbl_Count", "label \"" + (left - 1) + "/3\""), "one free box fewer (2863)");
            TapWhen("Root/UIMagicBox/show_card/button");
            Wait(() => !Open(EUIPage.UI_MagicBox), "the box page closed");

            Tap(Treasure + "Box_R/54002");
            Wait(() => Loaded(EUIPage.UI_MagicBox), "the legendary box's card");
            Wait(() => Shows(Treasure + "Box_R/Sprite/Label", "magic_name_53"), "the legendary box opened (2863)");
            TapWhen("Root/UIMagicBox/show_card/button");
            Wait(() => !Open(EUIPage.UI_MagicBox), "the box page closed");
            Tap(Treasure + "Box_R/54002");
            Wait(() => Notified("magic_name_54"), "the opened legendary box's refusal");
            Assert.False(Open(EUIPage.UI_MagicBox));

            const string Pop = "Root/UIMagicCards_Treasure/PurchasePOP/Bg_pop/";
            const string Held = "Root/UIMagicCards_Treasure/Mid/DragPanel_Grid/Panel/Grid/0/Box0";
            int cards = ItemMgr.Instance.GetHaveCountByItemID_CardItem(10001);
            Assert.Contains("label \"LV.1\"", Show(Held));
            Tap(Held);
            Wait(() => HostScene.Find(Pop + "Btn_Use") != null, "the held box's pop-up");
            Assert.Contains("label \"Apprentice's Spell Box\"", Show(Pop + "Lbl_title"));
            Assert.Contains("label \"Use\"", Show(Pop + "Btn_Use"));
            Assert.Null(HostScene.Find(Pop + "Btn_Buy"));
            Tap(Pop + "Btn_Use");
            Wait(() => Loaded(EUIPage.UI_MagicBox), "the held box's card");
            Assert.Null(HostScene.Find("Root/UIMagicCards_Treasure/PurchasePOP"));
            Wait(() => HostScene.Find(Held) == null, "the held box gone (2863)");
            Wait(() => ItemMgr.Instance.GetHaveCountByItemID_CardItem(10001) == cards + 1, "the held box's card in the card bag (3201)");
            TapWhen("Root/UIMagicBox/show_card/button");
            Wait(() => !Open(EUIPage.UI_MagicBox), "the box page closed");

            long gold = DataMgr.Instance.UserData.Gold;
            Tap("Root/UIMagicCards_Treasure/bottom/DragPanel/Panel/Grid/54102");
            Wait(() => HostScene.Find(Pop + "Btn_Buy") != null, "the box's pop-up");
            Assert.Contains("label \"Buy and use\"", Show(Pop + "Btn_Buy"));
            Assert.Contains("label \"[FBFFC9]200[-]\"", Show(Pop + "Btn_Buy/Gold"));
            Tap(Pop + "Btn_Buy");
            Wait(() => Loaded(EUIPage.UI_MagicBox), "the bought box's card (3213)");
            Assert.Null(HostScene.Find("Root/UIMagicCards_Treasure/PurchasePOP"));
            Wait(() => DataMgr.Instance.UserData.Gold == gold - 200, "the box's price taken (2624)");
            Assert.Contains(string.Format("label \"{0:N0}\"", gold - 200), Show("Root/UIMagicCards_Treasure/Title/Btn_Charge"));
            Wait(() => ItemMgr.Instance.GetHaveCountByItemID_CardItem(10001) == cards + 2, "the bought box's card in the card bag (3201)");
            TapWhen("Root/UIMagicBox/show_card/button");
            Wait(() => !Open(EUIPage.UI_MagicBox), "the box page closed");
            Tap("Root/UIMagicCards_Treasure/Title/Btn_Back");
            Wait(() => !Open(EUIPage.UI_MagicCards_Treasure), "the treasury closed");
        }
        finally
        {
            Leave(EUIPage.UI_MagicBox, EUIPage.UI_MagicCards_Treasure);
        }
    }

    // The online box (TickMgr.onLineBox from the login's 2863): once its time is up (the
    // server's 2863) the main menu's ready button opens it, and a tap takes its items into the bag;
    // the next box counts down.
    [Fact]
    public void TheOnlineBoxGivesItsItemsWhenItsTimeIsUp()
    {
        GameSession.Start();
        Wait(() => TickMgr.Instance.onLineBox != null, "the online box (2863 at login)");
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UIMainMenu/Top/Treasure_Line") != null, 20), "the ready online box\n" + Show("Root/UIMainMenu/Top"));
        uint have = ItemMgr.Instance.GetHaveCountByItemID_Bag(10001);
        Tap("Root/UIMainMenu/Top/Treasure_Line");
        try
        {
            Wait(() => Loaded(EUIPage.UI_System_OnLine), "the online box");
            Assert.Contains("label \"x2\"", Show("Root/UISystemOnLine/Icon_item/Lbl2"));
            GameSession.Frames(2);   // the box opens before it can be taken
            Tap("Root/UISystemOnLine/bg");
            Wait(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(10001) == have + 2, "the box's items in the bag");
            Wait(() => !Open(EUIPage.UI_System_OnLine), "the box page closed");
            Wait(() => HostScene.Find("Root/UIMainMenu/Top/Treasure_Line2") != null, "the next box counting down");
        }
        finally
        {
            Leave(EUIPage.UI_System_OnLine);
        }
    }

    // The dragon over the city opens its gifts: the gold box (ready at login) gives its gold
    // (Res_Type.gold: the main menu's gold rises by 500, nothing goes into the bag), the card box
    // still counting down refuses (dragon_gift_10).
    [Fact]
    public void TheDragonsGifts()
    {
        GameSession.Start();
        Wait(() => TickMgr.Instance.dragonGoldBox != null && TickMgr.Instance.dragonMagicBox != null, "the dragon's boxes (2863 at login)");
        long gold = DataMgr.Instance.UserData.Gold;
        Tap("MainCity_5.0/Dragon_fire_city");
        try
        {
            Wait(() => Loaded(EUIPage.UI_Dragon_Gift), "the dragon's gifts");
            Assert.Contains("label \"Gold x500\"", Show("Root/UIDragonGift/Mid/DragPanel/Panel/Grid/Item/HeroPic/lbl_Type"));
            Tap("Root/UIDragonGift/Mid/DragPanel/Panel/Grid/Item2/CardsItem(Clone)");
            Wait(() => Notified("dragon_gift_10"), "the counting card box's refusal");
            Tap("Root/UIDragonGift/Mid/DragPanel/Panel/Grid/Item");
            Wait(() => Shows("Root/UIDragonGiftPop/show_item", "label \"Gold x500\""), "the gold");
            Wait(() => Shows("Root/UIMainMenu/Top/HidePartail/Gold", "label \"" + (gold + 500).ToString("N0") + "\""), "the main menu's gold up by 500");
            Assert.Equal(0u, ItemMgr.Instance.GetHaveCountByItemID_Bag(6));
            Wait(() => TickMgr.Instance.dragonGoldBox.left_time > 0, "the next gold box counting down");
            Tap("Root/UIDragonGift/Top/btn_Return");
            Wait(() => !Open(EUIPage.UI_Dragon_Gift), "the gifts closed");
        }
        finally
        {
            Leave(EUIPage.UI_Dragon_Gift_Pop, EUIPage.UI_Dragon_Gift);
        }
    }

    const string Shrine = "Root/UIRelicsWorship/Mid/relicsWorship/";

    static string RelicRow(uint relic)
    {
        List<proto.new_message.CityRelicInfo> relics = DataMgr.Instance.GetCurCastleInfo().RelicInfos;
        return "Root/UIChangeRelics/DragPanel/Panel/Grid/Info_Holy(Clone)[" + relics.FindIndex(r => r.relic_id == relic) + "]/Icon_bg";
    }

    // The cloister's shrine (plot 15, holy): slot 3 wants a cloister of level 2 (relic_35);
    // slot 1 takes relic 1003 and slot 2 relic 2002, each through the change page's preview and
    // its confirm; in slot 2 relic 1001 is refused first, as slot 1 holds one of its kind
    // (relic_36). Slot 1 then swapped to 1001 takes the change item; the server keeps the slots.
    // The details page shows the slots' totals and outputs, and its buttons collect what is ready.
    [Fact]
    public void TheShrinesSlotsTakeAndSwapRelics()
    {
        GameSession.Start();
        Wait(() => DataMgr.Instance.GetCurCastleInfo().RelicInfos.Count >= 3, "the city's relics (4602 at login)");
        PlotButton(15, "holy");
        try
        {
            Wait(() => Loaded(EUIPage.UI_Relics_Worship), "the shrine");
            Tap(Shrine + "relics3/circle");
            Wait(() => Notified("relic_35"), "the locked slot's refusal");
            Place(1, 1003, false);
            Tap(Shrine + "relics2/circle");
            Wait(() => Loaded(EUIPage.UI_Change_Relics), "the change page");
            Tap(RelicRow(1001));
            Wait(() => Notified("relic_36"), "the same kind's refusal");
            Tap("Root/UIChangeRelics/Top/Btn_return");
            Wait(() => Loaded(EUIPage.UI_Relics_Worship), "back to the shrine");
            Place(2, 2002, false);
            Place(1, 1001, true);
            Wait(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(15101) == 0, "the change item used (3201)");

            Tap("Root/UIRelicsWorship/Bottom/Btn");
            Wait(() => Loaded(EUIPage.UI_Relics_Details), "the relics' details");
            string details = Show("Root/UIRelicsDetails/DragPanel/Panel/Grid");
            Assert.Contains("relic_icon_1", details);
            Assert.Contains("relic_icon_2", details);
            // 1001 (attack 5) and 2002 (defence 8, attack 2), raised by the castle's relic bonus (city
            // attribute 211, +50%); the outputs per hour of their relic_attribute rows (1001 gold 10,
            // 2002 people 20, after the change: 2624).
            Assert.Contains("label \"Attack +10.5\"", details);
            Assert.Contains("label \"Defence +12\"", details);
            Assert.Contains("label \"Gold output: 10\"", details);
            Assert.Contains("label \"Population output: 20\"", details);
            Collect(0, "Gold: ", () => DataMgr.Instance.UserData.Gold, 0);
            // (the client counts the population up by its output per hour on its own, in steps the
            // stand-in follows to a unit or two)
            Collect(1, "Population: ", () => DataMgr.Instance.GetCurCastleInfo().Res_popu.CurrentNum, 2);
            Tap("Root/UIRelicsDetails/Top/Btn_return");
            Wait(() => Loaded(EUIPage.UI_Relics_Worship), "back to the shrine");
        }
        finally
        {
            Leave(EUIPage.UI_Show_Obtain_Award, EUIPage.UI_Change_Relics_Use_Item, EUIPage.UI_Change_Relics_Preview, EUIPage.UI_Change_Relics, EUIPage.UI_Relics_Details, EUIPage.UI_Relics_Worship);
        }
        // The server keeps the slots: the next worship query lists them.
        RelicsDataMgr.Instance.RelicPosInfo = new List<proto.new_message.RelicPosInfo>();
        RelicsDataMgr.Instance.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
        Wait(() => RelicsDataMgr.Instance.RelicPosInfo.Exists(p => p.relic_pos == 1 && p.this_id == 1)
                   && RelicsDataMgr.Instance.RelicPosInfo.Exists(p => p.relic_pos == 2 && p.this_id == 2), "the kept slots (4604)");
        Leave(EUIPage.UI_Relics_Worship);
    }

    const string TileMenu = "Root/UITouchPanel/Popup/BtnRoot/";

    static bool Digging(int type)
    {
        // (a march coming home has its source there)
        return DataMgr.Instance.marchingInfoDictionary.Values.Any(m => (int)m.MType == type && (m.TargetX == 123 && m.TargetY == 79 || m.SourceX == 123 && m.SourceY == 79));
    }

    // The dig at the kingdom map's relic point (123,79): its tile's excavate button, the relic
    // page's button and the march page send 20 troops; while they dig (37) the tile's details show
    // the player's dig; they come home (38) with relic 1001, which the city then holds (4602) and the
    // system mail (sub 9, mail_86) tells.
    [Fact]
    public void ADigAtTheRelicPointBringsTheRelicHome()
    {
        GameSession.Start();
        int held = DataMgr.Instance.GetCurCastleInfo().RelicInfos.Count;
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Map");
        try
        {
            Wait(() => Open(EUIPage.UI_Kingdom) && !SceneMgr.Instance.Scene_Changing && KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(new Vctor2(123, 79)), "the map");
            GameSession.Frames(1);
            Tap("AreaRoot/land123_79");
            TapWhen(TileMenu + "Relic_excavate");
            Wait(() => Loaded(EUIPage.UI_Holy_handlingPOP), "the relic page");
            Assert.Contains("label \"100/100\"", Show("Root/UIHoly_handlingPOP/HandNo"));
            Tap("Root/UIHoly_handlingPOP/HandNo/Btn");
            Wait(() => HostScene.Find("Root/UIMarchPrepare/DragPanel/Grid/1001/Bg_shuru") != null, "the march page");
            Assert.True(HostScene.Type(HostScene.Find("Root/UIMarchPrepare/DragPanel/Grid/1001/Bg_shuru"), "20", false));
            Tap("Root/UIMarchPrepare/Bottom_info/Btn_march");
            Wait(() => Digging(37), "the dig (2719)");
            // The tile's menu stayed open behind the relic page: the first tap closes it.
            Tap("AreaRoot/land123_79");
            Wait(() => !UIMgr.Instance.isTouchPanelOpen, "the tile's menu closed");
            Tap("AreaRoot/land123_79");
            TapWhen(TileMenu + "Relic_Detial");
            Wait(() => Loaded(EUIPage.UI_Holy_handlingPOP), "the dig's details (2721)");
            Assert.Contains("Lbl_name  label \"Ada\"", Show("Root/UIHoly_handlingPOP/HandHave"));
            Tap("Root/UIHoly_handlingPOP/HandHave/Btn_all/Btn_shut");
            Wait(() => DataMgr.Instance.marchingInfoDictionary.Values.Any(m => (int)m.MType == 38 && m.Get_relic_type == 1 && m.SourceX == 123),
                 "the march home carrying the relic (relic_attribute 1001's type)");
            Wait(() => DataMgr.Instance.GetCurCastleInfo().RelicInfos.Count == held + 1 && !Digging(38), "the relic in the city (4602), the march home");
            Assert.Equal(1001u, DataMgr.Instance.GetCurCastleInfo().RelicInfos.Last().relic_id);
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Holy_handlingPOP);
            UIMgr.Instance.CloseUITouchPanel();
            GameSession.Until(() => !SceneMgr.Instance.Scene_Changing, 10);
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
                GameSession.Until(() => HostScene.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Map")), 5);
            GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && !SceneMgr.Instance.Scene_Changing && DataMgr.Instance.LandBuildingInfo.Count == 0, 10);
            GameSession.Frames(1);
        }
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Email");
        try
        {
            Wait(() => Open(EUIPage.UI_Email_Total), "the mail page");
            TapWhen("Root/UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[0]");
            Wait(() => Shows("Root/UIEmail_ReadEnter/EmailPanel/Grid_All", "mail_name_10009"), "the relic's mail");
            string mails = "Root/UIEmail_ReadEnter/EmailPanel/Grid_All/EmailItem(Clone)";
            int n = 0;
            while (!Shows(mails + "[" + n + "]", "mail_name_10009")) n++;
            Tap(mails + "[" + n + "]");
            Wait(() => Shows("Root/UIEmail_System", "You found a level 1 relic"), "the relic's mail opened");
            // Back through the pages' own buttons: the list's shows the mail page again (which the list hid
            // 0.1 s after it loaded), whose own (248) lets the main menu's mail button go too.
            Tap("Root/UIEmail_System/Top_title/Btn_Back");
            Wait(() => !Open(EUIPage.UI_Email_System), "the relic's mail closes");
            Tap("Root/UIEmail_ReadEnter/Title/btn_Back");
            Wait(() => !Open(EUIPage.UI_Email_ReadEnter), "the list closes");
            Tap("Root/UIEmail_Total/Title/btn_Back");
            Wait(() => !Open(EUIPage.UI_Email_Total), "the mail page closes");
        }
        finally
        {
            Leave(EUIPage.UI_Email_System, EUIPage.UI_Email_ReadEnter, EUIPage.UI_Email_Total);
        }
    }

    /// <summary>A details page's output row (0 gold, 1 people): what it shows ready ("Gold: 40") its
    /// button collects (4609): the reward page shows it, the player holds that much more, the row
    /// shows none ready.</summary>
    static void Collect(int row, string ready, Func<long> held, int slack)
    {
        string path = "Root/UIRelicsDetails/DragPanel/Panel/Grid/Info_2(Clone)" + (row > 0 ? "[" + row + "]" : "");
        Func<string> shown = () => HostScene.Find(path + "/Lbl_2").GetComponent<UILabel>().text;
        Wait(() => shown().StartsWith(ready) && shown() != ready + "0", "something ready in row " + row + " (2624)");
        long n = long.Parse(shown().Substring(ready.Length)), before = held();
        TapWhen(path + "/Btn");
        Wait(() => Shows("Root/UIRewardShow", "label \"+" + n + "\""), "the reward page (4610)");
        Wait(() => shown() == ready + "0", "none ready in row " + row);
        Assert.InRange(held() - before, n - slack, n + slack);
    }

    /// <summary>From the shrine: the slot's change page, the relic, its preview, the confirm (through
    /// the change item's prompt when the slot held another relic), back to the shrine showing it.</summary>
    static void Place(int slot, uint relic, bool swap)
    {
        Tap(Shrine + "relics" + slot + "/circle");
        Wait(() => Loaded(EUIPage.UI_Change_Relics), "the change page");
        Tap(RelicRow(relic));
        Wait(() => Shows("Root/UIChangeRelics/upper/attri/grid", "quality " + (relic % 1000)), "the chosen relic " + relic);
        Tap("Root/UIChangeRelics/upper/Btn");
        Wait(() => Loaded(EUIPage.UI_Change_Relics_Preview), "the preview");
        // A relic put in an empty slot lowers no total: the castle's relic bonus counts before and after.
        if (!swap) Assert.DoesNotContain("[FF0000]", Show("Root/UIChangeRelicsPreview/DragPanel/Panel/Grid"));
        Tap("Root/UIChangeRelicsPreview/Bottom/Btn");
        if (swap)
        {
            Wait(() => Loaded(EUIPage.UI_Change_Relics_Use_Item), "the change item's prompt");
            Tap("Root/UIUseChangeRelicsItem/Btn_use");
        }
        Wait(() => Loaded(EUIPage.UI_Relics_Worship) && RelicsDataMgr.Instance.RelicPosInfo.Exists(p => p.relic_pos == slot && RelicsDataMgr.Instance.GetRelicsItemr(p.this_id) == relic),
             "relic " + relic + " in slot " + slot + " (4606)");
        Wait(() => !Open(EUIPage.UI_Change_Relics_Use_Item), "the prompt closed");
        Assert.Contains("relic_icon_" + relic / 1000, Show(Shrine + "relics" + slot));
    }

    // The cloister's rumours (hearsay): the legendary relics found and unheld, held by a
    // player (with the hold's countdown), and not yet shown again (its refresh countdown).
    [Fact]
    public void TheCloistersRumoursOfLegendaryRelics()
    {
        GameSession.Start();
        PlotButton(15, "hearsay");
        try
        {
            Wait(() => Loaded(EUIPage.UI_Relics_Rumor), "the rumours");
            string rows = Show("Root/UIRelicsRumor/DragPanel/Panel/Grid");
            Assert.Contains("label \"Owner: map_3\"", rows);
            Assert.Contains("label \"Owner: (RVG)Bob#1\"", rows);
            Assert.Contains("label \"relic_37\"", rows);
            Tap("Root/UIRelicsRumor/Top/Btn_Return");
            Wait(() => !Open(EUIPage.UI_Relics_Rumor), "the rumours closed");
        }
        finally
        {
            Leave(EUIPage.UI_Relics_Rumor);
        }
    }

    const string Sign = "Root/UIActivitySign/";

    // A treasure map (item_bag effect 6) used from the bag: the use-item reply's param tells
    // where its relic lies, and the map's page shows the place, the relic and its attributes.
    [Fact]
    public void ATreasureMapUsedFromTheBagShowsItsRelic()
    {
        GameSession.Start();
        const string grid = "Root/UIItemBackpackAndShop/Backpack/Function_panel/Panel/Grid";
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Task");
        try
        {
            string cell = null;
            Wait(() => (cell = Enumerable.Range(0, 8).Select(r => grid + "/Item(Clone)[" + r + "]/16001")
                                         .FirstOrDefault(c => HostScene.Find(c) != null)) != null, "the treasure map in the bag");
            uint maps = ItemMgr.Instance.GetHaveCountByItemID_Bag(16001);   // (the bag test makes one more from its pieces)
            Tap(cell);
            Tap(grid + "/Item_look/Btn_use");
            Wait(() => Loaded(EUIPage.UI_Use_Treasure_Map), "the treasure map's page (3203 param)");
            Assert.Contains("K:1 X:121 Y:75", Show("Root/UIHolyPop/bg/coordinates_XYK"));
            Assert.Contains("relic_name_1", Show("Root/UIHolyPop/Mid_info"));
            Assert.Contains("Attack +5", Show("Root/UIHolyPop/bg/view/grid"));
            Tap("Root/UIHolyPop/Btn_left");
            Wait(() => !Open(EUIPage.UI_Use_Treasure_Map), "the map's page closed");
            Assert.Equal(maps - 1, ItemMgr.Instance.GetHaveCountByItemID_Bag(16001));
            Tap("Root/UIItemBackpackAndShop/Top/Btn_Return");
            Wait(() => !Open(EUIPage.UI_ItemMain), "the bag closed");
        }
        finally
        {
            Leave(EUIPage.UI_Use_Treasure_Map, EUIPage.UI_ItemMain);
            DataMgr.Instance.CloseSpacePage();
        }
    }

    // The altar's sign-in (plot 31, sign_in). The start asked for the sign-in state
    // (UIMainMenu.City_Change_Check) and marked the altar; today's slot signs (the third of the
    // fund's three days), a second tap is refused (signin_info_5), and the fund's reward is then
    // claimed, which opens its next tier. The server keeps the count.
    [Fact]
    public void SignInTodayAndClaimTheFund()
    {
        GameSession.Start();
        Wait(() => NetMgr.Instance.UIMsgActivity.CurInfo != null, "the sign-in state asked for at the start (4701)");
        Assert.NotNull(HostScene.Find("SceneTagRoot/31_FX_IconRotation_Sign"));
        PlotButton(31, "sign_in");
        try
        {
            Wait(() => Loaded(EUIPage.UI_Activity_Sign), "the sign-in page");
            // Each of signin_day's seven days has its slot, four to a column: the last is the second column's third.
            Assert.Contains("item2  sprite item_10001", Show(Sign + "Mid/DragPanel_Grid/Panel/Grid/Item(Clone)[1]"));
            Assert.Contains("label \"2/3\"", Show(Sign + "bottom/bg_black/bg_Flag/lbl_number"));
            Assert.False(HostScene.Find(Sign + "bottom/Btn_Gift").GetComponent<UIButton>().isEnabled);
            Tap(Sign + "Mid/DragPanel_Grid/Panel/Grid/Item(Clone)[0]/item0");
            Wait(() => Shows(Sign + "bottom/bg_black/bg_Flag/lbl_number", "label \"3/3\""), "today signed (4704)");
            Assert.True(Open(EUIPage.UI_CommonReWard));
            UIMgr.Instance.Close(EUIPage.UI_CommonReWard);
            Tap(Sign + "Mid/DragPanel_Grid/Panel/Grid/Item(Clone)[0]/item0");
            Wait(() => Notified("signin_info_5"), "the second sign-in's refusal");
            Tap(Sign + "bottom/Btn_Gift");
            Wait(() => Shows(Sign + "bottom/bg_black/bg_Flag/lbl_number", "label \"3/7\""), "the fund's next tier (4704)");
            Assert.Null(HostScene.Find("SceneTagRoot/31_FX_IconRotation_Sign"));   // nothing left to sign or claim
            Tap(Sign + "Title/Btn_Back");
            Wait(() => !Open(EUIPage.UI_Activity_Sign), "the sign-in page closed");
        }
        finally
        {
            Leave(EUIPage.UI_CommonReWard, EUIPage.UI_Activity_Sign);
        }
        NetMgr.Instance.UIMsgActivity.CurInfo = null;
        NetMgr.Instance.UIMsgActivity.Activity_Sign_Info_request(1);
        Wait(() => NetMgr.Instance.UIMsgActivity.CurInfo != null, "the kept sign-in (4702)");
        Assert.Equal(1, NetMgr.Instance.UIMsgActivity.CurInfo.sign_today);
        Assert.Equal(3, NetMgr.Instance.UIMsgActivity.CurInfo.csign_count);
        Assert.Equal(2, NetMgr.Instance.UIMsgActivity.CurInfo.csign_index);
    }

    const string Seven = "Root/UISevenDay/mid/";

    // The altar's seven-day goals (target): the activity stays open on the third login day
    // (SevenDayData.GetDays, the goals' seven days); the page shows today's goals, a goal reached is
    // claimed once, and a day not reached yet is refused (sevenday_target_9).
    [Fact]
    public void SevenDayGoalsClaimedOnTheirDays()
    {
        GameSession.Start();
        Assert.True(SevenDayData.Instance.IsOpenActivity);
        PlotButton(31, "target");
        try
        {
            Wait(() => Loaded(EUIPage.UI_Open_SevenDay), "the seven-day goals");
            Assert.Equal(3, DataMgr.Instance.UserData.LoginDay);
            Assert.True(SevenDayData.Instance.IsOpenActivity);
            Assert.Contains("label \"Day 3\"", Show(Seven + "top_Bg/title"));
            Tap(Seven + "grid/5");
            Wait(() => Notified("Day 5"), "the later day's refusal");
            Assert.Contains("label \"Day 3\"", Show(Seven + "top_Bg/title"));
            Tap(Seven + "sevenView/bg/view/grid/item(Clone)[0]/award");
            Wait(() => SevenDayData.Instance.AwardDatas[3][0].state == (uint)SevenType.HasTake, "today's goal claimed (4714)");
            Tap(Seven + "grid/1");
            Wait(() => Shows(Seven + "top_Bg/title", "label \"Day 1\""), "day 1's goals");
            Tap(Seven + "sevenView/bg/view/grid/item(Clone)[1]/award");
            Wait(() => SevenDayData.Instance.AwardDatas[1][1].state == (uint)SevenType.HasTake, "the goal claimed (4714)");
            Wait(() => Shows(Seven + "sevenView/bg/view/grid/item(Clone)[1]/award", "sevenday_target_10"), "the claimed goal's button");
            Assert.False(HostScene.Find(Seven + "sevenView/bg/view/grid/item(Clone)[1]/award").GetComponent<UIButton>().isEnabled);
            Assert.True(HostScene.Find(Seven + "sevenView/bg/view/grid/item(Clone)[0]/award").GetComponent<UIButton>().isEnabled);
            Tap("Root/UISevenDay/Top/Btn_return");
            Wait(() => !Open(EUIPage.UI_Open_SevenDay), "the goals closed");
        }
        finally
        {
            Leave(EUIPage.UI_Show_Obtain_Award, EUIPage.UI_Open_SevenDay);
        }
    }

    // The limited-time events, pushed at login (4717, Activity_Msg under UActivityCatch's
    // numbers): the main menu's button with its red dot lists them; each event's page shows its
    // score and how it scores; once both are seen the red dot goes.
    [Fact]
    public void LimitedTimeEventsFromTheMainMenu()
    {
        GameSession.Start();
        const string button = "Root/UIMainMenu/Top/HidePartail/btn_limitActivit";
        Wait(() => HostScene.Find(button) != null, "the events' button");
        Tap(button);
        try
        {
            const string list = "Root/UILimitActivites/activitList/";
            Wait(() => Loaded(EUIPage.UI_Open_Limit_Activites) && HostScene.Find(list + "Darg_panel/panel/Grid/Item(Clone)[1]") != null, "the events");
            Tap(list + "Darg_panel/panel/Grid/Item(Clone)[0]");
            Wait(() => Shows("Root/UILimitActivites/details/currentScore", "label \"Score: 150\""), "the first event");
            Assert.Contains("label \"+20\"", Show("Root/UILimitActivites/details/getScore"));
            Assert.Contains("label \"600\"", Show("Root/UILimitActivites/details/showScore"));
            Tap("Root/UILimitActivites/details/Top/Btn_Return");
            Tap(list + "Darg_panel/panel/Grid/Item(Clone)[1]");
            Wait(() => Shows("Root/UILimitActivites/details/currentScore", "label \"Score: 20\""), "the second event");
            Assert.Null(HostScene.Find(button + "/redTips"));
            Tap("Root/UILimitActivites/details/Top/Btn_Return");
            Tap(list + "Top/Btn_Return");
            Wait(() => !Open(EUIPage.UI_Open_Limit_Activites), "the events closed");
        }
        finally
        {
            Leave(EUIPage.UI_Open_Limit_Activites);
        }
    }

    // The world boss (player.json's, running: 4731 state 2 at login): its button shows on the
    // kingdom map only, not in the city; its page shows the boss (map_boss: name, model, drops),
    // the time left, where it stands, the player's rank and score.
    [Fact]
    public void TheWorldBossFromTheKingdomMap()
    {
        GameSession.Start();
        const string button = "Root/UIMainMenu/Top/btn_WorldBoss";
        Assert.Null(HostScene.Find(button));
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Map");
        try
        {
            Wait(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom && !SceneMgr.Instance.Scene_Changing && HostScene.Find(button) != null
                       && !UIMgr.Instance.GetPage(EUIPage.UI_MainMenu).UI.IsInvoking("OnChangeMap"), "the boss's button on the map");
            Tap(button);
            Wait(() => Loaded(EUIPage.UI_World_Boss) && Shows("Root/UIWorldBoss/TopInfo/BossName", "Ash Wyrm"), "the world boss's page");
            Assert.NotNull(HostScene.Find("Root/UIWorldBoss/modelParent/WorldBoss_101(Clone)"));
            Assert.Contains("sprite item_13202", Show("Root/UIWorldBoss/Below/Grid/SkillGroup_a/Icon"));
            Assert.Contains("X:126 Y:79", Show("Root/UIWorldBoss/TopInfo/black2/Pos_2"));
            Assert.Contains("label \"Rank: 3\"", Show("Root/UIWorldBoss/Below/black1/TipRank"));
            Tap("Root/UIWorldBoss/Top_bg/Btn_Return");
            Wait(() => !Open(EUIPage.UI_World_Boss), "the page closed");
        }
        finally
        {
            Leave(EUIPage.UI_World_Boss);
            GameSession.Until(() => !SceneMgr.Instance.Scene_Changing, 10);
            UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Map"));
            GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && DataMgr.Instance.LandBuildingInfo.Count == 0, 10);
            GameSession.Frames(2);
        }
        Assert.Null(HostScene.Find(button));
    }
}
