// Account jobs from the start (jobs.md B): J31 the gift packs the server sells, J32 the settings
// switches saved as the player's role_cfg, J34 the system announcement banner.
using System.IO;
using System.Text.RegularExpressions;
using proto.new_message;
using Xunit;

public class JobsAccountTests
{
    static bool Opened(EUIPage page)
    {
        return UIMgr.Instance.UIOpened.Exists(p => p.PageID == page) && UIMgr.Instance.GetPage(page).UI != null;
    }

    [Fact]
    public void J31_GoldButtonListsTheGiftPacksTheServerPushed()
    {
        GameSession.Start();
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIMainMenu/Top/HidePartail/Gold")));
        // The server pushes 4402 after the login; each pack is a card named by its id, filled from gold_package.
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UIChargeGiftList/DragPanel/Panel/Grid/1/Mid/Label_name") != null, 20),
            HostScene.Show("Root/UIChargeGiftList"));
        string card = HostScene.Show("Root/UIChargeGiftList/DragPanel/Panel/Grid/1/Mid");
        Assert.Contains("Label_name  label \"gift_name_1\"", card);
        Assert.Contains("Lbl_NEW  label \"$0.99\"", card);
        Assert.Contains("Label_name  label \"shop_2Lv." + DataMgr.Instance.UserData.Privilege + "\"", HostScene.Show("Root/UIChargeGiftList/Upper_Bg"));
        Assert.True(UICamera.Tap(HostScene.Find("Root/UIChargeGiftList/Top_title/Btn_Return")));
        Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_Charge_Gift_List), 5));
    }

    [Fact]
    public void J32_SettingsSwitchIsSavedOnReturnAndComesBackFromTheServer()
    {
        GameSession.Start();
        UIMgr.Instance.Open(EUIPage.UI_SysteamSet, null);
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UISysteamSet/Item4/Item3/SwitchBtn") != null, 10));
        string before = DataMgr.Instance.RoleConfigStr;
        string expected = before.Substring(0, 4) + (before[4] == '1' ? "0" : "1");
        Assert.True(UICamera.Tap(HostScene.Find("Root/UISysteamSet/Item4/Item3/SwitchBtn")));
        Assert.True(UICamera.Tap(HostScene.Find("Root/UISysteamSet/Top/Btn_Return")));
        Assert.True(GameSession.Until(() => !Opened(EUIPage.UI_SysteamSet) && DataMgr.Instance.RoleConfigStr == expected, 10));
        // What the login asks for (get_config role_cfg) now answers the saved switches.
        DataMgr.Instance.RoleConfigStr = string.Empty;
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_config_request,
            Serialize.GetProtocolBuffer(new c2s_get_config_request { type = "role_cfg" }));
        Assert.True(GameSession.Until(() => DataMgr.Instance.RoleConfigStr == expected, 10), DataMgr.Instance.RoleConfigStr);
    }

    [Fact]
    public void J34_SystemAnnouncementPushedAfterLoginScrollsInTheBanner()
    {
        GameSession session = GameSession.Start();
        string content = Regex.Match(File.ReadAllText(session.PlayerFile), "\"announcements\"\\s*:\\s*\\[\\{\"content\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
        Assert.NotEmpty(content);
        Assert.True(GameSession.Until(() => HostScene.Find("Root/UISystemMargin/TopBg/lbl_Title") != null, 20), HostScene.Show(null));
        Assert.Contains("lbl_Title  label \"" + content + "\"", HostScene.Show("Root/UISystemMargin/TopBg"));
    }
}
