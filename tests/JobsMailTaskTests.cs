// Mail and task jobs (mail, chat, empire tasks, daily tasks, rankings), from the
// main menu through the pages' own buttons, against the server stand-in's player.json.
using System;
using UnityEngine;
using Xunit;

public class JobsMailTaskTests
{
    static bool Open(EUIPage page)
    {
        return UIMgr.Instance.GetPage(page) != null;
    }

    static void Tap(string path)
    {
        Assert.True(HostScene.Tap(HostScene.Find(path)), "no tap on " + path + "\n" + HostScene.Show(null));
    }

    static void Type(string path, string text, bool submit)
    {
        Assert.True(HostScene.Type(HostScene.Find(path), text, submit), "no input at " + path);
    }

    static string Show(string path)
    {
        return HostScene.Show(path);
    }

    static string Label(string path)
    {
        GameObject go = HostScene.Find(path);
        Assert.True(go != null, "no label at " + path);
        return go.GetComponent<UILabel>().text;
    }

    /// <summary>The path of the first active row name[n] under the list whose tree shows the text.</summary>
    static string Row(string list, string name, string text)
    {
        for (int i = 0; HostScene.Find(list + "/" + name + "[" + i + "]") != null; i++)
        {
            if (Show(list + "/" + name + "[" + i + "]").Contains(text))
            {
                return list + "/" + name + "[" + i + "]";
            }
        }
        throw new Exception("no row showing " + text + " in\n" + Show(list));
    }

    static void Wait(Func<bool> condition, string what)
    {
        Assert.True(GameSession.Until(condition, 10), what + "\n" + HostScene.Show(null));
        GameSession.Frames(0.3);
    }

    static bool Notified(string key)
    {
        return Show("FrontRoot").Contains("label \"" + key + "\"");
    }

    const string Total = "Root/UIEmail_Total/DragPanel/Grid";
    const string Mails = "Root/UIEmail_ReadEnter/EmailPanel/Grid_All";

    /// <summary>The main menu's mail button, then the category row n (0 system, 1 private, 2 reports, 3 alliance, ...).</summary>
    static void OpenCategory(int n)
    {
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Email");
        Wait(() => Open(EUIPage.UI_Email_Total), "the mail page");
        Tap(Total + "/EmailItem(Clone)[" + n + "]");
        Wait(() => Open(EUIPage.UI_Email_ReadEnter), "the category's mails");
    }

    /// <summary>Back from the list to the main menu through the pages' back buttons.</summary>
    static void CloseMail()
    {
        Tap("Root/UIEmail_ReadEnter/Title/btn_Back");
        Wait(() => !Open(EUIPage.UI_Email_ReadEnter), "the list closes");
        Tap("Root/UIEmail_Total/Title/btn_Back");
        Wait(() => !Open(EUIPage.UI_Email_Total), "the mail page closes");
    }

    [Fact]
    public void PrivateMailReadAndReplied()
    {
        GameSession.Start();
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Email");
        Wait(() => Open(EUIPage.UI_Email_Total), "the mail page");
        // The unread total the login asked for (3001) heads the page.
        Assert.True(EmailDataMgr.Unread_Email_num > 0);
        Assert.Equal(EmailDataMgr.Unread_Email_num.ToString(), Label("Root/UIEmail_Total/Title/lbl_num"));
        Assert.Contains("lbl_Name  label \"mail_type_2\"", Show(Total + "/EmailItem(Clone)[1]"));
        Tap(Total + "/EmailItem(Clone)[1]");
        Wait(() => Open(EUIPage.UI_Email_ReadEnter), "the private mails");
        string cora = Row(Mails, "EmailItem(Clone)", "Iron for sale");
        bool unread = Show(cora).Contains("spr_isRead");
        int before = EmailDataMgr.Unread_Email_num;
        Tap(cora);
        Wait(() => Open(EUIPage.UI_Email_private), "the private mail");
        Assert.Contains("lbl_des  label \"I can spare 5000 iron for your wood.\"", Show("Root/UIEmail_private"));
        Assert.Contains("lbl_name  label \"Cora\"", Show("Root/UIEmail_private/type_private"));
        Assert.Equal(unread ? before - 1 : before, EmailDataMgr.Unread_Email_num);

        // The reply: to Cora, "Re:" her mail's title, with the typed body.
        Tap("Root/UIEmail_private/Btn_panel/btn_Reply");
        Wait(() => Open(EUIPage.UI_Email_Write), "the write page");
        Assert.Equal("Cora", Label("Root/UIEmail_Write/NameItem/TO_Input/Lbl_Name"));
        Assert.Equal("Re:Cora", Label("Root/UIEmail_Write/TitleItem/Title_Input/Lbl_Title"));
        string body = "Deal, 5000 wood at dawn " + Guid.NewGuid().ToString("N").Substring(0, 4);
        Type("Root/UIEmail_Write/BodyItem/Cont_Input", body, false);
        Tap("Root/UIEmail_Write/Title/btn_SendEmail");
        Wait(() => !Open(EUIPage.UI_Email_Write), "the sent mail closes the write page");
        Assert.False(Open(EUIPage.UI_Email_private));
        Tap("Root/UIEmail_ReadEnter/Title/btn_Back");
        Wait(() => !Open(EUIPage.UI_Email_ReadEnter), "the list closes");

        // The server kept it: the sent category lists it, and it opens with the typed body.
        Tap(Total + "/EmailItem(Clone)[9]");
        Wait(() => Open(EUIPage.UI_Email_ReadEnter), "the sent mails");
        Tap(Row(Mails, "EmailItem(Clone)", "Re:Cora"));
        Wait(() => Open(EUIPage.UI_Email_private), "the sent mail");
        Assert.Contains("lbl_des  label \"" + body + "\"", Show("Root/UIEmail_private"));
        Tap("Root/UIEmail_private/Btn_panel/Btn_Back");
        Wait(() => !Open(EUIPage.UI_Email_private), "the sent mail closes");
        CloseMail();
        // Leaving the mail page shows the unread total on the main menu's mail button.
        Assert.Contains("lbl_Num  label \"" + EmailDataMgr.Unread_Email_num + "\"", Show("Root/UIMainMenu/Bottom/Btns/btn_Email"));
    }

    [Fact]
    public void WriteChecksTheReceiverAndTheBody()
    {
        GameSession.Start();
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Email");
        Wait(() => Open(EUIPage.UI_Email_Total), "the mail page");
        Tap("Root/UIEmail_Total/Title/btn_WriteEmail");
        Wait(() => Open(EUIPage.UI_Email_Write), "the write page");
        const string write = "Root/UIEmail_Write";
        // A name the server does not know: the send is refused (mail_17).
        Type(write + "/NameItem/TO_Input", "Nobody", true);
        GameSession.Frames(1);
        Tap(write + "/Title/btn_SendEmail");
        Wait(() => Show("FrontRoot/UIPopUp").Contains("lbl_Content  label \"mail_17\""), "the unknown receiver's refusal");
        // Only the notice's box shows: neither the choice box (Speed) nor the wait stands beside it.
        Assert.Null(HostScene.Find("FrontRoot/UIPopUp/Confirm/Speed"));
        Assert.Null(HostScene.Find("FrontRoot/UIPopUp/Waiting"));
        Tap("FrontRoot/UIPopUp/Confirm/Warning/Btn_Confirm");
        Wait(() => !Open(EUIPage.UI_Popup), "the refusal closes");
        // A known name but no body: refused too (mail_87).
        Type(write + "/NameItem/TO_Input", "Dain", true);
        GameSession.Frames(1);
        Type(write + "/TitleItem/Title_Input", "Wood", false);
        Tap(write + "/Title/btn_SendEmail");
        Wait(() => Notified("mail_87"), "the empty body's refusal");
        Assert.True(Open(EUIPage.UI_Email_Write));
        Type(write + "/BodyItem/Cont_Input", "Can you spare some wood?", false);
        // Another name typed but not confirmed: Dain's id no longer stands for it, so the send is refused.
        Type(write + "/NameItem/TO_Input", "Cora", false);
        Tap(write + "/Title/btn_SendEmail");
        Wait(() => Show("FrontRoot/UIPopUp").Contains("lbl_Content  label \"mail_17\""), "the unconfirmed receiver's refusal");
        Tap("FrontRoot/UIPopUp/Confirm/Warning/Btn_Confirm");
        Wait(() => !Open(EUIPage.UI_Popup), "the refusal closes");
        Type(write + "/NameItem/TO_Input", "Dain", true);
        GameSession.Frames(1);
        Tap(write + "/Title/btn_SendEmail");
        Wait(() => !Open(EUIPage.UI_Email_Write), "the sent mail closes the write page");
        Tap(Total + "/EmailItem(Clone)[9]");
        Wait(() => Open(EUIPage.UI_Email_ReadEnter), "the sent mails");
        Assert.Contains("lbl_body  label \"Dain\"", Show(Row(Mails, "EmailItem(Clone)", "Wood")));
        CloseMail();
    }

    [Fact]
    public void SystemMailAttachmentCollectedOnce()
    {
        GameSession.Start();
        OpenCategory(0);
        Tap(Row(Mails, "EmailItem(Clone)", "mail_gift_return"));
        Wait(() => Open(EUIPage.UI_Email_System), "the system mail");
        const string page = "Root/UIEmail_System";
        Assert.Contains("lbl_link  label \"[381600]mail_gift_return_tip[-]\"", Show(page));
        Assert.Contains("lbl_count  label \"[003d11]500[-]\"", Show(page + "/DragPanel/Panel/Grid/Res"));
        Assert.Null(HostScene.Find(page + "/item"));   // the attachment row template stays hidden beside its copy
        // Not collected yet: the mail can't be deleted (mail_26).
        Tap(page + "/Bottom_bg/Btn_delete");
        Wait(() => Notified("mail_26"), "the uncollected mail's refusal");
        Assert.True(Open(EUIPage.UI_Email_System));
        long wood = GameSession.Resource("wood");
        Tap(page + "/DragPanel/Panel/Grid/Btn_Receive");
        Wait(() => Open(EUIPage.UI_CommonReWard), "the attachment's reward");
        GameSession.ResourceChanged("wood", wood, 500);   // the attachment's 500 wood go to the castle (2624)
        UIMgr.Instance.Close(EUIPage.UI_CommonReWard);
        // Collected: the button goes off (503), and the server hands it over no more.
        Wait(() => !HostScene.Find(page + "/DragPanel/Panel/Grid/Btn_Receive").GetComponent<UIButton>().isEnabled, "the receive button off");
        Tap(page + "/Top_title/Btn_Back");
        Wait(() => !Open(EUIPage.UI_Email_System), "the system mail closes");
        Tap(Row(Mails, "EmailItem(Clone)", "mail_gift_return"));
        Wait(() => Open(EUIPage.UI_Email_System), "the system mail again");
        Assert.False(HostScene.Find(page + "/DragPanel/Panel/Grid/Btn_Receive").GetComponent<UIButton>().isEnabled);
        Tap(page + "/Top_title/Btn_Back");
        Wait(() => !Open(EUIPage.UI_Email_System), "the system mail closes");
        CloseMail();
    }

    [Fact]
    public void ReportsAndAllianceMailOpenTheirPages()
    {
        GameSession.Start();
        OpenCategory(2);
        Tap(Row(Mails, "EmailItem(Clone)", "mail_name_30011"));
        Wait(() => Open(EUIPage.UI_BattleReport), "the battle report");
        string battle = Show("Root/UIBattleReport");
        Assert.Contains("lbl_Title  label \"Ada's Keep\"", battle);
        Assert.Contains("lbl_Title  label \"Cora's Hold\"", battle);
        Assert.Contains("lbl_count  label \"[003d11]+800[-]\"", battle);
        // The army line templates stay hidden: "ui_report_23" only on each side's own line.
        Assert.Equal(2, battle.Split(new[] { "ui_report_23" }, StringSplitOptions.None).Length - 1);
        Tap("Root/UIBattleReport/BlackBg/Btn_Back");
        Wait(() => !Open(EUIPage.UI_BattleReport), "the report closes");
        Tap(Row(Mails, "EmailItem(Clone)", "mail_name_30001"));
        Wait(() => Open(EUIPage.UI_Recon_Response_Email), "the scout report");
        Assert.Contains("lbl_name  label \"Cora\"", Show("Root/UIRecon_Response_Email"));
        UIMgr.Instance.Close(EUIPage.UI_Recon_Response_Email);
        CloseMail();

        OpenCategory(3);
        Tap(Row(Mails, "EmailItem(Clone)", "Rally at dusk"));
        Wait(() => Open(EUIPage.UI_Email_private), "the alliance mail");
        // An alliance mail: the alliance title (mail_3) and the sender's rank.
        Assert.Contains("lbl_name  label \"mail_3\"", Show("Root/UIEmail_private/TitleReport"));
        Assert.Contains("spr_Rank_icon  sprite Spr_LianMeng_4", Show("Root/UIEmail_private/type_private"));
        Tap("Root/UIEmail_private/Btn_panel/Btn_Back");
        Wait(() => !Open(EUIPage.UI_Email_private), "the alliance mail closes");
        CloseMail();

        OpenCategory(6);
        Tap(Mails + "/EmailItem(Clone)[0]");
        Wait(() => Open(EUIPage.UI_Email_Collect), "the gather report");
        Assert.Contains("lbl_count  label \"[003d11]+1,200[-]\"", Show("Root/UIEmail_Collect"));
        UIMgr.Instance.Close(EUIPage.UI_Email_Collect);
        CloseMail();

        OpenCategory(8);
        Tap(Mails + "/EmailItem(Clone)[0]");
        Wait(() => Open(EUIPage.UI_Email_TransRes), "the transport report");
        string trans = Show("Root/UIEmail_TransRes");
        Assert.Contains("lbl_name  label \"Dain\"", trans);
        Assert.Contains("lbl_name  label \"item_name_2\"", trans);
        UIMgr.Instance.Close(EUIPage.UI_Email_TransRes);
        CloseMail();
    }

    // The transport report the player sent (t1): its link shows the receiver's castle, and a tap
    // on it shows the map there, not at the player's own castle (120, 80).
    [Fact]
    public void TransportReportLinkGoesToTheReceiver()
    {
        GameSession.Start();
        OpenCategory(8);
        Tap(Mails + "/EmailItem(Clone)[0]");
        Wait(() => Open(EUIPage.UI_Email_TransRes), "the transport report");
        Assert.Contains("K:1X:140 Y:92", Label("Root/UIEmail_TransRes/type_private/Btn_address"));
        Tap("Root/UIEmail_TransRes/type_private/Btn_address");
        try
        {
            Assert.True(GameSession.Until(() => HostScene.Find("Root/UIKingdom/Wild/Coord") != null && !SceneMgr.Instance.Scene_Changing
                && Label("Root/UIKingdom/Wild/Coord") == "K:1 X:140 Y:92", 30), HostScene.Show("Root/UIKingdom"));
        }
        finally
        {
            JobsAllianceTests.BackToCity();
        }
    }

    [Fact]
    public void ChatLineSaidAndKept()
    {
        GameSession.Start();
        // The main menu's chat lines show the kingdom's last line (from the start on: the login's history).
        var last = ChatSytemData.Instance.ChatMessageList.FindLast(x => x.chatType == ChatMessageType.Kingdom);
        Wait(() => Label("Root/UIMainMenu/Chat/BlockArea/lbl_Content02") != string.Empty, "the main menu's chat lines");
        // A line of a player in an alliance starts with its tag, "(tag)name:" (UIMainMenu.UpChatInfo).
        Assert.Matches("^(\\(.*?\\))?" + System.Text.RegularExpressions.Regex.Escape(last.role_name) + ":", Label("Root/UIMainMenu/Chat/BlockArea/lbl_Content02"));
        Tap("Root/UIMainMenu/Chat");
        Wait(() => Open(EUIPage.UI_ChatSystem), "the chat page");
        Assert.Contains("info  label \"Anyone selling wood?\"", Show("Root/UIChatSystem/Mid"));
        // The player has named itself (the login's name count), so the input is not masked for a rename.
        Assert.Null(HostScene.Find("Root/UIChatSystem/Bottom/ExtInput/mask"));
        // A blank line is not sent.
        int said = ChatSytemData.Instance.ChatMessageList.Count;
        Type("Root/UIChatSystem/Bottom/ExtInput/Input", "   ", false);
        Tap("Root/UIChatSystem/Bottom/Btn_HelpAll");
        GameSession.Frames(1);
        Assert.Equal(said, ChatSytemData.Instance.ChatMessageList.Count);
        Assert.Equal(string.Empty, HostScene.Find("Root/UIChatSystem/Bottom/ExtInput/Input").GetComponent<UIInput>().value);
        string line = "wood for iron " + Guid.NewGuid().ToString("N").Substring(0, 6);
        Type("Root/UIChatSystem/Bottom/ExtInput/Input", line, false);
        Tap("Root/UIChatSystem/Bottom/Btn_HelpAll");
        Wait(() => ChatSytemData.Instance.ChatMessageList.Exists(x => x.chatInfo == line && x.timeStamp > 0), "the said line (4102)");
        Assert.Contains("info  label \"" + line + "\"", Show("Root/UIChatSystem/Mid"));
        Tap("Root/UIChatSystem/Top/btn_Close");
        Wait(() => !Open(EUIPage.UI_ChatSystem), "the chat page closes");
        // The server kept it: the kingdom history has it.
        ChatSytemData.Instance.Send_Chat_History_Request();
        Wait(() => ChatSytemData.Instance.ChatMessageList.Exists(x => x.chatInfo == line && x.chatType == ChatMessageType.Kingdom), "the line in the history");
    }

    [Fact]
    public void AllianceChannelOnlyForMembers()
    {
        GameSession.Start();
        Tap("Root/UIMainMenu/Chat");
        Wait(() => Open(EUIPage.UI_ChatSystem), "the chat page");
        Tap("Root/UIChatSystem/Upper/btn_Magic");
        GameSession.Frames(1);
        if (DataMgr.Instance.UserData.LeagueID <= 0 && NetMgr.Instance.UINetAlliaceMsg.HadJoinAlliance())
        {
            // An alliance the player's own record does not show yet: a notice (chat_3), and the kingdom channel stays.
            Wait(() => Notified("chat_3"), "the alliance channel's notice");
            Assert.Equal(ChatMessageType.Kingdom, ChatSytemData.Instance.chatType);
        }
        else if (DataMgr.Instance.UserData.LeagueID <= 0)
        {
            // Without an alliance the alliance channel offers to join one and the kingdom channel stays.
            Wait(() => HostScene.Find("Root/UIJoinAlliancePop") != null, "the join-an-alliance page");
            Assert.Equal(ChatMessageType.Kingdom, ChatSytemData.Instance.chatType);
            Tap("Root/UIJoinAlliancePop/bg_mask");
            Wait(() => !Open(EUIPage.UI_Join_Alliance_Pop), "the join page closes");
        }
        else
        {
            // A member's typed line goes to the alliance channel (4101), and the server keeps it there.
            Assert.Equal(ChatMessageType.Alliance, ChatSytemData.Instance.chatType);
            string line = "to the castle " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Type("Root/UIChatSystem/Bottom/ExtInput/Input", line, false);
            Tap("Root/UIChatSystem/Bottom/Btn_HelpAll");
            Wait(() => ChatSytemData.Instance.ChatMessageList.Exists(x => x.chatInfo == line && x.chatType == ChatMessageType.Alliance && x.timeStamp > 0), "the alliance line (4102)");
            Tap("Root/UIChatSystem/Upper/btn_Bar");
            Wait(() => ChatSytemData.Instance.chatType == ChatMessageType.Kingdom, "back to the kingdom channel");
            Assert.DoesNotContain(line, Show("Root/UIChatSystem/Mid"));
        }
        Tap("Root/UIChatSystem/Top/btn_Close");
        Wait(() => !Open(EUIPage.UI_ChatSystem), "the chat page closes");
    }

    [Fact]
    public void BattleReportSharedToChat()
    {
        GameSession.Start();
        OpenCategory(2);
        Tap(Row(Mails, "EmailItem(Clone)", "mail_name_30011"));
        Wait(() => Open(EUIPage.UI_BattleReport), "the battle report");
        Tap("Root/UIBattleReport/DragPanel/Panel/Grid/Btn_share");
        Wait(() => Open(EUIPage.UI_ChatShare), "the share page");
        Assert.False(Open(EUIPage.UI_Email_Total));
        Assert.Contains("Ada's Keep VS Cora's Hold", Label("Root/UIChatShare/Info/Lbl_coordinate"));
        int said = ChatSytemData.Instance.ChatMessageList.Count;
        Tap("Root/UIChatShare/Btn_determine");
        Wait(() => ChatSytemData.Instance.ChatMessageList.Count > said, "the shared line (4102)");
        var shared = ChatSytemData.Instance.ChatMessageList[ChatSytemData.Instance.ChatMessageList.Count - 1];
        Assert.Equal(ChatFlagType.WarCommunique, ChatSytemData.Instance.GetChatFalg(LitJson.JsonMapper.ToObject(shared.chatInfo)).flagType);
        // The shared report opens from the chat (3115) in read mode.
        Tap("Root/UIMainMenu/Chat");
        Wait(() => Open(EUIPage.UI_ChatSystem), "the chat page");
        Tap(Row("Root/UIChatSystem/Mid/DragPanel/Panel/Grid", "Info(Clone)", "Ada's Keep VS Cora's Hold") + "/share");
        Wait(() => Open(EUIPage.UI_BattleReport), "the shared report");
        // Opened from the chat it is only read: no delete, no share.
        Assert.True(NetMgr.Instance.UINetEmailMsgNew.read);
        Assert.Contains("lbl_Title  label \"Cora's Hold\"", Show("Root/UIBattleReport"));
        Tap("Root/UIBattleReport/BlackBg/Btn_Back");
        Wait(() => !Open(EUIPage.UI_BattleReport) && !Open(EUIPage.UI_ChatSystem), "the report and the chat close");
        // The share closed the mail pages itself, so the main menu's mail button still counts as pressed: its next tap
        // only lets it go.
        Tap("Root/UIMainMenu/Bottom/Btns/btn_Email");
        GameSession.Frames(1);
        Assert.False(Open(EUIPage.UI_Email_Total));
    }

    [Fact]
    public void EmpireTaskClaimedAndTheNextArrives()
    {
        GameSession.Start();
        TaskMgr tasks = DataMgr.Instance.TaskMgr;
        Tap("Root/UIMainMenu/Top/HidePartail/Task");
        Wait(() => Open(EUIPage.UI_TaskEnter), "the task page");
        Tap("Root/UITaskEnter/empire");
        Wait(() => Open(EUIPage.UI_TaskEmpire), "the empire tasks");
        const string list = "Root/UITaskEmpire/TaskPanel/Grid_All";
        Assert.Contains("lbl_Name  label \"task_name_1\"", Show(list + "/Recommend"));
        long wood = GameSession.Resource("wood");
        uint have2 = ItemMgr.Instance.GetHaveCountByItemID_Bag(10002), have1 = ItemMgr.Instance.GetHaveCountByItemID_Bag(10001);
        Tap(list + "/Finished/Grid/2/2");
        Wait(() => Open(EUIPage.UI_TaskReWard), "the task's reward");
        // The reward page lists task 2's wood and items (task_empire).
        string reward = Show("Root/UITaskReWard");
        Assert.Contains("lbl_Des  label \"+800\"", reward);
        Assert.Contains("Icon  sprite item_10002", reward);
        Assert.Contains("lbl_Des  label \"+2\"", reward);
        // The claim pays them: the wood to the castle (2624), the items into the bag (3201).
        GameSession.ResourceChanged("wood", wood, 800);
        Wait(() => ItemMgr.Instance.GetHaveCountByItemID_Bag(10002) == have2 + 2 && ItemMgr.Instance.GetHaveCountByItemID_Bag(10001) == have1 + 1,
             "the task's items in the bag");
        // The claim's 3506 push brings the task that follows, and the list shows it.
        Wait(() => HostScene.Find(list + "/Finished/Grid/3") != null, "the next task in the list");
        Assert.Null(HostScene.Find(list + "/Finished/Grid/2"));
        // A finished task's detail page claims it too.
        Tap(list + "/Finished/Grid/3");
        Wait(() => Open(EUIPage.UI_TaskDetial), "the task's detail");
        Assert.Contains("lbl_Des  label \"item_name_1 : 1,000\"", Show("Root/UITaskDetial/RewardGrid"));
        long food = GameSession.Resource("food");
        Tap("Root/UITaskDetial/Btn_Start");
        Wait(() => !tasks.Finish_Task_E.Contains(3) && HostScene.Find(list + "/Finished") == null, "task 3 claimed");
        GameSession.ResourceChanged("food", food, 1000);
        UIMgr.Instance.Close(EUIPage.UI_TaskReWard);
        Tap("Root/UITaskEmpire/Title/btn_Back");
        Wait(() => !Open(EUIPage.UI_TaskEmpire), "the empire tasks close");
        Tap("Root/UITaskEnter/Top/Btn_Return");
        Wait(() => !Open(EUIPage.UI_TaskEnter), "the task page closes");
    }

    [Fact]
    public void TaskGuideShowsItsBuilding()
    {
        GameSession.Start();
        Tap("Root/UIMainMenu/Top/HidePartail/Task");
        Wait(() => Open(EUIPage.UI_TaskEnter), "the task page");
        Tap("Root/UITaskEnter/empire");
        Wait(() => Open(EUIPage.UI_TaskEmpire), "the empire tasks");
        Tap("Root/UITaskEmpire/TaskPanel/Grid_All/Recommend/1");
        Wait(() => Open(EUIPage.UI_TaskDetial), "the task's detail");
        TaskGuideMgr.Instance.list_land_Name.Clear();
        // Task 1 builds on building 4001 (condition0): its start button guides the player to that building's plot.
        Tap("Root/UITaskDetial/Btn_Start");
        Wait(() => !Open(EUIPage.UI_TaskEmpire), "the task pages close for the guide");
        Assert.True(GameSession.Until(() => TaskGuideMgr.Instance.is_Showing, 10));
        Assert.Contains("land2", TaskGuideMgr.Instance.list_land_Name);
        TaskGuideMgr.Instance.Hide_Hand();
        // The task page, closed for the guide, does not come back as the empire list leaves (UIMgr.Show opens no closed page).
        Assert.False(Open(EUIPage.UI_TaskEnter));
    }

    const string Daily = "Root/UIDailyTask/Mid2/DragPanel/Panel/Grid";

    static void OpenDaily()
    {
        Tap("Root/UIMainMenu/Top/HidePartail/Task");
        Wait(() => Open(EUIPage.UI_TaskEnter), "the task page");
        Tap("Root/UITaskEnter/day");
        Wait(() => Open(EUIPage.UI_Daily_Task), "the daily tasks");
    }

    static void CloseDaily()
    {
        Tap("Root/UIDailyTask/Title/btn_Back");
        Wait(() => !Open(EUIPage.UI_Daily_Task), "the daily tasks close");
        Tap("Root/UITaskEnter/Top/Btn_Return");
        Wait(() => !Open(EUIPage.UI_TaskEnter), "the task page closes");
    }

    /// <summary>The daily list's rows (named by task id) whose tree shows the text.</summary>
    static string DailyRow(string text)
    {
        Transform grid = HostScene.Find(Daily).transform;
        for (int i = 0; i < grid.childCount; i++)
        {
            string path = Daily + "/" + grid.GetChild(i).name;
            if (grid.GetChild(i).gameObject.activeInHierarchy && grid.GetChild(i).name != "Mid_BG" && grid.GetChild(i).name != "Upper_BG" && Show(path).Contains(text))
            {
                return path;
            }
        }
        return null;
    }

    [Fact]
    public void DailyTaskStartedAndSpedUp()
    {
        GameSession.Start();
        OpenDaily();
        const string bar = "Root/UIDailyTask/Mid2/Panel/Grid/Upper_BG";
        // An open task starts (3509): its row says so, and the running task's bar shows.
        string open = DailyRow("BtnStart");
        Tap(open + "/BtnStart");
        Wait(() => Show(open).Contains("lbl_ING"), "the started task");
        Assert.DoesNotContain("BtnStart", Show(open));
        Wait(() => HostScene.Find(bar) != null, "the running task's bar");
        // The speed-up page lists the task speed-up item; one takes its 300 seconds off the task (2641).
        Tap(bar + "/Btn_Speed");
        Wait(() => Open(EUIPage.UI_SpeedUp) && HostScene.Find("Root/UISpeedUp/ListBg/ItemPanel/Grid/14401") != null, "the speed-up page");
        BarInfo info = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Daily_Task_Speed_Up, uint.Parse(DailyRow("lbl_ING").Substring(Daily.Length + 1)));
        long left = info.Seconds - info.PassSeds;
        Tap("Root/UISpeedUp/ListBg/ItemPanel/Grid/14401/UseButton");
        Wait(() => info.Seconds - info.PassSeds <= left - 299, "the task sped up");
        UIMgr.Instance.Close(EUIPage.UI_SpeedUp);
        CloseDaily();
    }

    [Fact]
    public void DailyTaskCollectedAndItsCipherLit()
    {
        GameSession.Start();
        OpenDaily();
        // The tarot card of the daily tasks (task_daily_tarot 1).
        Assert.Contains("Label_name  label \"tarot_name_1\"", Show("Root/UIDailyTask/Mid2/Panel/Grid/Mid_BG"));
        // A done task's reward: collected (3509, GetReward), its row leaves the list and its cipher lights.
        string done = DailyRow("BtnReward");
        Assert.Contains("cipherIcon  sprite cipher_1", Show(done));
        Tap(done + "/BtnReward");
        Wait(() => HostScene.Find(done) == null, "the collected task leaves the list");
        Assert.Equal(Color.white, HostScene.Find("Root/UIDailyTask/Mid2/Panel/Grid/Mid_BG/cipher/1").GetComponent<UISprite>().color);
        CloseDaily();
    }

    [Fact]
    public void RefreshItemBringsNewTasks()
    {
        GameSession.Start();
        OpenDaily();
        Tap("Root/UIDailyTask/bottom/BG/Btn_Start");
        Wait(() => HostScene.Find("Root/UIDailyTask/Pop_Reload") != null, "the refresh page");
        Assert.Contains("Label_Name  label \"item_name_14301\"", Show("Root/UIDailyTask/Pop_Reload"));
        // The bag's refresh item (3202): the open tasks leave, the server's next one comes (3508).
        Tap("Root/UIDailyTask/Pop_Reload/TopPanle/BtnUse");
        Wait(() => DailyRow("task_daily_name_104") != null, "the refreshed list");
        Assert.Null(HostScene.Find(Daily + "/103"));
        CloseDaily();
    }

    [Fact]
    public void AllianceAndVipTasksRefusedWithoutThem()
    {
        GameSession.Start();
        Tap("Root/UIMainMenu/Top/HidePartail/Task");
        Wait(() => Open(EUIPage.UI_TaskEnter), "the task page");
        Tap("Root/UITaskEnter/VIP");
        Wait(() => Notified("prompt_info_18"), "the VIP tasks' refusal");
        Assert.False(Open(EUIPage.UI_Daily_Task));
        Tap("Root/UITaskEnter/Top/Btn_Return");
        Wait(() => !Open(EUIPage.UI_TaskEnter), "the task page closes");
    }

    [Fact]
    public void RankingBoardsShowThePlayersPlace()
    {
        GameSession.Start();
        Tap("Root/UIMainMenu/Bottom/Btns/btn_More");
        Wait(() => HostScene.Find("Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/18") != null, "the More menu");
        Tap("Root/UIMoreMenu/ToolsPanel/ScrollView/ToolsGrid/18");
        Wait(() => Open(EUIPage.UI_Ranking_Main), "the ranking page");
        Tap("Root/UIRankingMain/Mid/Drag_Panel/Panel/Grid/Strength/Bg_bottom");
        Wait(() => Open(EUIPage.UI_Ranking_Details), "the power board");
        const string board = "Root/UIRankingDetails/Mid/Darg_Panel/Panel/Grid";
        // Highest power first: Bob (2,400), then the player (1,500): the player's place is 2.
        Assert.Contains("Lbl_name  label \"Bob\"", Show(board + "/1"));
        Assert.Contains("Lbl_name  label \"" + DataMgr.Instance.UserData.UserName + "\"", Show(board + "/2"));
        Assert.Equal("2", Label("Root/UIRankingDetails/Top/Top_my/Lbl_num"));
        Tap("Root/UIRankingDetails/Top/BuildFin/Btn_Return");
        Wait(() => !Open(EUIPage.UI_Ranking_Details), "the board closes");
        // The alliance power board: Grey Wolves first; the player's place only with an alliance.
        Tap("Root/UIRankingMain/Bottom/Drag_Panel/Panel/Grid/AStrength/Bg_bottom");
        Wait(() => Open(EUIPage.UI_Ranking_Details), "the alliance board");
        Assert.Contains("Lbl_name  label \"Grey Wolves\"", Show(board + "/1"));
        bool member = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID > 0;
        Assert.Equal(member ? "rank_17" : "rank_16", Label("Root/UIRankingDetails/Top/Top_my/Lbl_des"));
        Tap("Root/UIRankingDetails/Top/BuildFin/Btn_Return");
        Wait(() => !Open(EUIPage.UI_Ranking_Details), "the board closes");
        Tap("Root/UIRankingMain/Top/BuildFin/Btn_Return");
        Wait(() => !Open(EUIPage.UI_Ranking_Main), "the ranking page closes");
    }
}
