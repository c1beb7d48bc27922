/*
 * Shows a ChatFlag that arrives as the open data and, on confirm, posts it to chat as JSON,
 * followed by the player's optional text. Open loads the Chat_coordinatePOP asset, and fillContent
 * runs OnInit, which binds the widgets, picks the icon and title, and wires the cancel and confirm
 * buttons. Each post goes through ChatSytemData.Send_Chat_Request with the current Index.
 */
using UnityEngine;
using LitJson;
using System;

public class UIChatShare : UIBase
{
    #region 成员变量

    private Transform shareInfo;
	private UILabel title;
	private UIInput explain;
	private GameObject confirm;
	private GameObject popBg;
    private UILabel race;
    private UISprite flag;

    readonly string UIAssetName = "Chat_coordinatePOP";

	#endregion
	
	#region 初始化

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void onLoadRes(System.Collections.Generic.List<UnityEngine.GameObject> gos)
    {
        base.onLoadRes(gos);

    }

	protected override void addEventListener()
	{
	}

	protected override void fillContent()
	{
        OnInit();
	}
	protected override void handleLanguage()
	{
	
	}
	
	protected override void removeEventListener()
	{
	}
	protected override void afterFillContent()
	{
	
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	/// <summary>
	/// 初始化
	/// </summary>
	private void OnInit()
	{
        // m_Data must hold a ChatFlag, or this unboxing cast throws.
        var chatFlag = (ChatSytemData.ChatFlag)m_Data;
        flag = this.getElement<UISprite>("Top/Icon_coordinate");
        title = this.getElement<UILabel>("Top/Title");
        // Position shares get the coordinate icon and the chat_10 title; every other flag type
        // gets the other icon and chat_14.
        flag.spriteName = chatFlag.flagType != ChatFlagType.SharePosition ? "Icon_zhanbao" : "Icon_zuobiao";
        title.text = chatFlag.flagType != ChatFlagType.SharePosition ? I18N.T("chat_14") : I18N.T("chat_10");
        flag.MakePixelPerfect();

		popBg = this.getElement<Transform>("Btn_cancel").gameObject;
		explain = this.getElement<UIInput>("Input");
        var info = this.getElement<UILabel>(explain.transform, "Lbl_info");
        info.text = I18N.T("chat_11");
		race = this.getElement<UILabel>("Info/Lbl_coordinate");
		confirm = this.getElement<Transform>("Btn_determine").gameObject;
        info = this.getElement<UILabel>(confirm.transform, "Lbl_det");
        info.text = I18N.T("chat_13");
        info = this.getElement<UILabel>(popBg.transform, "Lbl_can");
        info.text = I18N.T("chat_12");
        // Each '^' in flagContent is shown as a line break.
        race.text = chatFlag.flagContent.Replace("^", "\n");
		
		UIEventListener.Get(popBg).onClick = delegate(GameObject go)
		{
			Close();
		};
        UIEventListener.Get(confirm).onClick = delegate(GameObject go)
		{
			// One check covers both possible sends, so the throttle counts them as a single
			// message.
			if (ChatSytemData.Instance.CheckSendCondition() == false)
			{
				return;
			}
            // Strips the NGUI colour and underline tags before serializing.
            chatFlag.flagContent = chatFlag.flagContent.Replace("[0a28b6][u]", string.Empty).Replace("[-][-]", string.Empty);
            ChatSytemData.ChatRequestDetails details = new ChatSytemData.ChatRequestDetails();
            details.chatContent = GetJson(chatFlag);
            details.chatType = ChatSytemData.Instance.chatType;
            details.index = ChatSytemData.Instance.Index;
            details.role_name = string.Empty;

            ChatSytemData.Instance.Send_Chat_Request(details);
            if (!string.IsNullOrEmpty(explain.value))
            {
                // 先发送分享请求，再发送玩家输入的请求. 小概率会先到服务器上再发出去
                details = new ChatSytemData.ChatRequestDetails();
                details.chatContent = UIUsefulTool.FilterSensitiveWord(explain.value);
                details.chatType = ChatSytemData.Instance.chatType;
                // Send_Chat_Request has already raised Index, so this request gets a different
                // index from the share.
                details.index = ChatSytemData.Instance.Index;
                details.role_name = string.Empty;

                ChatSytemData.Instance.Send_Chat_Request(details);
            }			
			
			Close();
		};

	}

    /// <summary>
    /// Writes the keys that ChatSytemData.GetChatFalg reads back. position with K, X and Y is added
    /// only for SharePosition.
    /// </summary>
    string GetJson(ChatSytemData.ChatFlag chatFlag)
    {
        var json = new JsonData();
        json["flagType"] = (int)chatFlag.flagType;
        if (chatFlag.flagType == ChatFlagType.SharePosition)
        {
            var position = new JsonData();
            position["K"] = chatFlag.position.king;
            position["X"] = chatFlag.position.x;
            position["Y"] = chatFlag.position.y;

            json["position"] = position;
        }
        json["warWoldId"] = chatFlag.warWoldId;
        json["flagContent"] = chatFlag.flagContent;
        json["customContent"] = chatFlag.customContent;
       
        return json.ToJson();
    }
	#endregion
	
}
