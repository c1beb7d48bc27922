/*
 * Popup that lets a member impeach the alliance leader, built from the impeach-info response
 * passed in as m_Data. fillContent finds the widgets and sets the first state of the confirm
 * button. handleLanguage fills the texts and starts Tick each second. Tick refreshes the offline
 * timer and turns the button on or off as eligibility changes. A confirm sends the impeach
 * request. On success the local rank becomes R5, the player becomes leader, the member list is
 * asked for again and the popup closes. Dispose stops Tick.
 */
using System;
using UnityEngine;

public class UIImpeachment_pop : UIBase
{

	private readonly string UIAssetName = "Impeachment_pop";

	private UILabel lblTitle;
    private UILabel lblMsg1;
    private UILabel lblMsg2;
    private UILabel lblMsg3;
    private UILabel lblNotice;
    private UILabel lblTime;
    private UILabel lblCancel;
    private UILabel lblOk;
    private UILabel lblGold;

    private UIButton btnCancel;
    private UIButton btnOk;

    /// <summary>
    /// Leader's last logout time as the server sends it, shown by Tick.
    /// </summary>
    private long offLine;

    private proto.new_message.s2c_league_impeach_info_response resp;

    /// <summary>
    /// Tracks whether ClickOk is bound to the button, so Tick changes the button only when
    /// eligibility flips.
    /// </summary>
    private bool enable = false;

    public UIImpeachment_pop()
    {

    }

    protected override void addEventListener()
    {
        
    }

    /// <summary>
    /// 填充内容
    /// </summary>
    protected override void fillContent()
    {
        lblTitle = getElement<UILabel>("BGpop/Lbl_Title");
        lblMsg1 = getElement<UILabel>("Lbl_info/Icon_1/Lbl");
        lblMsg2 = getElement<UILabel>("Lbl_info/Icon_2/Lbl");
        lblMsg3 = getElement<UILabel>("Lbl_info/Icon_3/Lbl");
        lblNotice = getElement<UILabel>("Lbl_zhu");
        lblTime = getElement<UILabel>("Lbl_zhu/Lbl_time");
        lblTime.gameObject.SetActive(false);
        lblCancel = getElement<UILabel>("Btn_all/Btn_Cancel/Label");
        lblOk = getElement<UILabel>("Btn_all/Btn_Ok/Label");
        lblGold = getElement<UILabel>("Btn_all/Btn_Ok/lbl_GoldNum");
        btnCancel = getElement<UIButton>("Btn_all/Btn_Cancel");
        btnOk = getElement<UIButton>("Btn_all/Btn_Ok");
        setButtonClickEvent(btnCancel, this, "ClickCancel");
		// A click on the mask behind the popup closes it like Cancel.
		UIEventListener.Get(getChild("mask").gameObject).onClick = delegate {
			ClickCancel();
		};

		resp = (proto.new_message.s2c_league_impeach_info_response)m_Data;

        // The initial button state is set here with the enable flag, so Tick binds ClickOk only
        // when the eligibility changes.
        if (JudgeCanAcc(resp.last_logout_time))
        {
            setButtonClickEvent(btnOk, this, "ClickOk");
            setButtonEnable(btnOk);
            enable = true;
        }
        else
        {
            btnOk.onClick.Clear();
            setButtonDisable(btnOk);
        }
    }

    /// <summary>
    /// 点击去废除确定
    /// </summary>
    private void ClickOk()
    {
        // The request has no fields, so the server works out the target from the sender.
        byte[] adc = Serialize.GetProtocolBuffer<proto.new_message.c2s_league_impeach_request>
            (new proto.new_message.c2s_league_impeach_request()
            {                           
            });
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_league_impeach_request, adc, RespAccUse);
    }

    /// <summary>
	/// 请求废除带权
	/// </summary>
	/// <param name="msg"></param>
	private void RespAccUse(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_eague_impeach_response>(msg);
        // On success the local data is changed without waiting for another server push. The rank
        // is set to R5 and the leader id is set to the player. Then the member list is fetched and
        // the member popup is told to close.
        if (resp.error_code == (int)proto.new_message.error_id.error_id_noerror)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("alliance_administration_15"));
            DataMgr.Instance.UpdateUserLeagueRank((byte)AllianceRank.R5);
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeaderUserID = DataMgr.Instance.UserData.UserID;
            NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID,1);
            EventSysteam.RaiseCloseMemberPop();
            Close();
        }
        else
            UIMgr.Instance.PopupDialog(null, resp.error_code);
    }

    /// <summary>
    /// 点击取消
    /// </summary>
    private void ClickCancel()
    {
        Close();
    }

    /// <summary>
    /// 处理多语言
    /// </summary>
    protected override void handleLanguage()
    {
        lblTitle.text = I18N.T("alliance_20");

        offLine = resp.last_logout_time;
        lblMsg1.text = string.Format(I18N.T("alliance_21"), GetOffLineDay());
        lblMsg2.text = string.Format(I18N.T("alliance_23"), resp.impeach_cost);
        lblMsg3.text = string.Format(I18N.T("alliance_24"));
        lblNotice.color = Color.white;

        // Two Format passes are used. The first puts a white color tag holding {0} into the text's
        // placeholder, and the second fills that {0} with the time. So only the time shows white
        // inside text colored 381600.
        string s = "[381600]" + I18N.T("alliance_22");
        s = string.Format(s, "[-][ffffff]{0}[-]");
        s = string.Format(s, GetOffLineTime(offLine));
        lblNotice.text = s;
        lblCancel.text = I18N.T("research_btn_2");
        lblOk.text = I18N.T("prompt_info_44");
        // The cost shows in the 00F600 color if the player has enough gold, otherwise in FF2200.
        if (resp.impeach_cost <= DataMgr.Instance.UserData.Gold)
        {
            lblGold.text = string.Format("[{0}]{1}[-]",
                "00F600",
                StringExtend.ToPermil(resp.impeach_cost));
        }
        else
        {
            lblGold.text = string.Format("[{0}]{1}[-]",
                "FF2200",
                StringExtend.ToPermil(resp.impeach_cost));
        }

        // Tick starts only once the texts exist, and it runs until Dispose cancels it.
        InvokeRepeating("Tick", 1.0f, 1.0f);
    }

    void Tick()
    {
        // Rebuilds the notice each second the same way handleLanguage does.
        string s = "[381600]" + I18N.T("alliance_22");
        s = string.Format(s, "[-][ffffff]{0}[-]");
        s = string.Format(s, GetOffLineTime(offLine));
        lblNotice.text = s;
        if (JudgeCanAcc(resp.last_logout_time))
        {
            if (!enable)
            {
                setButtonClickEvent(btnOk, this, "ClickOk");
                setButtonEnable(btnOk);
                enable = true;
            }
        }
        else
        {
            if (enable)
            {
                btnOk.onClick.Clear();
                setButtonDisable(btnOk);
                enable = false;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        // Without this, Tick would keep firing on a closed popup.
        CancelInvoke("Tick");
    }
    /// <summary>
    /// 移除事件侦听
    /// </summary>
    protected override void removeEventListener()
    {
    }
    /// <summary>
    /// 每次打开界面时执行
    /// </summary>
    protected override void afterFillContent()
    {
        
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    /// <param name="uidata">UI数据</param>
    /// <param name="data">可以是PopData</param>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
        
    }

    /// <summary>
    /// Eligible once the seconds since the last logout reach the delate_time set for the player's
    /// rank. With 259200 set and 300000 passed, it returns true. A time of 0 or a missing config
    /// value means not eligible.
    /// </summary>
    private bool JudgeCanAcc(long lastTime)
    {
        if (lastTime == 0)
        {
            return false;
        }
        System.DateTime beginTime = NetMgr.Instance.GetCurrentServerUTCTime();
        System.DateTime EndTime = DateTimeUtil.GetServerTime(lastTime.ToString());
        TimeSpan timeS = beginTime.Subtract(EndTime);
        double totalTime = timeS.TotalSeconds;

        int leagueRank = DataMgr.Instance.UserData.LeagueRank;
        string delateTime = ConfigMgr.Instance.getValue((int)leagueRank, "delate_time", "delate");
        if (string.IsNullOrEmpty(delateTime))
        {
            return false;
        }
        long accTime = long.Parse(delateTime);
        return totalTime >= accTime;
    }

    /// <summary>
    /// Shows the configured delate_time in whole days: 259200 seconds / 86400 gives 3.
    /// </summary>
    private int GetOffLineDay()
    {
        int leagueRank = DataMgr.Instance.UserData.LeagueRank;
        string delateTime = ConfigMgr.Instance.getValue((int)leagueRank, "delate_time", "delate");
        return (int)(long.Parse(delateTime) / 24 / 60 / 60);
    }

    private string GetOffLineTime(long lastTime)
    {
        // A time of 0 shows as zero instead of being turned into a time span.
        if (lastTime == 0)
        {
            return "00:00:00";
        }
        return DateTimeUtil.GetTimeSpan(lastTime);
    }
}
