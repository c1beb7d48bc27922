// Jobs J27-J30 (shared/notes/jobs.md section B) from the program's start: the magic tower and its
// cards, the magic boxes, the relic shrine, the daily sign-in; each through its page, its request
// and the reply handler, against the server stand-in of the one GameSession.
using System.Collections.Generic;
using proto.new_message;
using Xunit;

public class JobsMagicTests
{
    static bool Open(EUIPage page)
    {
        return UIMgr.Instance.GetPage(page) != null;
    }

    [Fact]
    public void J27_MagicCardsUnlockAndPrepareAreKept()
    {
        GameSession.Start();
        UIMsgMagic magic = NetMgr.Instance.UINetMagicMsg;
        // UITouchPanel.BtnItemShowUIMagicCards: the stars time first, then the tower info opens the page.
        magic.Send_Card_stars_Time_Request((int)EUIPage.UI_MagicCards);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_MagicCards), 20), HostScene.Show(null));
        Assert.Equal(2, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level);
        magic.SendMagic_Skill_UnlockRequest(10002);
        Assert.True(GameSession.Until(() => DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(10002), 10));
        Assert.Equal(1, DataMgr.Instance.Dic_MagicSkill_Info[10002]);
        // The card dragged into the ready row is being prepared.
        magic.SendMagic_Skill_prepareRequest(new List<uint> { 10002 });
        Assert.True(GameSession.Until(() => DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[10002].card_State == (int)MagicCardState.Preparing, 10));
        Assert.Equal(new List<uint> { 10002 }, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit);
        UIMgr.Instance.Close(EUIPage.UI_MagicCards);
        // The server keeps both: the next tower info lists the card, still being prepared.
        DataMgr.Instance.Dic_City_MagicInfo.Remove(DataMgr.CCastleGuid);
        magic.Self_magic_tower_info_request(DataMgr.CCastleGuid, false);
        Assert.True(GameSession.Until(() => DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid), 10));
        Assert.Equal((int)MagicCardState.Preparing, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[10002].card_State);
        Assert.Equal((int)MagicCardState.Select, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[10001].card_State);
    }

    [Fact]
    public void J27_FinishedPreparationShowsTheCardsReady()
    {
        GameSession.Start();
        UIMsgMagic magic = NetMgr.Instance.UINetMagicMsg;
        Assert.True(GameSession.Until(() => DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid), 10));
        magic.SendMagic_Skill_prepareRequest(new List<uint> { 10001 });
        Assert.True(GameSession.Until(() => DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Contains(10001), 10));
        magic.Send_Card_stars_Time_Request((int)EUIPage.UI_MagicCards);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_MagicCards), 20));
        GameSession.Frames(1);   // the ready row is laid out 0.5 s after the page
        Assert.DoesNotContain("FX_UI038(Clone)", HostScene.Show("Root/UIMagicCards"));
        // Push 2814 as MessagePacket hands it on (the frame's trailer byte included): the card is ready,
        // the ready row shows its effect.
        s2c_castle_magic_finish_prepare_notify push = new s2c_castle_magic_finish_prepare_notify { castle_id = DataMgr.CCastleGuid };
        push.skill_list.Add(10001);
        List<byte> body = new List<byte>(Serialize.GetProtocolBuffer(push)) { 0 };
        magic.Castle_magic_finish_prepare_notify(body.ToArray());
        GameSession.Frames(0.5);
        Assert.Equal((int)MagicCardState.Ready, DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[10001].card_State);
        Assert.Contains("FX_UI038(Clone)", HostScene.Show("Root/UIMagicCards"));
        UIMgr.Instance.Close(EUIPage.UI_MagicCards);
    }

    [Fact]
    public void J28_TheFreeMagicBoxOpensAndCountsDown()
    {
        GameSession.Start();
        UIMsgMagic magic = NetMgr.Instance.UINetMagicMsg;
        const string count = "Root/UIMagicCards_Treasure/Upper/Box_L/Lbl_Count";
        // UITouchPanel's treasure button asks for every box; the page shows the free boxes left of 3.
        magic.Get_Magic_Box_Info_Request(0, true);
        Assert.True(GameSession.Until(() => HostScene.Find(count) != null, 20));
        string before = HostScene.Show(count);
        Assert.Contains("label \"2/3\"", before);
        // The free box (the tumbler's tap): the box page opens with its card, the server's push counts one fewer.
        magic.Open_Magic_Box_Request(1, 0);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_MagicBox), 20));
        Assert.True(GameSession.Until(() => HostScene.Show(count).Contains("label \"1/3\""), 10), HostScene.Show(count));
        UIMgr.Instance.Close(EUIPage.UI_MagicBox);
        UIMgr.Instance.Close(EUIPage.UI_MagicCards_Treasure);
    }

    [Fact]
    public void J29_RelicShrineKeepsTheChangedSlot()
    {
        GameSession.Start();
        RelicsDataMgr relics = RelicsDataMgr.Instance;
        // The shrine's "holy" button (UITouchPanel); a slot changed is the player's from then on.
        relics.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Relics_Worship), 20), HostScene.Show(null));
        relics.SendChangeRelic(DataMgr.CCastleGuid, new List<RelicPosInfo> { new RelicPosInfo { relic_pos = 1, this_id = 7 } });
        Assert.True(GameSession.Until(() => relics.RelicPosInfo.Exists(p => p.relic_pos == 1 && p.this_id == 7), 10));
        relics.RelicPosInfo = new List<RelicPosInfo>();
        relics.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
        Assert.True(GameSession.Until(() => relics.RelicPosInfo.Exists(p => p.relic_pos == 1 && p.this_id == 7), 10));
        UIMgr.Instance.Close(EUIPage.UI_Relics_Worship);
    }

    [Fact]
    public void J30_SignInCountsTodayAndTheServerKeepsIt()
    {
        GameSession.Start();
        UIMsgActivity activity = NetMgr.Instance.UIMsgActivity;
        // UITouchPanel's sign button: mode 2 opens the page with the server's sign-in info.
        activity.Activity_Sign_Info_request(2);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Activity_Sign) && HostScene.Find("Root/UIActivitySign/bottom/bg_black/bg_Flag/lbl_number") != null, 20));
        Assert.Contains("label \"0/3\"", HostScene.Show("Root/UIActivitySign/bottom/bg_black/bg_Flag/lbl_number"));
        // Today's slot (day 1, not signed yet) asks for the reward; the reply counts the day.
        List<Materialitem> reward = new List<Materialitem>();
        EmailInfoMgr.Add_Res(ConfigMgr.Instance.getValue(1, "sign_reward", "signin_day").GetJsonDataFroStr(), reward);
        activity.Get_Sign_Info_Reward_request(1, 1, reward);
        Assert.True(GameSession.Until(() => activity.CurInfo != null && activity.CurInfo.sign_today == 1, 10));
        Assert.Contains("label \"1/3\"", HostScene.Show("Root/UIActivitySign/bottom/bg_black/bg_Flag/lbl_number"));
        Assert.True(Open(EUIPage.UI_CommonReWard));
        UIMgr.Instance.Close(EUIPage.UI_CommonReWard);
        UIMgr.Instance.Close(EUIPage.UI_Activity_Sign);
        // The server keeps it: the next query (the building's refresh) says signed today, one count.
        activity.CurInfo = null;
        activity.Activity_Sign_Info_request(1);
        Assert.True(GameSession.Until(() => activity.CurInfo != null, 10));
        Assert.Equal(1, activity.CurInfo.sign_today);
        Assert.Equal(1, activity.CurInfo.csign_count);
    }
}
