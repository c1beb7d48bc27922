// Jobs of the kingdom map, each from the main menu's map button through
// the tiles' taps and the pages' own buttons to what the game then holds: the map and its points,
// bookmarks and the coordinate search, marches, scouting and its alarm, rallies, the castle's move,
// transport, reinforcement, hired barbarians and the embassy. The world is player.json "world".
using System.Linq;
using UnityEngine;
using Xunit;

public class JobsKingdomTests
{
    static readonly Vctor2 Farm = new Vctor2(122, 82), Camp = new Vctor2(124, 76), FennsFort = new Vctor2(125, 85), DarasHall = new Vctor2(115, 85),
        IvosKeep = new Vctor2(116, 88);

    static bool Open(EUIPage page)
    {
        return UIMgr.Instance.GetPage(page) != null;
    }

    static GameObject At(string path)
    {
        return HostScene.Find(path);
    }

    static bool Tap(string path)
    {
        return HostScene.Tap(HostScene.Find(path));
    }

    /// <summary>The map button, until the kingdom page is up on the drawn map around the castle.</summary>
    static void EnterKingdom()
    {
        GameSession.Start();
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City) LeaveKingdom();   // what an earlier failure left
        Assert.Equal(Scene_Type.Scene_City, SceneMgr.Instance.Cur_Scene);
        Assert.True(Tap("Root/UIMainMenu/Bottom/Btns/btn_Map"));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Kingdom) && !SceneMgr.Instance.Scene_Changing
            && DataMgr.Instance.LandBuildingInfo.ContainsKey(Farm) && KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(Farm), 30));
        // The page's coordinate label tells where the view is (on the first entry too): the castle.
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        string coord = string.Format("K:{0} X:{1} Y:{2}", DataMgr.CKingID, castle.PosX, castle.PosY);
        Assert.True(GameSession.Until(() => At("Root/UIKingdom/Wild/Coord") != null && At("Root/UIKingdom/Wild/Coord").GetComponent<UILabel>().text == coord, 5),
            coord + " not in\n" + HostScene.Show("Root/UIKingdom"));
        GameSession.Frames(1);
    }

    /// <summary>Closes what a test left open over the map and goes back to the city.</summary>
    static void LeaveKingdom()
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        UIMgr.Instance.CloseUITouchPanel();
        UIMgr.Instance.ClearUIPanel(1);
        GameSession.Until(() => !SceneMgr.Instance.Scene_Changing, 10);
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            // Once: the button takes the tap when nothing closing still covers it.
            GameSession.Until(() => Tap("Root/UIMainMenu/Bottom/Btns/btn_Map"), 5);
        }
        GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && !SceneMgr.Instance.Scene_Changing && DataMgr.Instance.LandBuildingInfo.Count == 0, 10);
        GameSession.Frames(1);
    }

    /// <summary>A tap on a map tile, until its touch panel shows the button (a row of map_stat_button).</summary>
    static void TapTile(Vctor2 at, string button)
    {
        Assert.True(HostScene.Tap(At("AreaRoot/land" + at.x + "_" + at.y)));
        Assert.True(GameSession.Until(() => At("Root/UITouchPanel/Popup/BtnRoot/" + button) != null, 5), HostScene.Show("Root/UITouchPanel"));
    }

    static void TapMenu(string button)
    {
        Assert.True(Tap("Root/UITouchPanel/Popup/BtnRoot/" + button));
    }

    /// <summary>The castle's march bar going to the tile (a march coming home has its source there).</summary>
    static BarInfo March(int x, int y)
    {
        TimeQueueData q = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.March);
        return q.UIBars.Values.FirstOrDefault(b => b.MarchBarInfo != null && (b.MarchBarInfo.TargetX == x && b.MarchBarInfo.TargetY == y
            || DataMgr.Instance.Judge_March_Back(b.MarchBarInfo.MType) && b.MarchBarInfo.SourceX == x && b.MarchBarInfo.SourceY == y));
    }

    /// <summary>On the march preparation page: the count typed into the troop's row, then the march button.</summary>
    static void SendTroops(string troop, int count)
    {
        string row = "Root/UIMarchPrepare/DragPanel/Grid/" + troop + "/Bg_shuru";
        Assert.True(GameSession.Until(() => At(row) != null, 5), HostScene.Show("Root/UIMarchPrepare"));
        Assert.True(HostScene.Type(At(row), count.ToString(), false));
        Assert.True(Tap("Root/UIMarchPrepare/Bottom_info/Btn_march"));
    }

    static string PopupText()
    {
        return HostScene.Show("FrontRoot/UIPopUp");
    }

    static void ClosePopup()
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        GameSession.Frames(0.2);
    }

    // The map shows the points of the world around the castle, each of its kind; a tap on a
    // resource field opens its menu with its name, its amount and the occupy button.
    [Fact]
    public void MapShowsTheWorldsPointsAndATileTapOpensItsMenu()
    {
        EnterKingdom();
        try
        {
            var points = DataMgr.Instance.LandBuildingInfo;
            Assert.Equal(PointType.type_resourcepoint, points[Farm].Ptype);
            Assert.Equal(PointType.type_monster, points[new Vctor2(117, 80)].Ptype);
            Assert.Equal(PointType.type_tribecastle, points[Camp].Ptype);
            Assert.Equal(PointType.type_Relic, points[new Vctor2(123, 79)].Ptype);
            Assert.Equal("Fenn's Fort", points[FennsFort].grid_name);
            Assert.Equal("Dara's Hall", points[DarasHall].grid_name);
            TapTile(Farm, "occupation");
            string panel = HostScene.Show("Root/UITouchPanel");
            Assert.Contains("lbl_ResName  label \"Farm Lv.1\"", panel);
            Assert.Contains("lbl_Pos  label \"K:1 X:122 Y:82\"", panel);
            // Its amount as the map holds it (4,000 at the start; a gather left earlier takes from it).
            Assert.Contains("lbl_ResNum  label \"" + points[Farm].res_army_count.ToString("N0") + "\"", panel);
            Assert.True(points[Farm].res_army_count > 0 && points[Farm].res_army_count <= 4000);
            Assert.Same(points[Farm], DataMgr.Instance.CSPointInfo);
        }
        finally
        {
            LeaveKingdom();
        }
    }

    // Occupy a resource field: the preparation page lists the castle's troops, the typed count
    // marches, stays on the field gathering (its tile then offers the recall), and once recalled
    // comes home with all its troops. While it is out the single march queue is busy: another
    // field's occupy button only shows the code's refusal.
    [Fact]
    public void GatherMarchStaysOnTheFieldUntilRecalled()
    {
        EnterKingdom();
        try
        {
            TapTile(Farm, "occupation");
            TapMenu("occupation");
            string have = "Root/UIMarchPrepare/DragPanel/Grid/1001/Lbl_have";
            Assert.True(GameSession.Until(() => At(have) != null, 5), HostScene.Show("FrontRoot") + HostScene.Show("Root/UIMainMenu/Top/BarPanel"));
            string troops = At(have).GetComponent<UILabel>().text;
            SendTroops("1001", 30);
            Assert.True(GameSession.Until(() => March(Farm.x, Farm.y) != null, 10));
            Assert.Equal(march_Type.resource_go, March(Farm.x, Farm.y).MarchBarInfo.MType);
            Assert.Equal(30, March(Farm.x, Farm.y).MarchBarInfo.Alist[0].ACount);
            Assert.False(Open(EUIPage.UI_marchPrepare));

            TapTile(new Vctor2(117, 83), "occupation");
            TapMenu("occupation");
            Assert.True(GameSession.Until(() => PopupText().Contains("prompt_info_60") || PopupText().Contains("All your march queues are busy."), 5));
            Assert.False(Open(EUIPage.UI_marchPrepare));
            ClosePopup();

            BarInfo stay = null;
            Assert.True(GameSession.Until(() => (stay = March(Farm.x, Farm.y)) != null && stay.MarchBarInfo.MType == march_Type.resource_stay, 15));
            TapTile(Farm, "retreat");
            TapMenu("retreat");
            BarInfo home = null;
            Assert.True(GameSession.Until(() => (home = March(Farm.x, Farm.y)) != null && home.MarchBarInfo.MType == march_Type.resource_back, 10));
            Assert.True(GameSession.Until(() => March(Farm.x, Farm.y) == null, 15));
            // Home (the server's end follows the bar's own end within its timer's tick): the next
            // march's page has all the troops again.
            GameSession.Frames(1);
            TapTile(Farm, "occupation");
            TapMenu("occupation");
            Assert.True(GameSession.Until(() => At(have) != null && At(have).GetComponent<UILabel>().text == troops, 5), HostScene.Show("Root/UIMarchPrepare"));
        }
        finally
        {
            LeaveKingdom();
        }
    }

    // Rules: a march must carry troops (the page refuses an empty one), and up to level 3 a
    // march may last 10 minutes: the far field's march is not sent, a dialog tells the limit.
    [Fact]
    public void MarchPrepareRefusesAnEmptyMarchAndOneBeyondTheLevelsTimeLimit()
    {
        EnterKingdom();
        try
        {
            Assert.True(DataMgr.Instance.UserData.Level <= 3);
            TapTile(Farm, "occupation");
            TapMenu("occupation");
            SendTroops("1001", 0);
            Assert.True(GameSession.Until(() => PopupText().Contains("Choose the troops to send first."), 5));
            ClosePopup();
            Assert.True(Open(EUIPage.UI_marchPrepare));
            UIMgr.Instance.Close(EUIPage.UI_marchPrepare);
            UIMgr.Instance.CloseUITouchPanel();

            // A far field, reached by the coordinate search: 80 tiles away the march takes longer than 10 minutes.
            Assert.True(GameSession.Until(() => Tap("Root/UIKingdom/Wild/Coord/Click"), 5));
            Assert.True(GameSession.Until(() => Open(EUIPage.UI_KingdomSearchPop), 5));
            // A coordinate that is no number is refused by the search's dialog; the pop-up stays.
            HostScene.Type(At("Root/UIKingdomSearchPop/TopPanle/XInput"), "-", false);
            Assert.True(Tap("Root/UIKingdomSearchPop/TopPanle/btnSearch"));
            Assert.True(GameSession.Until(() => PopupText().Contains("world_info_9"), 5), PopupText());
            ClosePopup();
            HostScene.Type(At("Root/UIKingdomSearchPop/TopPanle/XInput"), "200", false);
            HostScene.Type(At("Root/UIKingdomSearchPop/TopPanle/YInput"), "80", false);
            Assert.True(Tap("Root/UIKingdomSearchPop/TopPanle/btnSearch"));
            Vctor2 far = new Vctor2(200, 80);
            Assert.True(GameSession.Until(() => DataMgr.Instance.LandBuildingInfo.ContainsKey(far) && KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(far), 15));
            TapTile(far, "occupation");
            TapMenu("occupation");
            SendTroops("1001", 10);
            Assert.True(GameSession.Until(() => PopupText().Contains("10"), 5), HostScene.Show("Root/UIMarchPrepare/Bottom_info"));
            Assert.Equal(10, March_Time_Compute.March_Time_Max);
            GameSession.Frames(1);
            Assert.Null(March(far.x, far.y));
            ClosePopup();
        }
        finally
        {
            LeaveKingdom();
        }
    }

    // Scouting another player's castle: the scout page shows the price (the castle level's
    // scout_cost less the server's discount), its button sends the scout and the silver goes down
    // by the price, and when it reaches the castle the report mail arrives (the main menu's mail
    // count goes up) telling what it holds. A castle that turns scouts away answers with the
    // server's refusal instead, and takes nothing.
    [Fact]
    public void ScoutShowsThePriceAndTheReportMailArrives()
    {
        EnterKingdom();
        try
        {
            // Ivo's castle (not of an alliance the alliance tests join) has its scout switch on: the server
            // turns the scout away (2735), the popup tells so and no scout sets out.
            long silver = GameSession.Resource("sliver");
            TapTile(IvosKeep, "scout");
            TapMenu("scout");
            Assert.True(GameSession.Until(() => At("Root/UIReconRequest/Bg/Btn_recon") != null, 5));
            Assert.Contains("Lbl_name  label \"Ivo\"", HostScene.Show("Root/UIReconRequest"));
            Assert.True(Tap("Root/UIReconRequest/Bg/Btn_recon"));
            Assert.True(GameSession.Until(() => PopupText().Contains("This castle turns scouts away."), 5), PopupText());
            Assert.Contains("lbl_Title  label \"Notice\"", PopupText());
            Assert.Null(March(IvosKeep.x, IvosKeep.y));
            GameSession.ResourceChanged("sliver", silver, 0);
            ClosePopup();
            UIMgr.Instance.Close(EUIPage.UI_Recon_Request);
            GameSession.Frames(0.2);

            int unread = EmailDataMgr.Unread_Email_num;
            TapTile(FennsFort, "scout");
            TapMenu("scout");
            string price = "Root/UIReconRequest/Bg/Price/Lbl_num";
            Assert.True(GameSession.Until(() => At(price) != null && At(price).GetComponent<UILabel>().text != "", 5), HostScene.Show("Root/UIReconRequest"));
            int level = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Level;
            Assert.Equal(20, ReconMgr.Instance.Scout_consume);
            Assert.Equal((int.Parse(ConfigMgr.Instance.getValue(level, "scout_cost", "city_level")) - 20).ToString("N0"), At(price).GetComponent<UILabel>().text);
            Assert.Contains("Lbl_name  label \"Fenn\"", HostScene.Show("Root/UIReconRequest"));
            long cost = long.Parse(At(price).GetComponent<UILabel>().text.Replace(",", ""));
            Assert.True(Tap("Root/UIReconRequest/Bg/Btn_recon"));
            Assert.False(Open(EUIPage.UI_Recon_Request));
            GameSession.ResourceChanged("sliver", silver, -cost);
            Assert.True(GameSession.Until(() => EmailDataMgr.Unread_Email_num == unread + 1, 15));
            Assert.Contains("lbl_Num  label \"" + (unread + 1) + "\"", HostScene.Show("Root/UIMainMenu/Bottom/Btns/btn_Email"));
            // The scout comes home.
            Assert.True(GameSession.Until(() => March(FennsFort.x, FennsFort.y) != null, 5));
            Assert.Equal(march_Type.spy_back, March(FennsFort.x, FennsFort.y).MarchBarInfo.MType);
            Assert.True(GameSession.Until(() => March(FennsFort.x, FennsFort.y) == null, 10));
            GameSession.Frames(1);

            // The report, among the mail's reports: Fenn's castle, its resources and troops.
            Assert.True(Tap("Root/UIMainMenu/Bottom/Btns/btn_Email"));
            Assert.True(GameSession.Until(() => At("Root/UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[2]") != null, 5));
            Assert.True(Tap("Root/UIEmail_Total/DragPanel/Grid/EmailItem(Clone)[2]"));
            const string reports = "Root/UIEmail_ReadEnter/EmailPanel/Grid_All/EmailItem(Clone)";
            string report = null;
            Assert.True(GameSession.Until(() => (report = Enumerable.Range(0, 20).Select(i => reports + "[" + i + "]")
                .FirstOrDefault(r => HostScene.Show(r).Contains("lbl_body  label \"Fenn\""))) != null, 5), HostScene.Show("Root/UIEmail_ReadEnter"));
            Assert.True(Tap(report));
            Assert.True(GameSession.Until(() => Open(EUIPage.UI_Recon_Response_Email) && At("Root/UIRecon_Response_Email/Mid_Grid") != null, 5));
            string mail = HostScene.Show("Root/UIRecon_Response_Email");
            Assert.Contains("lbl_name  label \"Fenn\"", mail);
            Assert.Contains("Value  label \"12,000\"", mail);   // food
            Assert.Contains("Value  label \"300\"", mail);      // troops
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Recon_Response_Email);
            UIMgr.Instance.Close(EUIPage.UI_Email_ReadEnter);
            UIMgr.Instance.Close(EUIPage.UI_Email_Total);
            LeaveKingdom();
        }
    }

    // Scouted: the main menu's alarm button (a scout of Fenn's is on its way) lists the coming
    // march with its sender and time; its intel button shows the troops the sender's castle holds.
    [Fact]
    public void ScoutingAlarmListsTheComingScoutAndItsIntel()
    {
        GameSession.Start();
        Assert.True(GameSession.Until(() => At("Root/UIMainMenu/Top/btn_Alert") != null, 5));
        Assert.Contains("btn_Alert  sprite Btn_laixijingbao", HostScene.Show("Root/UIMainMenu/Top"));
        Assert.True(Tap("Root/UIMainMenu/Top/btn_Alert"));
        try
        {
            string row = "Root/UIReconPasivaInfo/DragPanel/Grid/7001";
            Assert.True(GameSession.Until(() => At(row) != null, 5), HostScene.Show("Root/UIReconPasivaInfo"));
            string list = HostScene.Show(row);
            Assert.Contains("label \"(GWF)Fenn\"", list);
            Assert.Contains("label \"Scouting\"", list);
            Assert.True(Tap(row + "/InfoButton"));
            Assert.True(GameSession.Until(() => Open(EUIPage.UI_Recon_Pasiva_ArmyInfo) && At("Root/UIReconPasivaArmyInfo/Mid") != null, 5));
            string intel = HostScene.Show("Root/UIReconPasivaArmyInfo");
            Assert.Contains("Lbl_name  label \"Fenn\"", intel);
            Assert.Contains("Lbl_total  label \"300\"", intel);
            Assert.Equal("300", ReconMgr.Instance.DC_Recon_Pasiva_info[(int)ReconMgr.InfoTypt.army].Values.Single());
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Recon_Pasiva_ArmyInfo);
            UIMgr.Instance.Close(EUIPage.UI_Recon_Pasiva_Info);
            GameSession.Frames(0.2);
        }
    }

    /// <summary>The camp's hire page: what is left for hire there, and the room left in the castle.</summary>
    static int[] HireBars()
    {
        string upper = "Root/UIEmploybarbarian/Upper/";
        Assert.True(GameSession.Until(() => At(upper + "CanNumProBar/lbl_InfoNum") != null && At(upper + "CanNumProBar/lbl_InfoNum").GetComponent<UILabel>().text != "", 5),
            HostScene.Show("Root/UIEmploybarbarian"));
        string[] camp = At(upper + "CanNumProBar/lbl_InfoNum").GetComponent<UILabel>().text.Split('/');
        string[] room = At(upper + "MaxNumProBar/lbl_InfoNum").GetComponent<UILabel>().text.Split('/');
        return new[] { int.Parse(camp[0]), int.Parse(camp[1]), int.Parse(room[0]), int.Parse(room[1]) };
    }

    // Hiring barbarians at their camp: the camp's hire page tells how many are left there and
    // the room for them in the castle; 30 typed and hired march home to the castle (hire_tribe_back),
    // then the castle has them (the next march's page lists the Barbarian Axemen), the camp has 30
    // fewer and the castle 30 less room.
    [Fact]
    public void BarbariansHiredAtTheCampMarchHomeToTheCastle()
    {
        EnterKingdom();
        try
        {
            TapTile(Camp, "hire");
            Assert.Contains("lbl_Pos  label \"K:1 X:124 Y:76\"", HostScene.Show("Root/UITouchPanel"));
            TapMenu("hire");
            int[] before = HireBars();
            Assert.Equal(50, before[1]);
            Assert.Equal(500, before[3]);
            Assert.Contains("lbl_GName  label \"Barbarian Axeman\"", HostScene.Show("Root/UIEmploybarbarian/Upper"));
            Assert.True(HostScene.Type(At("Root/UIEmploybarbarian/Mid/NumSlider/Input"), "30", false));
            Assert.True(Tap("Root/UIEmploybarbarian/Mid/btn_Employ"));
            Assert.True(GameSession.Until(() => !Open(EUIPage.UI_Employbarbarian), 5));
            // The hired come home (the castle's march bar from the camp).
            Assert.True(GameSession.Until(() => March(Camp.x, Camp.y) != null, 5));
            Assert.Equal(march_Type.hire_tribe_back, March(Camp.x, Camp.y).MarchBarInfo.MType);
            Assert.True(GameSession.Until(() => March(Camp.x, Camp.y) == null, 15));

            // The camp's menu stays up under the hire page: a tap on the tile closes it, the next opens it.
            Assert.True(HostScene.Tap(At("AreaRoot/land" + Camp.x + "_" + Camp.y)));
            GameSession.Frames(0.3);
            TapTile(Camp, "hire");
            TapMenu("hire");
            int[] after = HireBars();
            Assert.Equal(before[0] - 30, after[0]);
            Assert.Equal(before[2] - 30, after[2]);
            Assert.True(Tap("Root/UIEmploybarbarian/Btn_Return"));
            Assert.True(HostScene.Tap(At("AreaRoot/land" + Camp.x + "_" + Camp.y)));
            GameSession.Frames(0.3);

            TapTile(FennsFort, "attack");
            TapMenu("attack");
            string hired = "Root/UIMarchPrepare/DragPanel/Grid/50001";
            Assert.True(GameSession.Until(() => At(hired) != null, 5), HostScene.Show("Root/UIMarchPrepare"));
            Assert.Contains("Lbl_name  label \"Barbarian Axeman\"", HostScene.Show(hired));
            // All hired so far (the camp's hire less what it has left) serve in the castle.
            Assert.Equal((after[1] - after[0]).ToString(), At(hired + "/Lbl_have").GetComponent<UILabel>().text);
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Employbarbarian);
            LeaveKingdom();
        }
    }

    /// <summary>From an empty tile's menu, the castle moves there: teleport, the move overlay's move
    /// and item buttons, then the move page's button (the item's use, or its purchase and use).</summary>
    static void MoveCastleTo(Vctor2 at)
    {
        // A castle that moved away leaves its tile once its effect has played (KindomSceneMgr.RemoveCastleOnMap).
        Assert.True(GameSession.Until(() => !DataMgr.Instance.LandBuildingInfo.ContainsKey(at), 10));
        TapTile(at, "teleport");
        TapMenu("teleport");
        string overlay = "Root/UITouchPanel_Moved/PlayerBuild/Btn_Panel/Tweenpos/";
        Assert.True(GameSession.Until(() => At(overlay + "bottom/Btn_Prop") != null && !SceneMgr.Instance.Scene_Changing, 10), HostScene.Show("Root"));
        // The map drawn around the tile opens the tile's point half a second later (KindomSceneMgr.InitmarchRoad, which
        // the move mode lets pass); a move made before that would leave it to open the point's menu after the move.
        Assert.True(GameSession.Until(() => KindomSceneMgr.Instance.m_CameraDrag.lx == at.x && KindomSceneMgr.Instance.m_CameraDrag.ly == at.y
            && KindomSceneMgr.Instance.m_GoToTar_Vec.x == 0, 20));
        Assert.True(Tap(overlay + "Top/Btn_Move"));
        Assert.True(Tap(overlay + "bottom/Btn_Prop"));
        Assert.True(GameSession.Until(() => At("Root/UIMoveCastel/PropPanel/Info/Btn_move") != null, 5));
        Assert.Contains(string.Format("lbl_Pos  label \"K:{0}  X:{1}  Y:{2}\"", DataMgr.CKingID, at.x, at.y), HostScene.Show("Root/UIMoveCastel"));
        Assert.True(Tap("Root/UIMoveCastel/PropPanel/Info/Btn_move"));
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        Assert.True(GameSession.Until(() => castle.PosX == at.x && castle.PosY == at.y && DataMgr.Instance.LandBuildingInfo.ContainsKey(at)
            && DataMgr.Instance.LandBuildingInfo[at].userID == DataMgr.Instance.UserData.UserID, 10));
        Assert.Equal(0, KindomSceneMgr.Instance.Move_Castle_Model);
    }

    // Moving the castle to an empty tile with the move item the player has (13002, the id the move
    // page uses), then back to where it stood with none left: the move page's button buys one for its
    // price in gold and uses it at once.
    [Fact]
    public void CastleMovesWithTheItemAndBackWithTheBoughtItem()
    {
        EnterKingdom();
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        Vctor2 home = new Vctor2(castle.PosX, castle.PosY);
        long price = long.Parse(FGetTableValue.Get_item_shop_Str(13002, "pricegold"));
        try
        {
            Assert.Equal(1u, ItemMgr.Instance.GetHaveCountByItemID_Bag(13002));
            long gold = DataMgr.Instance.UserData.Gold;
            MoveCastleTo(new Vctor2(119, 83));
            Assert.True(GameSession.Until(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(13002) == 0, 5));
            Assert.Equal(gold, DataMgr.Instance.UserData.Gold);

            // No item left: the move page's button buys one and uses it.
            MoveCastleTo(home);
            Assert.True(GameSession.Until(() => DataMgr.Instance.UserData.Gold == gold - price, 5));
            Assert.Equal(0u, ItemMgr.Instance.GetHaveCountByItemID_Bag(13002));
        }
        finally
        {
            // A move cut short: the overlay's cancel ends the move mode, else the tiles keep answering as targets.
            if (At("Root/UITouchPanel_Moved/PlayerBuild/Btn_Panel/Tweenpos/Top/Btn_Cancel") != null) Tap("Root/UITouchPanel_Moved/PlayerBuild/Btn_Panel/Tweenpos/Top/Btn_Cancel");
            LeaveKingdom();
        }
    }

    // The embassy (building 13's embassy button) lists the ally's troops stationed in the castle
    // against its room; its send-home button, once confirmed, sends them all home: the page closes
    // and the next look lists no one.
    [Fact]
    public void EmbassyListsTheAllyAndSendsAllHome()
    {
        GameSession.Start();
        try
        {
            OpenEmbassy();
            string page = HostScene.Show("Root/UIEmbassy");
            Assert.Contains("Lbl_name  label \"Brom\"", page);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(page, "\"Brom\""));   // his one row (the row templates stand hidden)
            Assert.Contains("Lbl_num  label \"250\"", page);
            Assert.Contains("Lbl_num  label \"250/1,000\"", page);   // the stationed total against the room (the castle's max_aid)
            Assert.True(Tap("Root/UIEmbassy/Bottom_Btn/Btn_dissolution"));
            Assert.True(GameSession.Until(() => At("FrontRoot/UIPopUp/Confirm/Speed/Btn_Speed") != null, 5));
            Assert.True(Tap("FrontRoot/UIPopUp/Confirm/Speed/Btn_Speed"));
            Assert.True(GameSession.Until(() => !Open(EUIPage.UI_Embassy), 10));
            OpenEmbassy();
            Assert.DoesNotContain("\"Brom\"", HostScene.Show("Root/UIEmbassy"));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Embassy);
            UIMgr.Instance.CloseUITouchPanel();
            GameSession.Frames(0.5);
        }
    }

    static void OpenEmbassy()
    {
        Assert.True(HostScene.Tap(At("MainCity_5.0/CityBuild/land9")));
        Assert.True(GameSession.Until(() => At("Root/UITouchPanel/Popup/BtnRoot/embassy") != null, 5), HostScene.Show("Root/UITouchPanel"));
        Assert.True(Tap("Root/UITouchPanel/Popup/BtnRoot/embassy"));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Embassy) && At("Root/UIEmbassy/Bottom_Btn") != null, 10));
        GameSession.Frames(1);
    }

    /// <summary>From the tile's menu (its name plate), the kingdom page's bookmark pop-up, the name typed.</summary>
    static void Bookmark(Vctor2 at, string button, string plate, string name, string kind)
    {
        if (Open(EUIPage.UI_TouchPanel))
        {
            UIMgr.Instance.CloseUITouchPanel();
        }
        TapTile(at, button);
        Assert.True(Tap("Root/UITouchPanel/Popup/" + plate + "/NameBg"));
        Assert.True(GameSession.Until(() => At("Root/UIKingdom/AddPop/Info/btn_Add") != null, 5));
        Assert.True(HostScene.Type(At("Root/UIKingdom/AddPop/Info/InputName"), name, false));
        Assert.True(Tap("Root/UIKingdom/AddPop/Info/" + kind));
        Assert.True(Tap("Root/UIKingdom/AddPop/Info/btn_Add"));
        Assert.True(GameSession.Until(() => HostScene.Show("Root/UIKingdom/CollectPop/InfoView/ScrollView/Grid_All").Contains("label \"" + name + "\""), 5));
        Assert.True(Tap("Root/UIKingdom/CollectPop/Title/btn_Close"));
    }

    // Bookmarks: a castle and a field, each added from its tile's name plate with the name
    // typed and its kind, are listed (the enemy's also under enemies); a bookmark's row goes back to
    // its tile, whose menu opens there; bookmarking it again is refused. Deleted at the end.
    [Fact]
    public void BookmarksAreListedAndGoBackToTheirTile()
    {
        EnterKingdom();
        try
        {
            Bookmark(FennsFort, "data", "bm_City", "Fenn target", "btn_Eneny");
            Bookmark(Farm, "occupation", "bm_Res", "Farm near home", "btn_Favorit");
            Assert.True(Tap("Root/UIKingdom/Wild/Btns/Btn_Favorites"));
            string grid = "Root/UIKingdom/CollectPop/InfoView/ScrollView/";
            Assert.True(GameSession.Until(() => At(grid + "Grid_All/SearchItem(Clone)[1]") != null, 5), HostScene.Show("Root/UIKingdom/CollectPop"));
            Assert.Contains("lbl_Name  label \"Fenn target\"", HostScene.Show(grid + "Grid_Emy"));
            Assert.Contains("lbl_Name  label \"Farm near home\"", HostScene.Show(grid + "Grid_Fav"));
            // Edited from the whole list and kept as it is, the enemy stays an enemy (the rows come anew).
            string all = grid + "Grid_All/SearchItem(Clone)";
            GameObject before = At(all + "[1]");
            Assert.True(Tap(all + (HostScene.Show(all + "[0]").Contains("\"Fenn target\"") ? "[0]" : "[1]") + "/btn_Edit"));
            Assert.True(Tap("Root/UIKingdom/AddPop/Info/btn_Add"));
            Assert.True(GameSession.Until(() => At(all + "[1]") != null && At(all + "[1]") != before, 5));
            Assert.Contains("lbl_Name  label \"Fenn target\"", HostScene.Show(grid + "Grid_Emy"));
            Assert.True(Tap(grid + "Grid_Emy/SearchItem(Clone)"));
            Assert.True(GameSession.Until(() => HostScene.Show("Root/UITouchPanel").Contains("lbl_CityName  label \"Fenn's Fort\""), 15));
            // The tile the panel is for (the block's points may have been drawn anew since, so not the same instance).
            Assert.Equal(FennsFort.x + "_" + FennsFort.y, DataMgr.Instance.CSPointInfo.GridX + "_" + DataMgr.Instance.CSPointInfo.GridY);
            Assert.True(Tap("Root/UITouchPanel/Popup/bm_City/NameBg"));
            Assert.True(GameSession.Until(() => HostScene.Show("FrontRoot/UINotify").Contains("prompt_1info_5"), 5));
        }
        finally
        {
            // The bookmarks go: each row's delete button, confirmed.
            UIMgr.Instance.CloseUITouchPanel();
            Tap("Root/UIKingdom/Wild/Btns/Btn_Favorites");
            string row = "Root/UIKingdom/CollectPop/InfoView/ScrollView/Grid_All/SearchItem(Clone)";
            for (int i = 0; i < 2 && GameSession.Until(() => At(row) != null, 5); i++)
            {
                Tap(row + "/btn_Delt");
                Tap("Root/UIKingdom/DelPop/Bg/Info/btn_Can");
                GameSession.Frames(1);
            }
            Assert.Empty(DataMgr.Instance.CollListInfo);
            Tap("Root/UIKingdom/CollectPop/Title/btn_Close");
            LeaveKingdom();
        }
    }

    static readonly Vctor2 Troll = new Vctor2(117, 80);

    /// <summary>The monster's attack page from its tile's menu (which gives the tile in the map's kingdom): its life left and the energy label (cost/held).</summary>
    static string MonsterPage()
    {
        TapTile(Troll, "attack");
        Assert.Contains("lbl_Pos  label \"K:1 X:117 Y:80\"", HostScene.Show("Root/UITouchPanel"));
        TapMenu("attack");
        string panel = "Root/UIMarch_Attack_Monster/MonsterPanel";
        Assert.True(GameSession.Until(() => At(panel + "/HeroItem/Hero/lbl_name") != null && At(panel + "/ProgressBarItem/lbl_count").GetComponent<UILabel>().text != "", 5),
            HostScene.Show("Root/UIMarch_Attack_Monster"));
        return HostScene.Show(panel);
    }

    // A hero attacks the monster: the attack page tells the monster's life and the energy the
    // blow costs; its button sends the free hero (on the warpath until home), whose blow takes 40% of
    // the monster's life and the energy. While the march is out, a second attack (another free hero)
    // is refused: the castle's one march queue is busy.
    [Fact]
    public void HeroAttacksTheMonsterAndASecondAttackWaitsForTheQueue()
    {
        EnterKingdom();
        try
        {
            string page = MonsterPage();
            Assert.Contains("lbl_count  label \"100.00%\"", page);
            Assert.Contains("lbl_count  label \"10/100\"", page);
            proto.new_message.HeroInfo first = HeroMgr.Instance.heroGroup.First(h => h.heroState == 1 && page.Contains("lbl_name  label \"" + h.heroName + "\""));
            Assert.True(Tap("Root/UIMarch_Attack_Monster/MonsterPanel/Attack"));
            Assert.True(GameSession.Until(() => !Open(EUIPage.UI_March_Attack_Monster) && March(Troll.x, Troll.y) != null, 5));
            Assert.Equal(march_Type.hero_go, March(Troll.x, Troll.y).MarchBarInfo.MType);
            Assert.Equal(first.heroID, March(Troll.x, Troll.y).MarchBarInfo.HeroID);
            Assert.True(GameSession.Until(() => HeroMgr.Instance.heroGroup.First(h => h.heroID == first.heroID).heroState == 2, 5));
            // The touch panel left up under the attack page closes.
            UIMgr.Instance.Close(EUIPage.UI_TouchPanel);
            GameSession.Frames(0.3);

            // The second attack: the page offers another free hero, its button is refused.
            page = MonsterPage();
            Assert.DoesNotContain("lbl_name  label \"" + first.heroName + "\"", page);
            Assert.True(Tap("Root/UIMarch_Attack_Monster/MonsterPanel/Attack"));
            Assert.True(GameSession.Until(() => PopupText().Contains("All your march queues are busy."), 5), PopupText());
            ClosePopup();
            UIMgr.Instance.Close(EUIPage.UI_March_Attack_Monster);
            UIMgr.Instance.Close(EUIPage.UI_TouchPanel);

            // The blow: the hero turns back, the monster has 60% left, the energy is 90; home, the hero is free.
            Assert.True(GameSession.Until(() => March(Troll.x, Troll.y) != null && March(Troll.x, Troll.y).MarchBarInfo.MType == march_Type.hero_back, 10));
            Assert.Equal(90, DataMgr.Instance.UserData.HeroPoint.CurrentNum);
            Assert.True(GameSession.Until(() => March(Troll.x, Troll.y) == null && HeroMgr.Instance.heroGroup.First(h => h.heroID == first.heroID).heroState == 1, 15));
            GameSession.Frames(0.3);
            page = MonsterPage();
            Assert.Contains("lbl_count  label \"60.00%\"", page);
            Assert.Contains("lbl_count  label \"10/90\"", page);
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Popup);
            UIMgr.Instance.Close(EUIPage.UI_March_Attack_Monster);
            UIMgr.Instance.Close(EUIPage.UI_TouchPanel);
            LeaveKingdom();
        }
    }

    // An attack on another player's castle marches there and comes back with its troops; a
    // station on an empty tile stays there until the march list's recall brings it home.
    [Fact]
    public void AttackComesBackAndAStationIsRecalledFromTheMarchList()
    {
        EnterKingdom();
        try
        {
            TapTile(FennsFort, "attack");
            TapMenu("attack");
            SendTroops("1001", 20);
            Assert.True(GameSession.Until(() => March(FennsFort.x, FennsFort.y) != null, 10));
            Assert.Equal(march_Type.attack_go, March(FennsFort.x, FennsFort.y).MarchBarInfo.MType);
            BarInfo back = null;
            Assert.True(GameSession.Until(() => (back = March(FennsFort.x, FennsFort.y)) != null && back.MarchBarInfo.MType == march_Type.attack_back, 15));
            Assert.True(GameSession.Until(() => March(FennsFort.x, FennsFort.y) == null, 15));
            GameSession.Frames(1);

            Vctor2 empty = new Vctor2(119, 83);
            TapTile(empty, "occupation");
            TapMenu("occupation");
            SendTroops("1001", 15);
            BarInfo stay = null;
            Assert.True(GameSession.Until(() => (stay = March(empty.x, empty.y)) != null && stay.MarchBarInfo.MType == march_Type.station_stay, 15));
            Assert.True(Tap("Root/UIKingdom/Wild/Btns/Btn_Troop"));
            string row = "Root/UImarchList/ListBg/ItemPanel/Grid/" + DataMgr.CCastleGuid + "/ItemGrid/" + stay.MarchBarInfo.marchID;
            Assert.True(GameSession.Until(() => At(row + "/Btns/Btn_1") != null, 5), HostScene.Show("Root/UImarchList"));
            Assert.True(Tap(row + "/Btns/Btn_1"));
            Assert.True(GameSession.Until(() => (back = March(empty.x, empty.y)) != null && back.MarchBarInfo.MType == march_Type.station_back, 10));
            Assert.False(Open(EUIPage.UI_marchList));
            Assert.True(GameSession.Until(() => March(empty.x, empty.y) == null, 15));
            GameSession.Frames(1);
        }
        finally
        {
            LeaveKingdom();
        }
    }

    /// <summary>Brings the player into Silver Lions (Dara's alliance) for a job among allies; true when it joined.</summary>
    static bool JoinDarasAlliance()
    {
        GameSession.Start();
        if (DataMgr.Instance.LeagueData.SelfLeagueID != 0) return false;
        JobsAllianceTests.JoinSilverLions();
        return true;
    }

    // A rally on Fenn's castle from its tile's rally button: the waiting time, the troops (the march page in the map's kingdom), then
    // the rally page with the player as its leader; its speed-up button and the horn's use set the
    // rally out at once: the leader's march attacks the castle and comes home.
    [Fact]
    public void RallySpedUpWithTheHornSetsOutAndComesHome()
    {
        bool joined = JoinDarasAlliance();
        EnterKingdom();
        try
        {
            uint horns = ItemMgr.Instance.GetHaveCountByItemID_Bag(43211);
            TapTile(FennsFort, "buildup");
            TapMenu("buildup");
            Assert.True(GameSession.Until(() => At("Root/UISelectBattleMassTimer/POP_bg/Btn_Grid/5") != null, 5));
            Assert.True(Tap("Root/UISelectBattleMassTimer/POP_bg/Btn_Grid/5"));
            // The rally's march page is for the castle's tile in the map's kingdom.
            Assert.True(GameSession.Until(() => At("Root/UIMarchPrepare/Bottom_info/Lbl_pos") != null, 5));
            Assert.Contains("Lbl_pos  label \"K:1 X:125 Y:85\"", HostScene.Show("Root/UIMarchPrepare/Bottom_info"));
            SendTroops("1001", 20);
            Assert.True(GameSession.Until(() => At("Root/UIBattleMass/Top_info/Info/Btn_attack") != null, 10), HostScene.Show("FrontRoot"));
            string page = HostScene.Show("Root/UIBattleMass/Top_info");
            Assert.Contains("Lbl_name  label \"" + DataMgr.Instance.UserData.UserName + "\"", page);
            Assert.Contains("Lbl_cityname  label \"Fenn's Fort\"", page);
            Assert.Contains("Lbl_num  label \"20/1,000\"", page);
            Assert.NotNull(March(FennsFort.x, FennsFort.y));

            Assert.True(Tap("Root/UIBattleMass/Top_info/Info/Btn_attack"));
            Assert.True(GameSession.Until(() => At("Root/UIUserBattleMassItem/Attack_bg/Btn_attack") != null, 5));
            Assert.True(Tap("Root/UIUserBattleMassItem/Attack_bg/Btn_attack"));
            BarInfo go = null;
            Assert.True(GameSession.Until(() => (go = March(FennsFort.x, FennsFort.y)) != null && go.MarchBarInfo.MType == march_Type.mass_go, 10));
            Assert.False(Open(EUIPage.UI_Battle_Mass_Message));
            Assert.Equal(horns - 1, ItemMgr.Instance.GetHaveCountByItemID_Bag(43211));
            Assert.True(GameSession.Until(() => (go = March(FennsFort.x, FennsFort.y)) != null && go.MarchBarInfo.MType == march_Type.mass_back, 10));
            Assert.True(GameSession.Until(() => March(FennsFort.x, FennsFort.y) == null, 10));
            GameSession.Frames(1);
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Battle_Mass_User_Item);
            UIMgr.Instance.Close(EUIPage.UI_Battle_Mass_Message);
            LeaveKingdom();
            if (joined) JobsAllianceTests.LeaveAlliance();
        }
    }

    // A transport to Dara, an ally: her castle's transport button asks the server (2425) and
    // opens the transport page for her; the wood typed there travels to her castle, leaves the
    // player's castle and the march comes home.
    [Fact]
    public void TransportCarriesTheTypedWoodToTheAlly()
    {
        bool joined = JoinDarasAlliance();
        EnterKingdom();
        try
        {
            long wood = GameSession.Resource("wood");
            int seen = GameSession.Exceptions;
            TapTile(DarasHall, "transport");
            TapMenu("transport");
            string page = "Root/UITransportRes/";
            Assert.True(GameSession.Until(() => At(page + "Send_Transport") != null, 5), HostScene.Show("FrontRoot"));
            Assert.Contains("lbl_name  label \"Dara\"", HostScene.Show(page + "Player_info"));
            // Stone typed and then cleared again goes with none.
            Assert.True(HostScene.Type(At(page + "Choice_Res/stone/spr_Input"), "200", false));
            Assert.True(HostScene.Type(At(page + "Choice_Res/stone/spr_Input"), "", false));
            Assert.True(HostScene.Type(At(page + "Choice_Res/wood/spr_Input"), "500", false));
            Assert.Contains("lbl_SelNum  label \"500\"", HostScene.Show(page + "Res_used"));
            Assert.True(Tap(page + "Send_Transport"));
            BarInfo go = null;
            Assert.True(GameSession.Until(() => (go = March(DarasHall.x, DarasHall.y)) != null, 10));
            Assert.Equal(march_Type.transport_res_go, go.MarchBarInfo.MType);
            Assert.Equal(500, go.MarchBarInfo.Rlist.Single(r => r.Rtype == Res_Type.wood).RCount);
            Assert.DoesNotContain(go.MarchBarInfo.Rlist, r => r.Rtype == Res_Type.stone);
            Assert.True(GameSession.Until(() => (go = March(DarasHall.x, DarasHall.y)) != null && go.MarchBarInfo.MType == march_Type.transport_res_back, 10));
            Assert.True(GameSession.Until(() => March(DarasHall.x, DarasHall.y) == null, 10));
            GameSession.ResourceChanged("wood", wood, -500);
            GameSession.Frames(1);
            // The send closed the page; the alliance page it shows again on closing was never open on the map.
            Assert.False(Open(EUIPage.UI_TransportRes) || Open(EUIPage.UI_AllianceMain));
            GameSession.NoExceptionSince(seen);
        }
        finally
        {
            LeaveKingdom();
            if (joined) JobsAllianceTests.LeaveAlliance();
        }
    }
}
