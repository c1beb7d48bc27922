// The events that were listened to and never sent (issue 18), each joined pair through the
// program's own code: a tap (or a server push) that leads to the send, then what the listener did.
using System.Collections.Generic;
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
            Assert.NotNull(HostScene.Find("Root/UIKingdom/Wild/Btns/Btn_WorldMap"));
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
}
