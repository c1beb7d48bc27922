// Mail and task jobs (J22 mail, J23 chat, J24 empire tasks, J25 daily tasks, J26 rankings), from the
// start: each taps or calls what the player's button does and checks what the reply shows.
using System;
using Xunit;

public class JobsMailTaskTests
{
    static bool Open(EUIPage page)
    {
        return UIMgr.Instance.GetPage(page) != null;
    }

    [Fact]
    public void MailReadByCategory()
    {
        GameSession.Start();
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Email")));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Email_Total), 10));
        GameSession.Frames(0.5);
        Assert.Equal(1, DataMgr.Instance.EmailDataMgr.email_unread_num_list[(int)EmailType.private_email - 1]);
        Assert.Contains("lbl_Num  label \"1\"", HostScene.Show("Root/UIEmail_Total"));
        // The private category's row (OnClickTotalItem), then the mail's row in the list.
        NetMgr.Instance.UINetEmailMsgNew.Get_mail_Title_request((int)EmailType.private_email, 0, true);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Email_ReadEnter), 10));
        int row = DataMgr.Instance.EmailDataMgr.m_Enter_Email_list.FindIndex(x => x.email_id == "m1");
        Assert.Equal("Bob", DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[row].email_title);
        NetMgr.Instance.UINetEmailMsgNew.Get_mail_Data_Ex_request("m1", row);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Email_private), 10));
        GameSession.Frames(0.5);
        Assert.Contains("lbl_des  label \"Meet at the river at dawn.\"", HostScene.Show("Root/UIEmail_private"));
        Assert.Equal(0, DataMgr.Instance.EmailDataMgr.email_unread_num_list[(int)EmailType.private_email - 1]);
        // The server marked it read: its next count has no unread mail.
        EmailDataMgr.Unread_Email_num = -1;
        NetMgr.Instance.UINetEmailMsgNew.Get_Unread_email_EX_Request();
        Assert.True(GameSession.Until(() => EmailDataMgr.Unread_Email_num == 0, 10));
        // A reply: the server keeps it in the sent list.
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIEmail_private/Btn_panel/btn_Reply")));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Email_Write), 10));
        GameSession.Frames(0.5);
        HostScene.Find("Root/UIEmail_Write/BodyItem/Cont_Input/Lbl_Content").GetComponent<UILabel>().text = "See you there.";
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIEmail_Write/Title/btn_SendEmail")));
        Assert.True(GameSession.Until(() => !Open(EUIPage.UI_Email_Write), 10));
        UIMgr.Instance.Close(EUIPage.UI_Email_private);
        UIMgr.Instance.Close(EUIPage.UI_Email_ReadEnter);
        NetMgr.Instance.UINetEmailMsgNew.Get_mail_Title_request((int)EmailType.self_Send_Email, 0, false);
        Assert.True(GameSession.Until(() => DataMgr.Instance.EmailDataMgr.m_Enter_Email_list.Exists(x => x.email_title == "Re:Bob" && x.email_content == "Bob"), 10));
        DataMgr.Instance.EmailDataMgr.m_Enter_Email_list.Clear();
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Bottom/Btns/btn_Email")));
        Assert.True(GameSession.Until(() => !Open(EUIPage.UI_Email_Total), 5));
    }

    [Fact]
    public void ChatSaysInTheKingdom()
    {
        GameSession.Start();
        string said = "hello kingdom " + Guid.NewGuid().ToString("N").Substring(0, 6);
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Chat")));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_ChatSystem), 10));
        GameSession.Frames(0.5);
        HostScene.Find("Root/UIChatSystem/Bottom/ExtInput/Input").GetComponent<UIInput>().value = said;
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIChatSystem/Bottom/Btn_HelpAll")));
        Assert.True(GameSession.Until(() => ChatSytemData.Instance.ChatMessageList.Exists(x => x.chatInfo == said && x.timeStamp > 0), 10));
        // The server kept it: the kingdom history shows it again.
        ChatSytemData.Instance.Send_Chat_History_Request();
        Assert.DoesNotContain(ChatSytemData.Instance.ChatMessageList, x => x.chatInfo == said);
        Assert.True(GameSession.Until(() => ChatSytemData.Instance.ChatMessageList.Exists(x => x.chatInfo == said && x.chatType == ChatMessageType.Kingdom), 10));
        UIMgr.Instance.Close(EUIPage.UI_ChatSystem);
        GameSession.Frames(0.5);
    }

    [Fact]
    public void EmpireTaskShownAndClaimed()
    {
        GameSession.Start();
        TaskMgr tasks = DataMgr.Instance.TaskMgr;
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Top/HidePartail/Task")));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_TaskEnter), 10));
        GameSession.Frames(0.5);
        Assert.True(UICamera.Tap(HostScene.Find("Root/UITaskEnter/empire")));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_TaskEmpire), 10));
        GameSession.Frames(0.5);
        Assert.Contains("lbl_Name  label \"task_name_1\"", HostScene.Show("Root/UITaskEmpire/TaskPanel/Grid_All/Recommend"));
        Assert.Contains(2u, tasks.Finish_Task_E);
        Assert.True(UICamera.Tap(HostScene.Find("Root/UITaskEmpire/TaskPanel/Grid_All/Finished/Grid/2/2")));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_TaskReWard) && !tasks.Finish_Task_E.Contains(2), 10));
        // The server dropped the claimed task: the next task list has it no more.
        tasks.Finish_Task_E.Add(99);
        NetMgr.Instance.UINetMsgTask.Empire_Task_request();
        Assert.True(GameSession.Until(() => !tasks.Finish_Task_E.Contains(99), 10));
        Assert.DoesNotContain(2u, tasks.Finish_Task_E);
        Assert.Contains(1u, tasks.Doing_Task_E);
        UIMgr.Instance.Close(EUIPage.UI_TaskReWard);
        UIMgr.Instance.Close(EUIPage.UI_TaskEmpire);
        UIMgr.Instance.Close(EUIPage.UI_TaskEnter);
        GameSession.Frames(0.5);
    }

    [Fact]
    public void DailyTaskStarted()
    {
        GameSession.Start();
        UIMgr.Instance.Open(EUIPage.UI_TaskEnter);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_TaskEnter), 10));
        GameSession.Frames(0.5);
        Assert.True(UICamera.Tap(HostScene.Find("Root/UITaskEnter/day")));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Daily_Task), 10));
        GameSession.Frames(0.5);
        string row = "Root/UIDailyTask/Mid2/DragPanel/Panel/Grid/101";
        Assert.Contains("lbl_Name  label \"task_daily_name_101\"", HostScene.Show(row));
        Assert.True(UICamera.Tap(HostScene.Find(row + "/BtnStart")));
        // Started: the row shows "in progress" in place of its start button.
        Assert.True(GameSession.Until(() => HostScene.Show(row).Contains("lbl_ING"), 10));
        Assert.DoesNotContain("BtnStart", HostScene.Show(row));
        // The server holds it as running: the next brief counts it.
        DailyTaskMgr.Instance.Get_Task_Brief_Request();
        Assert.True(GameSession.Until(() => DailyTaskMgr.Instance.GetBriefData(DailyTaskType.DailyTask) != null, 10));
        Assert.Equal(1u, DailyTaskMgr.Instance.GetBriefData(DailyTaskType.DailyTask).doing);
        UIMgr.Instance.Close(EUIPage.UI_Daily_Task);
        UIMgr.Instance.Close(EUIPage.UI_TaskEnter);
        GameSession.Frames(0.5);
    }

    [Fact]
    public void RankingShowsTheBoard()
    {
        GameSession.Start();
        UIMgr.Instance.Open(EUIPage.UI_Ranking_Main, null);
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Ranking_Main), 10));
        GameSession.Frames(0.5);
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIRankingMain/Mid/Drag_Panel/Panel/Grid/Strength/Bg_bottom")));
        Assert.True(GameSession.Until(() => Open(EUIPage.UI_Ranking_Details), 10));
        GameSession.Frames(0.5);
        string board = HostScene.Show("Root/UIRankingDetails");
        Assert.Contains("Lbl_num  label \"1\"", board);
        Assert.Contains("rankingIcon  sprite Ranking1", board);
        // The board's one row is the player (under the name the server gave it).
        Assert.Contains("Lbl_name  label \"" + DataMgr.Instance.UserData.UserName + "\"", board);
        UIMgr.Instance.Close(EUIPage.UI_Ranking_Details);
        UIMgr.Instance.Close(EUIPage.UI_Ranking_Main);
        GameSession.Frames(0.5);
    }
}
