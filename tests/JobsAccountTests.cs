// Account jobs from the start: purchases (gift packs, privilege levels, first purchase,
// VIP), settings and account (switches, push notices, account page), the tutorial's lesson after the login's
// camera play, notifications (leaving and coming back, the announcement banner). Each goes through the pages' own
// buttons in the one shared game, where the player (player.json) is past the tutorial.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using proto.new_message;
using UnityEngine;
using Xunit;

public class JobsAccountTests
{
    const string More = "Root/UIMainMenu/Bottom/Btns/btn_More";
    const string Talk = "GuideRoot/GuideTalk/collider";

    static bool Opened(EUIPage page)
    {
        return UIMgr.Instance.UIOpened.Exists(p => p.PageID == page) && UIMgr.Instance.GetPage(page).UI != null;
    }

    static bool Tap(string path)
    {
        return UICamera.Tap(HostScene.Find(path));
    }

    /// <summary>The More menu's entry (its city_interior key), once the menu lists it.</summary>
    static void MoreEntry(string key)
    {
        Assert.True(Tap(More));
        string path = "Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/" + key;
        Assert.True(GameSession.Until(() => HostScene.Find(path) != null, 10), HostScene.Show("Root/UIMoreMenu"));
        Assert.True(Tap(path));
    }

    static void Close(EUIPage page)
    {
        UIMgr.Instance.Close(page);
        GameSession.Frames(0.2);
    }

    static string Label(string path)
    {
        GameObject go = HostScene.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    // The gold button lists the packs the server pushed (4402) and the permanent ones; a pack's Buy asks the SDK
    // for that pack's store product (gold_pay_point_google), and the SDK answers "not paid": no reward page, the gold
    // as it was.
    [Fact]
    public void GiftPackBuyStaysUnpaid()
    {
        GameSession.Start();
        long gold = DataMgr.Instance.UserData.Gold;
        int asked = NativeSdk.PayAsked.Count;
        Assert.True(Tap("Root/UIMainMenu/Top/HidePartail/Gold"));
        try
        {
            const string Grid = "Root/UIChargeGiftList/DragPanel/Panel/Grid/";
            Assert.True(GameSession.Until(() => HostScene.Find(Grid + "2/Btn_new") != null, 20), HostScene.Show("Root/UIChargeGiftList"));
            Assert.Equal("$0.99", Label(Grid + "1/Mid/Btn_new/Lbl_NEW"));   // the timed pack 1 (gold_package)
            Assert.Equal("$4.99", Label(Grid + "2/Btn_new/Lbl_NEW"));       // the permanent pack 2 (gold_package_permanent)
            Assert.True(Tap(Grid + "1/Mid/Btn_new"));
            Assert.True(Tap(Grid + "2/Btn_new"));
            Assert.Equal(new List<string> { "gold_100", "gold_500" }, NativeSdk.PayAsked.GetRange(asked, NativeSdk.PayAsked.Count - asked));
            GameSession.Frames(1);
            Assert.False(Opened(EUIPage.UI_Buy_Gift_Reward));
            Assert.Equal(gold, DataMgr.Instance.UserData.Gold);
            Assert.Equal(gold.ToString("N0"), Label("Root/UIMainMenu/Top/HidePartail/Gold/lbl_Num"));
            Assert.True(Tap("Root/UIChargeGiftList/Top_title/Btn_Return"));
            Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_Charge_Gift_List), 5));
        }
        finally
        {
            Close(EUIPage.UI_Charge_Gift_List);
        }
    }

    // The gift shop's privilege bar opens the privilege levels (gold_privilege), the player's own marked.
    [Fact]
    public void PrivilegeBarOpensTheLevels()
    {
        GameSession.Start();
        Assert.True(Tap("Root/UIMainMenu/Top/HidePartail/Gold"));
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIChargeGiftList/Upper_Bg") != null && Opened(EUIPage.UI_Charge_Gift_List), 20));
            Assert.True(Tap("Root/UIChargeGiftList/Upper_Bg"));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIPrivilegeDetails/DragPanel/Grid/2") != null, 10), HostScene.Show(null));
            Assert.Equal("5,000", Label("Root/UIPrivilegeDetails/DragPanel/Grid/2/lbl_Gold"));
            int level = DataMgr.Instance.UserData.Privilege;
            Assert.Equal(level == 1, HostScene.Find("Root/UIPrivilegeDetails/DragPanel/Grid/1/Select") != null);
            Assert.Equal(Label("Root/UIChargeGiftList/Upper_Bg/Label_Strength"), Label("Root/UIPrivilegeDetails/Upper_Bg/Label_Strength"));
            Assert.True(Tap("Root/UIPrivilegeDetails/Top_title/Btn_Return"));
            Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_Privilege_Details), 5));
        }
        finally
        {
            Close(EUIPage.UI_Privilege_Details);
            Close(EUIPage.UI_Charge_Gift_List);
        }
    }

    // The first-purchase button shows the bonus (first_charge) for a player who has bought nothing (state 0), and
    // its button leads to the gift shop instead of claiming.
    [Fact]
    public void FirstPurchaseBonusLeadsToTheShopBeforeAnyPurchase()
    {
        GameSession.Start();
        Assert.True(Tap("Root/UIMainMenu/Top/HidePartail/btn_PayActiv"));
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIFirstRechargePOP/POP_bg/Mid/Icon_1") != null, 10), HostScene.Show(null));
            Assert.Equal("item_10001", HostScene.Find("Root/UIFirstRechargePOP/POP_bg/Mid/Icon_0").GetComponent<UISprite>().spriteName);
            Assert.Equal("first_charge_4", Label("Root/UIFirstRechargePOP/POP_bg/Btn_Charge/Lbl_name"));
            Assert.True(Tap("Root/UIFirstRechargePOP/POP_bg/Btn_Charge"));
            Assert.True(GameSession.Until(() => Opened(EUIPage.UI_Charge_Gift_List) && !Opened(EUIPage.UI_FirstRechargePOP), 10));
        }
        finally
        {
            Close(EUIPage.UI_FirstRechargePOP);
            Close(EUIPage.UI_Charge_Gift_List);
        }
    }

    // The VIP button opens the player's level with its perks (vip, attribute_id) and the points of the next day
    // in a row (the role's vip_point after the days logged in, 22).
    [Fact]
    public void VipPageShowsTheLevelPerksAndTomorrowsPoints()
    {
        GameSession.Start();
        Assert.True(Tap("Root/UIMainMenu/Top/HidePartail/VIP"));
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIVipInterface/vipTop/integral/rewardInfo") != null && Opened(EUIPage.UI_Vip_Interface), 10),
                HostScene.Show(null));
            Assert.Equal("VIP " + DataMgr.Instance.UserData.VIPLv, Label("Root/UIVipInterface/vipTop/vipLv"));
            Assert.Equal("vip_next_day:" + DataMgr.Instance.VipJsonData[(int)DataMgr.Instance.UserData.ContinueLoginTime - 1]["value"],
                Label("Root/UIVipInterface/vipTop/integral/rewardInfo"));
            Assert.Contains("value  label \"+5%\"", HostScene.Show("Root/UIVipInterface/vipView/bg/view"));
            Assert.True(Tap("Root/UIVipInterface/Title/btn_Back"));
            Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_Vip_Interface), 5));
        }
        finally
        {
            Close(EUIPage.UI_Vip_Interface);
        }
    }

    // The More button opens its menu and closes it again; with no panel open, the press lowers no other bottom button.
    [Fact]
    public void MoreMenuOpenedAndClosedLeavesTheBottomButtonsInPlace()
    {
        GameSession.Start();
        Transform btns = HostScene.Find("Root/UIMainMenu/Bottom/Btns").transform;
        System.Func<string> row = () => string.Join(" ", new[] { "btn_Map", "btn_Alliance", "btn_More", "btn_Email", "btn_Task" }.Select(b => btns.Find(b).localPosition));
        string before = row();
        for (int i = 0; i < 2; i++)
        {
            Assert.True(Tap(More));
            Assert.True(GameSession.Until(() => Opened(EUIPage.UI_MoreMenu), 10));
            Assert.True(Tap(More));
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_MoreMenu) == null, 10));
        }
        Assert.Equal(before, row());
    }

    // The More menu's settings entry; a switch is saved as role_cfg when the page is left, and what the login asks
    // for (get_config role_cfg) answers it.
    [Fact]
    public void SettingsSwitchIsSavedOnReturnAndComesBackFromTheServer()
    {
        GameSession.Start();
        MoreEntry("21");
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UISysteamSet/Item4/Item3/SwitchBtn") != null && Opened(EUIPage.UI_SysteamSet), 10));
            string before = DataMgr.Instance.RoleConfigStr;
            string expected = before.Substring(0, 4) + (before[4] == '1' ? "0" : "1");
            Assert.True(Tap("Root/UISysteamSet/Item4/Item3/SwitchBtn"));
            Assert.True(Tap("Root/UISysteamSet/Top/Btn_Return"));
            Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_SysteamSet) && DataMgr.Instance.RoleConfigStr == expected, 10));
            DataMgr.Instance.RoleConfigStr = string.Empty;
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_config_request,
                Serialize.GetProtocolBuffer(new c2s_get_config_request { type = "role_cfg" }));
            Assert.True(GameSession.Until(() => DataMgr.Instance.RoleConfigStr == expected, 10), DataMgr.Instance.RoleConfigStr);
        }
        finally
        {
            Close(EUIPage.UI_SysteamSet);
        }
    }

    // A role_cfg that is not one digit a switch (here too short) is not read: the page shows player_set's initial
    // values and keeps them as the switches.
    [Fact]
    public void SettingsOfTheWrongLengthFallBackToTheTableDefaults()
    {
        GameSession.Start();
        string kept = DataMgr.Instance.RoleConfigStr;
        DataMgr.Instance.RoleConfigStr = "0";
        try
        {
            MoreEntry("21");
            Assert.True(GameSession.Until(() => Opened(EUIPage.UI_SysteamSet) && HostScene.Find("Root/UISysteamSet/Item4/Item3/SwitchBtn") != null, 10));
            Assert.Equal("11111", DataMgr.Instance.RoleConfigStr);   // player_set: every initial is 1 (on)
            Assert.NotNull(HostScene.Find("Root/UISysteamSet/Item1/Item1/SwitchBtn/On"));
        }
        finally
        {
            Close(EUIPage.UI_SysteamSet);
            DataMgr.Instance.RoleConfigStr = kept;
        }
    }

    // The More menu's push entry lists a switch a push_messages row, on unless push_cfg says "1"; a switch turned
    // off is saved as push_cfg on return, and the server answers it to the next get_config.
    [Fact]
    public void PushSwitchIsSavedAsPushCfg()
    {
        GameSession.Start();
        const string Switch = "Root/UIPushMessage/ScrollView/Item/Grid/101/SwitchBtn";
        MoreEntry("22");
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find(Switch) != null && Opened(EUIPage.UI_Push_Message), 10), HostScene.Show(null));
            Assert.Equal("Your building {0} is complete.", Label("Root/UIPushMessage/ScrollView/Item/Grid/101/lbl_Exp"));
            Assert.NotNull(HostScene.Find("Root/UIPushMessage/ScrollView/Item/Grid/702/SwitchBtn/On"));
            // A switch for each notice of the list, in its row (the row template stands hidden).
            Assert.Equal(HostScene.Find("Root/UIPushMessage/ScrollView/Item/Grid").transform.childCount, Regex.Matches(HostScene.Show("Root/UIPushMessage"), "SwitchBtn").Count);
            Assert.True(Tap(Switch));
            Assert.True(Tap("Root/UIPushMessage/Top/Btn_Return"));
            Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_Push_Message), 5));
            Assert.False(DataMgr.Instance.GetPushConfig(PushMessageType.BuildComplete));
            DataMgr.Instance.PushConfigStr = null;
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_config_request,
                Serialize.GetProtocolBuffer(new c2s_get_config_request { type = "push_cfg" }));
            Assert.True(GameSession.Until(() => DataMgr.Instance.PushConfigStr != null, 10));
            Assert.False(DataMgr.Instance.GetPushConfig(PushMessageType.BuildComplete));
            Assert.True(DataMgr.Instance.GetPushConfig(PushMessageType.AllianceMail));

            // and back on, as it was
            // (the device now set to Simplified Chinese: the list in Chinese)
            EngineHost.systemLanguage = SystemLanguage.ChineseSimplified;
            MoreEntry("22");
            Assert.True(GameSession.Until(() => HostScene.Find(Switch + "/Off") != null && Opened(EUIPage.UI_Push_Message), 10));
            Assert.Equal("{0}建造完成了。", Label("Root/UIPushMessage/ScrollView/Item/Grid/101/lbl_Exp"));
            Assert.True(Tap(Switch));
            Assert.True(Tap("Root/UIPushMessage/Top/Btn_Return"));
            Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_Push_Message) && DataMgr.Instance.GetPushConfig(PushMessageType.BuildComplete), 5));
        }
        finally
        {
            EngineHost.systemLanguage = SystemLanguage.English;
            Close(EUIPage.UI_Push_Message);
        }
    }

    // The account page (More menu): switching accounts on Android shows the code's own notice; resetting the
    // account while nothing is bound only says so (the dialog has no way on), and nothing is sent.
    [Fact]
    public void AccountPageSwitchShowsItsNoticeAndAnUnboundResetIsRefused()
    {
        GameSession.Start();
        const string Popup = "FrontRoot/UIPopUp/Confirm/Warning/";
        MoreEntry("23");
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIAccountBind/Bottom_Btn/Btn_switch") != null && Opened(EUIPage.UI_Account_Bind), 10));
            Assert.True(Tap("Root/UIAccountBind/Bottom_Btn/Btn_switch"));
            Assert.True(GameSession.Until(() => Label(Popup + "lbl_Content") == "prompt_info_82", 5), HostScene.Show("FrontRoot"));
            Assert.True(Tap(Popup + "Btn_Confirm"));
            Assert.True(GameSession.Until(() => HostScene.Find("FrontRoot/UIPopUp") == null, 5));

            ulong role = DataMgr.Instance.UserData.UserID;
            Assert.True(Tap("Root/UIAccountBind/Bottom_Btn/Btn_new"));
            Assert.True(GameSession.Until(() => Label(Popup + "lbl_Content") == "pleyer_accounts_16", 5), HostScene.Show("FrontRoot"));
            Assert.True(Tap(Popup + "Btn_Confirm"));
            GameSession.Frames(1);
            Assert.Equal(role, DataMgr.Instance.UserData.UserID);
            Assert.True(GameMgr.Instance.m_isEnterGame);
            Assert.True(HostScene.Find("Root/UIAccountBind/Bottom_Btn/Btn_new").GetComponent<UIButton>().isEnabled);
            Assert.True(Tap("Root/UIAccountBind/Top_title/Btn_Return"));
            Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_Account_Bind), 5));
        }
        finally
        {
            UIMgr.Instance.Close(EUIPage.UI_Popup);
            Close(EUIPage.UI_Account_Bind);
        }
    }

    /// <summary>The lesson as the login's camera play starts it (StartLesson raises StartGuide) for a player whose
    /// course step the server gave as 0; the player of the shared game is past it, so its step comes back after.</summary>
    static void WithTheLesson(System.Action lesson)
    {
        int step = DataMgr.Instance.UserData.LessonStep;
        try
        {
            DataMgr.Instance.UserData.LessonStep = 0;
            EventSysteam.Raise_StartGuide();
            Assert.True(GameSession.Until(() => HostScene.Find(Talk) != null, 5), HostScene.Show("GuideRoot"));
            lesson();
        }
        finally
        {
            DataMgr.Instance.UserData.LessonStep = step;
            GuideMgr.Instance.StopGuilde(true);   // a lesson cut short ends as a skip does (past the forced guide)
            UIMgr.Instance.Close(EUIPage.UI_skip_POP);
            UIMgr.Instance.Close(EUIPage.UI_Show_Guide_Reward);
            GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
            UIMgr.Instance.BtnMostCameraSkip.gameObject.SetActive(false);
            GameSession.Frames(0.2);
        }
    }

    // The login's camera play started the lesson (StartLesson), which leaves a player past the forced guide
    // alone; a new player's lesson talks (player_guide 101, 102), gives the guide's reward (4007, plot_send_item: its items
    // go into the bag), and its last step (410, lastStep) waits for the reward window before it talks and ends the guide.
    [Fact]
    public void LessonTalksGivesTheRewardAndEnds()
    {
        GameSession.Start();
        Assert.False(GuideMgr.Instance.InForceGuild());   // the course step (410) the login's StartLesson read
        Assert.False(GuideMgr.Instance.IsGuideing);
        Assert.Null(HostScene.Find(Talk));
        uint have = ItemMgr.Instance.GetHaveCountByItemID_Bag(10001);
        WithTheLesson(() =>
        {
            Assert.Equal("Welcome, my lord! This city is yours to build.", Label("GuideRoot/GuideTalk/Label"));
            Assert.True(Tap(Talk));
            Assert.True(GameSession.Until(() => Label("GuideRoot/GuideTalk/Label") == "Take these supplies for the road ahead.", 5));
            Assert.True(Tap(Talk));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIShowGuideReward/RewardPanel/GridItem(Clone)/RewardItem(Clone)") != null, 5),
                HostScene.Show(null));
            Assert.Equal("+2", Label("Root/UIShowGuideReward/RewardPanel/GridItem(Clone)/RewardItem(Clone)/lbl_Des"));
            Assert.Equal("item_10001", HostScene.Find("Root/UIShowGuideReward/RewardPanel/GridItem(Clone)/RewardItem(Clone)/Icon").GetComponent<UISprite>().spriteName);
            Assert.True(GameSession.Until(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(10001) == have + 2, 5));
            Assert.True(GameSession.Until(() => Label("GuideRoot/GuideTalk/Label") == "Now the kingdom awaits you.", 5));
            Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Show_Guide_Reward));
            Assert.True(Tap(Talk));
            Assert.True(GameSession.Until(() => !GuideMgr.Instance.IsGuideing && HostScene.Find(Talk) == null, 5));
            Assert.False(GuideMgr.Instance.InForceGuild());
        });
    }

    // A step's skip button (after 8 s) asks first: cancel keeps the lesson on its step, skip ends it there and
    // saves the last step (lastStep), which takes the skip button away.
    [Fact]
    public void SkipAsksFirstThenEndsTheLesson()
    {
        GameSession.Start();
        const string Skip = "MainUICamera/MostFrontUICamera/SkipPanel/BtnMostCameraSkip";
        WithTheLesson(() =>
        {
            Assert.True(GameSession.Until(() => HostScene.Find(Skip) != null, 12));
            Assert.True(Tap(Skip));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIskip_POP/sure/Btn_right") != null, 5), HostScene.Show(null));
            Assert.True(Tap("Root/UIskip_POP/sure/Btn_right"));
            Assert.True(GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_skip_POP) == null, 5));
            Assert.True(GuideMgr.Instance.IsGuideing);
            Assert.True(GuideMgr.Instance.InForceGuild());
            Assert.NotNull(HostScene.Find(Talk));

            Assert.True(Tap(Skip));
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIskip_POP/sure/Btn_left") != null, 5));
            Assert.True(Tap("Root/UIskip_POP/sure/Btn_left"));
            Assert.True(GameSession.Until(() => !GuideMgr.Instance.IsGuideing && UIMgr.Instance.GetPage(EUIPage.UI_skip_POP) == null
                && HostScene.Find(Skip) == null, 5));
            Assert.False(GuideMgr.Instance.InForceGuild());
            Assert.Null(HostScene.Find(Talk));
        });
    }

    // Leaving the game (with the platform from the role's reserve as the push prefix) sets the local notices of
    // what will be done (push_messages, here the stores that fill) and the push tags; coming back clears them.
    [Fact]
    public void LeavingSetsLocalNoticesAndComingBackClearsThem()
    {
        GameSession.Start();
        Assert.Equal("junmen_", JPushBinding.Prefix);
        List<string> calls = new List<string>();
        System.Func<string, string, object[], System.Type, object> next = AndroidJavaObject.Handler;
        AndroidJavaObject.Handler = (cls, method, args, type) =>
        {
            calls.Add(method + (method == "addLocalNotification" ? " " + args[3] : ""));
            return next != null ? next(cls, method, args, type) : null;
        };
        try
        {
            HostScene.Pause(true);
            Assert.Contains(calls, c => c.StartsWith("addLocalNotification ") && c.Contains("storage is full"));
            Assert.Contains("setTags", calls);
            Assert.DoesNotContain("clearLocalNotifications", calls);
            calls.Clear();
            HostScene.Pause(false);
            Assert.Contains("clearLocalNotifications", calls);
            Assert.DoesNotContain(calls, c => c.StartsWith("addLocalNotification"));
        }
        finally
        {
            AndroidJavaObject.Handler = next;
            GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Popup) == null, 5);   // the heartbeat's check on coming back
        }
    }

    // A notice kind the player switched off (push_cfg "1", here the full stores) is not set on leaving.
    [Fact]
    public void ANoticeSwitchedOffIsNotSet()
    {
        GameSession.Start();
        List<string> notices = new List<string>();
        System.Func<string, string, object[], System.Type, object> next = AndroidJavaObject.Handler;
        AndroidJavaObject.Handler = (cls, method, args, type) =>
        {
            notices.Add(method == "addLocalNotification" ? (string)args[3] : method);
            return next != null ? next(cls, method, args, type) : null;
        };
        DataMgr.Instance.PushConfigStr["106"] = "1";
        try
        {
            HostScene.Pause(true);
            HostScene.Pause(false);
            Assert.Contains("setTags", notices);   // the notices were set (OnStop ran)
            Assert.DoesNotContain(notices, n => n.Contains("storage is full"));
        }
        finally
        {
            DataMgr.Instance.PushConfigStr["106"] = "0";
            AndroidJavaObject.Handler = next;
            GameSession.Until(() => UIMgr.Instance.GetPage(EUIPage.UI_Popup) == null, 5);
        }
    }

    // The system announcement the server pushes after the login scrolls in the banner.
    [Fact]
    public void SystemAnnouncementPushedAfterLoginScrollsInTheBanner()
    {
        GameSession session = GameSession.Start();
        string content = Regex.Match(File.ReadAllText(session.PlayerFile), "\"announcements\"\\s*:\\s*\\[\\{\"content\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
        Assert.NotEmpty(content);
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UISystemMargin/TopBg/lbl_Title") != null, 20), HostScene.Show(null));
        Assert.Equal(content, Label("Root/UISystemMargin/TopBg/lbl_Title"));
    }
}
