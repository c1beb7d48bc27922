// The events that were listened to and never sent, each joined pair through the
// program's own code: a tap (or a server push) that leads to the send, then what the listener did.
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;
using Xunit;

public class EventsJoinTests
{
    const string MapButton = "Root/UIMainMenu/Bottom/Btns/btn_Map";

    static bool KingdomPageShown()
    {
        return HostScene.Find("Root/UIKingdom") != null;
    }

    /// <summary>The map button, once the kingdom around the castle is loaded and the page is up.</summary>
    static Vctor2 EnterKingdom()
    {
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        Vctor2 at = new Vctor2(castle.PosX, castle.PosY);
        Assert.True(UICamera.Tap(HostScene.Find(MapButton)));
        Assert.True(GameSession.Until(() => DataMgr.Instance.LandBuildingInfo.ContainsKey(at)
            && KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(at) && !SceneMgr.Instance.Scene_Changing && KingdomPageShown(), 20),
            HostScene.Show(null));
        return at;
    }

    /// <summary>Back in the city (by the map button when still in the kingdom), the map change done.</summary>
    static void BackToCity()
    {
        UIMgr.Instance.CloseUITouchPanel();
        GameSession.Until(() => !SceneMgr.Instance.Scene_Changing, 10);
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            UICamera.Tap(HostScene.Find(MapButton));
        }
        GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && DataMgr.Instance.LandBuildingInfo.Count == 0
            && !KingdomPageShown(), 10);
        GameSession.Frames(2);
    }

    // 361: the scene change's end (the kingdom's Invok_GoTo, the city's Invoke_Goto) sends
    // EID_ChangMap_Event; the main menu then opens the kingdom page, and hides it in the city.
    [Fact]
    public void MapButtonOpensTheKingdomPageAndTheCityHidesIt()
    {
        GameSession.Start();
        Assert.False(KingdomPageShown());
        try
        {
            EnterKingdom();
            Assert.True(UICamera.Tap(HostScene.Find(MapButton)));
            Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && !KingdomPageShown(), 10));
            Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Kingdom));   // hidden, not closed
        }
        finally
        {
            BackToCity();
        }
    }

    // 831 -> 248: the castle tile's "enter city" presses the main menu's map button
    // (EID_PressMainBtmBtn 1): the player is back in the city and the kingdom page is hidden.
    [Fact]
    public void CastleTilesEnterCityGoesBackToTheCity()
    {
        GameSession.Start();
        try
        {
            Vctor2 at = EnterKingdom();
            Assert.True(HostScene.Tap(KindomSceneMgr.Instance.m_Kland_Dic[at].gameObject));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/enter_city") != null, 5), HostScene.Show("Root/UITouchPanel"));
            Assert.True(UICamera.Tap(HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/enter_city")));
            Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && !KingdomPageShown(), 10));
            Assert.Contains("label \"btn_city_22\"", HostScene.Show(MapButton));   // the map button reads "map" again
        }
        finally
        {
            BackToCity();
        }
    }

    static uint StartMarch(int x, int y)
    {
        uint city = DataMgr.CCastleGuid;
        int before = DataMgr.Instance.GetCityTimeQueue(city, TimeQueueType.March).UIBars.Count;
        NetMgr.Instance.UINetKingdomMap.Send_march_Request(new marchinfo
        {
            MType = march_Type.resource_go, TargetX = x, TargetY = y, Kingdom_id = DataMgr.CKingID,
            Alist = new List<Army_Info> { new Army_Info { AID = 1001, ACount = 5 } },
        }, 60);
        Assert.True(GameSession.Until(() => DataMgr.Instance.GetCityTimeQueue(city, TimeQueueType.March).UIBars.Count == before + 1, 10));
        foreach (BarInfo b in DataMgr.Instance.GetCityTimeQueue(city, TimeQueueType.March).UIBars.Values)
            if (b.MarchBarInfo.TargetX == x && b.MarchBarInfo.TargetY == y) return b.MarchBarInfo.marchID;
        throw new System.Exception("no march to " + x + "," + y);
    }

    /// <summary>The server's push about a march (3: over; 4: new time left), as MessagePacket hands it on.</summary>
    static void MarchPush(uint marchId, int marchEvent, int leftTime = 0)
    {
        s2c_marchinging_self_event_notify push = new s2c_marchinging_self_event_notify
        {
            castle_id = DataMgr.CCastleGuid, march_event = marchEvent, marching_info = new MarchInfo { march_id = marchId, left_time = leftTime },
        };
        List<byte> body = new List<byte>(Serialize.GetProtocolBuffer(push)) { 0 };
        NetMgr.Instance.UINetCastleMsg.Self_Marching_TimeOut_Notify(body.ToArray());
    }

    static int Marches()
    {
        return DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.March).UIBars.Count;
    }

    // 225, 224: with a march under way, the More menu's march management opens the march list; the
    // march's row is built again when its time changes (EID_MarchListAdd) and goes when the march is
    // over (EID_MarchListDelete), the list closing with its last row.
    [Fact]
    public void MarchListFollowsTheMarch()
    {
        GameSession.Start();
        uint march = 0;
        try
        {
            // A march another test left running fills the castle's one march row.
            foreach (BarInfo b in new List<BarInfo>(DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.March).UIBars.Values))
                MarchPush(b.MarchBarInfo.marchID, 3);
            march = StartMarch(131, 91);
            Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_More")));
            string entry = "Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/11";
            Assert.True(GameSession.Until(() => HostScene.Find(entry) != null, 5), HostScene.Show("Root/UIMoreMenu"));
            Assert.True(UICamera.Tap(HostScene.Find(entry)));
            string row = "Root/UImarchList/ListBg/ItemPanel/Grid/" + DataMgr.CCastleGuid + "/ItemGrid/" + march;
            Assert.True(GameSession.Until(() => HostScene.Find(row) != null, 10), HostScene.Show("Root/UImarchList"));
            GameObject before = HostScene.Find(row);
            MarchPush(march, 4, 30);
            Assert.NotSame(before, HostScene.Find(row));
            Assert.NotNull(HostScene.Find(row));   // its only row built again, the list stays open
            Assert.Equal(30, DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.March, march).MarchBarInfo.left_time);
            MarchPush(march, 3);
            march = 0;
            Assert.Null(HostScene.Find(row));
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_marchList) == null, 5));
        }
        finally
        {
            if (march != 0) MarchPush(march, 3);
            UIMgr.Instance.Close(EUIPage.UI_marchList);
            UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
            GameSession.Frames(0.5);
        }
    }

    // 841 -> 358: with the castle tile's menu open in the kingdom, each camera move sends
    // EID_Update_Popup_Position: the menu follows its tile, and closes once a drag has taken the tile
    // off the screen.
    [Fact]
    public void KingdomDragMovesTheTileMenuAndClosesItOffScreen()
    {
        GameSession.Start();
        try
        {
            Vctor2 at = EnterKingdom();
            Assert.True(HostScene.Tap(KindomSceneMgr.Instance.m_Kland_Dic[at].gameObject));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UITouchPanel/Popup/BtnRoot/enter_city") != null, 5), HostScene.Show("Root/UITouchPanel"));
            GameSession.Frames(1);   // past the menu's opening delay, the camera on the tile
            Assert.True(UIMgr.Instance.isTouchPanelOpen);
            Transform popup = HostScene.Find("Root/UITouchPanel/Popup").transform;
            Vector3 before = popup.localPosition;
            HostScene.Drag(null, 10, 0);
            Assert.True(GameSession.Until(() => popup.localPosition != before, 5));
            Assert.True(UIMgr.Instance.isTouchPanelOpen);
            HostScene.Drag(null, 1500, 0);
            Assert.True(GameSession.Until(() => !UIMgr.Instance.isTouchPanelOpen, 5), popup.localPosition.ToString());
        }
        finally
        {
            BackToCity();
        }
    }

    /// <summary>The mail page's write button, then a mail to the player's own name, as the player types it.</summary>
    static void MailToSelf(string title)
    {
        const string write = "Root/UIEmail_Write";
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIEmail_Total/Title/btn_WriteEmail")));
        Assert.True(GameSession.Until(() => HostScene.Find(write + "/NameItem/TO_Input") != null, 5), HostScene.Show(null));
        Assert.True(HostScene.Type(HostScene.Find(write + "/NameItem/TO_Input"), DataMgr.Instance.UserData.UserName, true));
        GameSession.Frames(0.5);   // the server knows the name
        Assert.True(HostScene.Type(HostScene.Find(write + "/TitleItem/Title_Input"), title, false));
        Assert.True(HostScene.Type(HostScene.Find(write + "/BodyItem/Cont_Input"), "A note to myself.", false));
        Assert.True(UICamera.Tap(HostScene.Find(write + "/Title/btn_SendEmail")));
        Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Email_Write) == null, 5));   // the reply, a frame after the new-mail push
    }

    // 508: a mail written to oneself comes back (the server's new-mail push) and opens the mail alert
    // (UIMgr.AddTipsUINotify); the open alert takes the next mail as one more flying letter
    // (EID_Tips_Notify), and closes by itself afterwards.
    [Fact]
    public void NewMailsShowTheMailAlert()
    {
        GameSession.Start();
        const string letters = "Root/UIAlert_message/ShowPanel";
        try
        {
            Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Email")));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIEmail_Total/Title/btn_WriteEmail") != null, 5));
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Alert_message));
            MailToSelf("First");
            Assert.True(GameSession.Until(() => HostScene.Find(letters + "/item(Clone)") != null, 5), HostScene.Show(null));
            Assert.Equal(1, HostScene.Find(letters).transform.childCount);
            MailToSelf("Second");
            Assert.True(GameSession.Until(() => HostScene.Find(letters + "/item(Clone)[1]") != null, 5), HostScene.Show(letters));
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Alert_message) == null, 10));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Email_Write);
            UIMgr.Instance.Close(EUIPage.UI_Alert_message);
            if (UIMgr.Instance.GetPage(EUIPage.UI_Email_Total) != null) UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Email"));
            GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Email_Total) == null, 5);
        }
    }

    // 802 -> 367: the alliance scene's open sends EID_Change_Top_State: the main menu's top bar steps
    // aside for the alliance city's own top; the way back to the city brings it back. The scene is
    // entered as the alliance button does it for a member (SceneMgr.Change_Scene), so that no test
    // changes the player's alliance.
    [Fact]
    public void AllianceSceneStepsTheMainMenusTopAside()
    {
        GameSession.Start();
        Transform top = HostScene.Find("Root/UIMainMenu/Top").transform;
        Assert.Equal(Vector3.zero, top.localPosition);
        try
        {
            SceneMgr.Instance.Change_Scene(Scene_Type.Scene_Alliance);
            Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance && HostScene.Find("Root/UIAllianceCity/Top") != null, 15), HostScene.Show(null));
            Assert.Equal(-2000f, top.localPosition.y);
            SceneMgr.Instance.Change_Scene(Scene_Type.Scene_City);
            Assert.True(GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && top.localPosition == Vector3.zero, 10));
        }
        finally
        {
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance) SceneMgr.Instance.Change_Scene(Scene_Type.Scene_City);
            GameSession.Until(() => SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && !SceneMgr.Instance.Scene_Changing
                && UIMgr.Instance.GetPage(EUIPage.UI_AllianceCity) == null, 10);
            GameSession.Frames(2);
        }
    }
}
