/*
 * Runs the chat window. It loads the "chatUI" asset, binds its buttons, toggles and input, and
 * shows the messages of the current channel (Kingdom or Alliance) held by ChatSytemData as cloned
 * bubble prefabs in a UITable. Switching channel rebuilds the whole grid, while new messages, send
 * results and removals arrive as events and add, update or destroy single bubbles. The bubbles,
 * the shared tools popup and the resend dialog meet in shared state: prefabDictionary and
 * shareDictionary keyed by chat_index, the selected bubble, and the updateChat flag that pauses
 * grid repositioning while the popup is open. fillContent must run OnInit before the two Bind
 * methods, because they read the fields OnInit fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using LitJson;


public class UIChatSystem : UIBase
{
    #region Common
    private enum ChatPrefabType
    {
        My,
        Other
    }
    //资源名
    private readonly string UIAssetName = "chatUI";

    //Chat Prefab
    GameObject myChatPrefab;
    /// <summary>
    /// Templates under "tools" that CreateChatPrefab clones per message: myChatPrefab for the local
    /// user's own messages, this one for every other sender.
    /// </summary>
    GameObject otherRoleChatPrefab;

    //工具栏
    GameObject chatTools;
    /// <summary>
    /// Scroll view holding gridTable; GetHistoryChatDetails resets its position before each
    /// rebuild.
    /// </summary>
    UIScrollView chatScrollView;

    //输入框
    UIInput chatInput;

    //发信息按钮
    UIButton sendChatInfo;

    //好友按钮
    UIButton friendButton;

    //关闭按钮
    UIButton closeButton;

    //聊天标题 
    UILabel titleLabel;

    //国家 部落 
    UIToggle kingdomButton;
    /// <summary>
    /// Channel toggles; each onChange handler returns early unless its own toggle is on, so only
    /// the newly selected channel loads.
    /// </summary>
    UIToggle allianceButton;

    /// <summary>
    /// Parent of every bubble; with sorting set to None it lays children out in sibling order.
    /// </summary>
    UITable gridTable;
    /// <summary>
    /// Label inside the input that ShowKey fills with a hint and GetChatDetails uses for the
    /// emotion preview of typed text.
    /// </summary>
    ChatLabel chatLabel;


    /// <summary>
    /// Emotion template handed to every ShowEmotionLabel call.
    /// </summary>
    public GameObject face;

    Transform chatPrefabLit;
    /// <summary>
    /// Cover shown over the list while GetHistoryChatDetails rebuilds it, hidden again by that
    /// method's delayed timer.
    /// </summary>
    Transform chatMask;

    /// <summary>
    /// Bubble transforms by chat_index, filled only by OnInitMyChatPrefab, so CreateSendChatResult
    /// and RemoveChatPrefab can only find the local user's bubbles. It is cleared on each rebuild
    /// and when the window is closed.
    /// </summary>
    Dictionary<ulong, Transform> prefabDictionary;
    /// <summary>
    /// False while the tools popup is open. OnUpChatInfo and GetHistoryChatDetails then skip their
    /// repositioning so the list doesn't shift under the popup, and OnCloseTools sets it back to
    /// true.
    /// </summary>
    bool updateChat;


    #endregion


    #region Tools

    //底部关闭工具栏
    Transform closeTools;

    //工具Prefab载体
    Transform tools;

    //点击选中框
    ChatSytemData.ChatMessageDetails selectBubble;

    //复制按钮
    UIButton copyButton;

    //发送邮件
    UIButton email;

    //屏蔽
    UIButton shield;


    //转化标记
    Dictionary<ulong, ChatSytemData.ChatFlag> shareDictionary;
    #endregion


    #region ChangeName
    /// <summary>
    /// Request rebuilt from a bubble's defeat button; OnAgainSendMesg sends it when the dialog
    /// returns 1.
    /// </summary>
    ChatSytemData.ChatRequestDetails anewDetails;
    /// <summary>
    /// Cover over the input, shown when the user may not chat in the current channel; tapping it
    /// leads to the level notice or the rename dialog.
    /// </summary>
    Transform mask;
    /// <summary>
    /// Its text is set on each bubble tap, because it depends on whether that sender is in
    /// shieldUserList.
    /// </summary>
    UILabel shieldLabel;
    #endregion

    #region 生成Ui

    /// <summary>
    /// The dictionaries are created fresh on every open, so indexes from an earlier opening are
    /// dropped. The asset is then requested and delivered to onLoadRes.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        prefabDictionary = new Dictionary<ulong, Transform>();
        shareDictionary = new Dictionary<ulong, ChatSytemData.ChatFlag>();
        updateChat = true;
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes,"ui.ab",UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)     
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// All three handlers are removed again in removeEventListener.
    /// </summary>
    protected override void addEventListener()
    {
        // SendChatResult matches the returned request's index against prefabDictionary to update
        // the bubble that was already shown.
        EventMgr.Instance.AddEventListener<ChatSytemData.ChatRequestDetails>(ECoreEventType.EID_Chat_Result, SendChatResult);
        // OnUpChatInfo ignores the list it receives and reads the newest entry of ChatMessageList.
        EventMgr.Instance.AddEventListener<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_Messgaer, OnUpChatInfo); 
        // RemoveChatPrefab runs when the oldest messages leave the cache (RemoveChatMessage), so their bubbles are dropped.
        EventMgr.Instance.AddEventListener<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_Remove_Mesg, RemoveChatPrefab); //移除发送失败的后刷新
    }


    /// <summary>
    /// OnInit must come first: both Bind methods and ShowKey use the fields it fills.
    /// </summary>
    protected override void fillContent()
    {
        OnInit();
        BindComponentEvent();
        BindToolsEvent();
    }

    protected override void handleLanguage()
    {
    }

    /// <summary>
    /// Mirrors addEventListener and also drops the Role_Rename handler that BindComponentEvent
    /// adds.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<ChatSytemData.ChatRequestDetails>(ECoreEventType.EID_Chat_Result, SendChatResult);
        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_Messgaer, OnUpChatInfo);
        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_Remove_Mesg, RemoveChatPrefab);
        EventSysteam.Role_Rename -= CloseMask;
    }

    protected override void afterFillContent()
    {}

    public override void Dispose()
    {
        base.Dispose();
    }

    #endregion
   

    #region 初始化UI

    /// <summary>
    /// chatInput and chatScrollView are fetched before chatLabel and gridTable because those two
    /// are looked up under them.
    /// </summary>
    void OnInit()
    {
        closeButton = getElement<UIButton>("Top/btn_Close");
        friendButton = getElement<UIButton>("Top/btn_friend");
        titleLabel = getElement<UILabel>("Top/lbl_Title");
        allianceButton = getElement<UIToggle>("Upper/btn_Magic");
        kingdomButton = getElement<UIToggle>("Upper/btn_Bar");
        myChatPrefab = getElement<Transform>("tools/Info").gameObject;
        otherRoleChatPrefab = getElement<Transform>("tools/otherInfo").gameObject;


        chatScrollView = getElement<UIScrollView>("Mid/DragPanel/Panel");
        chatInput = getElement<UIInput>("Bottom/ExtInput/Input");
        chatTools = getElement<Transform>("tools/toolsTips").gameObject;
        chatLabel = getElement<ChatLabel>(chatInput.transform, "Label_bg");
        sendChatInfo = getElement<UIButton>("Bottom/Btn_HelpAll");
        gridTable = getElement<UITable>(chatScrollView.transform,"Grid");
        // None keeps the child order that CommonUseInfo sets with SetSiblingIndex(0).
        gridTable.sorting=UITable.Sorting.None;

        face = getElement<Transform>("tools/face").gameObject;
        chatPrefabLit = getElement<Transform>("tools/chatList");
        chatMask = getElement<Transform>("Mid/DragPanel/mask");

        closeTools = getElement<Transform>("closeTools");
        tools = getElement<Transform>("tools");

        mask = getElement<Transform>("Bottom/ExtInput/mask");

        // Hidden until a bubble is tapped; OnCloseTools hides it again.
        closeTools.gameObject.SetActive(false);
        chatPrefabLit.gameObject.SetActive(true);
        ShowKey();
    }


    /// <summary>
    /// Reads chatTools, so OnInit has to fill it first. The shield label is only cached here, since
    /// its text changes per selected sender.
    /// </summary>
    void ShowKey()

    {
        titleLabel.text = I18N.T("chat_5");
        chatLabel.text= I18N.T("chat_8");
        UILabel lab = getElement<UILabel>("Upper/btn_Bar/Label"); 
        lab.text = I18N.T("chat_6");
        lab = getElement<UILabel>("Upper/btn_Bar/highLight/Label");
        lab.text = I18N.T("chat_6");
        lab = getElement<UILabel>("Upper/btn_Magic/Label");
        lab.text = I18N.T("chat_7");
        lab = getElement<UILabel>("Upper/btn_Magic/highLight/Label");
        lab.text = I18N.T("chat_7");
        lab = getElement<UILabel>("Bottom/Btn_HelpAll/Label");
        lab.text = I18N.T("chat_13");
        lab = getElement<UILabel>(chatTools.transform, "mask/Division_copy/copy");
        lab.text = I18N.T("chat_16");
        lab = getElement<UILabel>(chatTools.transform, "mask/Division_email/email");
        lab.text = I18N.T("chat_17");
        shieldLabel = getElement<UILabel>(chatTools.transform, "mask/Division_shield/shield");
    }

    /// <summary>
    /// 绑定组件
    /// </summary>
    void BindComponentEvent()
    {
        // CloseMask hides the input cover after a rename.
        EventSysteam.Role_Rename += CloseMask;
        // GetChatDetails runs on every change of the input, which keeps the preview current and
        // the text at 150 bytes or fewer.
        EventDelegate en = new EventDelegate(this, "GetChatDetails");
        chatInput.onChange.Add(en);
        UIEventListener.Get(sendChatInfo.gameObject).onClick = SendChatDetails;
        EventDelegate ed = new EventDelegate(this, "SwitChatTypeByAlliance");
        allianceButton.onChange.Add(ed);


        ed = new EventDelegate(this, "SwitChatTypeByKingdon");
        kingdomButton.onChange.Add(ed);

        UIEventListener.Get(friendButton.gameObject).onClick = OpenFriendUI;

        // Clearing the map here together with Close leaves no stale transforms for events that
        // arrive later.
        UIEventListener.Get(closeButton.gameObject).onClick = delegate(GameObject go)
        {
            Close();
            prefabDictionary.Clear();
        };
        //初始化频道 
       

        kingdomButton.value = ChatSytemData.Instance.chatType == ChatMessageType.Kingdom;

		allianceButton.value = ChatSytemData.Instance.chatType == ChatMessageType.Alliance; 

        // In the Kingdom channel a level below chat_level only shows a notice. In any other case
        // the rename dialog opens, and its callback ignores res and shows the cover's first child
        // and that child's first child.
        UIEventListener.Get(mask.gameObject).onClick = delegate(GameObject go) {
            //处理等级限制
            if (ChatSytemData.Instance.chatType == ChatMessageType.Kingdom)
            {
                if (ChatSytemData.Instance.chatLimit.chat_level > DataMgr.Instance.UserData.Level)
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("chat_1"));
                    return;
                }
            }
            UIMgr.Instance.PopupDialog(res => {
                mask.GetChild(0).gameObject.SetActive(true);
                mask.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }, new[] { I18N.T("change_name_1"), I18N.T("change_name_2"), I18N.T("change_name_3") });
        };
    }

    /// <summary>
    /// 绑定工具的下拉菜单
    /// </summary>
    void BindToolsEvent()
    {

        // Appends the flagContent of each flag held in ChatSytemData.chatFlag to the input, in
        // list order.
        for (int i = 0, max = ChatSytemData.Instance.chatFlag.Count; i < max; i++)
        {
			chatInput.value += ChatSytemData.Instance.chatFlag[i].flagContent;
        } 

        UIEventListener.Get(closeTools.Find("close").gameObject).onClick = delegate(GameObject go)
        {
            OnCloseTools();
        };

        //复制 发送邮件 屏蔽
        copyButton = chatTools.transform.Find("mask/Division_copy/copy").GetComponent<UIButton>();
        email = chatTools.transform.Find("mask/Division_email/email").GetComponent<UIButton>();
        shield = chatTools.transform.Find("mask/Division_shield/shield").GetComponent<UIButton>();
           
        // Records the selected text as a Copy flag and appends it to the input. The result is then
        // cut to 150 UTF-8 bytes; for example, 60 Chinese characters are 180 bytes, so the first
        // 150 bytes, 50 characters, are kept.
        UIEventListener.Get(copyButton.gameObject).onClick = delegate(GameObject go)
        {
			ChatSytemData.Instance.AddChatFlag(ChatFlagType.Copy, selectBubble.chatInfo);
            chatInput.value += selectBubble.chatInfo;
            int maxLength = 150;
            int currLength = Encoding.UTF8.GetBytes(chatInput.value).Length;
            
            if (currLength > maxLength)
            {   
                chatInput.value = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(chatInput.value), 0, 150);
            }
            OnCloseTools();
        };

        // Opens the mail editor addressed to the selected sender's id and name.
        UIEventListener.Get(email.gameObject).onClick = delegate(GameObject go)
        {
            Email_User_info info_range = new Email_User_info(selectBubble.role_id, selectBubble.role_name, string.Empty, 2);
            UIMgr.Instance.Open(EUIPage.UI_Email_Write, info_range);
        };

        // type is 1 when the sender is not in shieldUserList and 2 when they are; BindChatEvent
        // uses the same test to pick the label text.
        UIEventListener.Get(shield.gameObject).onClick = delegate(GameObject go)
        {
            var type = !ChatSytemData.Instance.shieldUserList.Contains(selectBubble.role_id) ? 1 : 2;

            NetMgr.Instance.UINetAlliaceMsg.c2s_block_player_or_league_request(type, 1, selectBubble.role_id);
            OnCloseTools();
        };

            
    }


    #endregion

    #region 具体操作



    /// <summary>
    /// Rebuilds the grid from the full ChatMessageList, keeping only the current channel. An empty
    /// list hides the cover and returns without touching the grid.
    /// </summary>
    void GetHistoryChatDetails()
    {
        var messageList = ChatSytemData.Instance.ChatMessageList;

        if (messageList.Count <= 0)
        {
            chatMask.gameObject.SetActive(false);
            return;
        }   
        chatScrollView.ResetPosition();
        chatMask.gameObject.SetActive(true);
        gridTable.transform.RemoveAllChild();
        // The rows are rebuilt, so the index map is cleared and refilled with the new rows.
        prefabDictionary.Clear();
        for (int i = 0; i < messageList.Count; i++)
        {
            if (messageList[i].chatType != ChatSytemData.Instance.chatType) continue;
            CreateChatPrefab(messageList[i]);
        }

        // Skipped while the tools popup is open; the delayed pass below runs either way.
        if (updateChat)
        {
            gridTable.Reposition();
        }

        // 0.2 s later the table is laid out again, once the bubbles' anchors and labels have
        // settled, and the cover is lifted. The Unity null test stops the callback if the window
        // was destroyed in the meantime.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!gridTable)
                return false;
            gridTable.Reposition();
            chatMask.gameObject.SetActive(false);
            return false;
        }, 0.2f, 0, 0);


    }

    /// <summary>
    /// Checks the channel and empty text again, because OnUpChatInfo and CreateSendChatResult call
    /// it directly. A sender id equal to the user's own id picks the "my" template.
    /// </summary>
    void CreateChatPrefab(ChatSytemData.ChatMessageDetails chatDetails)
    {
        if (chatDetails.chatType != ChatSytemData.Instance.chatType || string.IsNullOrEmpty(chatDetails.chatInfo)) return;

        GameObject chatPrefab = null; 

        if (chatDetails.role_id == DataMgr.Instance.UserData.UserID)
        {
            chatPrefab = Instantiate(myChatPrefab) as GameObject;
            OnInitMyChatPrefab(chatPrefab, chatDetails);
        }
        else
        {  
            chatPrefab = Instantiate(otherRoleChatPrefab) as GameObject;
            OnInitOtherChatPrefab(chatPrefab, chatDetails);
        }   

    }


    /// <summary>
    /// Only the first bubble for a chat_index is registered, so a duplicate index keeps pointing at
    /// the earlier one.
    /// </summary>
    void OnInitMyChatPrefab(GameObject chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {

        if (!prefabDictionary.ContainsKey(chatDetails.chat_index))
        {
            prefabDictionary[chatDetails.chat_index] = chatItem.transform;
        }

        // The defeat button is hidden first and shown only when these details are not in
        // ChatMessageList. CreateSendChatResult hides it again when a matching result arrives.
        UIButton defeat = getElement<UIButton>(chatItem.transform, "defeat");
        defeat.gameObject.SetActive(false);  
        //重新发送
        defeat.onClick.Add(new EventDelegate(() =>
        {
            // The failed bubble's index and timestamp are reused, so the result of the resend
            // finds this same bubble in prefabDictionary.
            anewDetails = new ChatSytemData.ChatRequestDetails
            {
                chatContent = chatDetails.chatInfo,
                chatType = chatDetails.chatType,
                index = chatDetails.chat_index,
                role_name = string.Empty,
                timeStamp = chatDetails.timeStamp
            }; 

            UIMgr.Instance.PopupDialog(OnAgainSendMesg, new[]
            {
                I18N.T("prompt_info_68"),//大联盟聊天发送失败
                I18N.T("research_17"),//重发    
                I18N.T("research_16"),//取消
                I18N.T("prompt_info_69")  //  重新发送       
            });
        }));

	    if (!ChatSytemData.Instance.ChatMessageList.Contains(chatDetails)) {
			defeat.gameObject.SetActive (true);
		}


        CommonUseInfo(chatItem, chatDetails, true);
    }

    /// <summary>
    /// Builds the sender tag from the VIP prefix, league tag and name. For example, vip_level 3
    /// with isActiveVip, league_flag "ABC" and role_name "Hero" give "[FFE91B](vip_name text for
    /// 3)[-][DEB493](ABC)Hero[-]"; with VIP inactive and no league only the colored name is left.
    /// </summary>
    void OnInitOtherChatPrefab(GameObject chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {   
        UILabel currentTime = getElement<UILabel>(chatItem.transform, "currentTime");

        currentTime.gameObject.SetActive(false);

        UILabel nameTag = getElement<UILabel>(chatItem.transform, "name");
        nameTag.text = string.Format("{0}[DEB493]{1}{2}[-]",
            chatDetails.vip_level > 0 && chatDetails.isActiveVip ? string.Format("[FFE91B]({0})[-]",string.Format(I18N.T("vip_name"),chatDetails.vip_level)): string.Empty,   //vip名字
                                                        !string.IsNullOrEmpty(chatDetails.league_flag)?  string.Format("({0})",chatDetails.league_flag) : string.Empty ,       //联盟名字
                                                        chatDetails.role_name);   

        CommonUseInfo(chatItem, chatDetails);

    } 

    /// <summary>
    /// Fills one bubble: timestamp, share icon or plain text, sizing and anchors, then parents it
    /// to the grid at sibling index 0 and binds its taps. The time text is set only for details in
    /// showTimeStamp.
    /// </summary>
    void CommonUseInfo(GameObject chatItem, ChatSytemData.ChatMessageDetails chatDetails, bool myChat = false)
    {
         
        UISprite kingLogo = getElement<UISprite>(chatItem.transform, "kingLogo");
        kingLogo.gameObject.SetActive(false);

        //头像
        UISprite head = getElement<UISprite>(chatItem.transform, "head");

        UILabel translate_Label = getElement<UILabel>(chatItem.transform, "translate_Label");
        translate_Label.gameObject.SetActive(false);

        //显示时间
        UILabel currentTime = getElement<UILabel>(chatItem.transform, "Label_TimeDate");
       
		currentTime.text = !ChatSytemData.Instance.showTimeStamp.Contains(chatDetails)? string.Empty : GetTime(chatDetails.timeStamp.ToString());
  
		ChatLabel chatInfoLabel = getElement<ChatLabel>(chatItem.transform, "info");

        //设置 聊天信息
            head = getElement<UISprite>(chatItem.transform, "share");
            // Only a share is JSON; plain text is not parsed (this LitJson throws on it).
            JsonData data = chatDetails.chatInfo.StartsWith("{") ? JsonMapper.ToObject(chatDetails.chatInfo) : null;
            // share is true for a recognised share flag or any text with a newline. It decides the
            // single-line test below, the -118 anchor skip and the delayed anchor reset.
            bool share = false;
            if (data != null && data.IsObject)
            {

                // GetChatFalg turns the JSON into a flag. A type other than None rewrites chatInfo
                // into an underlined link, where "^" in flagContent becomes a line break, and
                // stores the flag for taps.
                var flag = ChatSytemData.Instance.GetChatFalg(data);
                if (flag.flagType != ChatFlagType.None)
                {
                    shareDictionary[chatDetails.chat_index] = flag;
                    //处理链接问题
                    chatDetails.chatInfo = string.Format("[0a28b6][url=/][u]{0}[-][/url][/u][341600]{1}[-]",
                        flag.flagContent.Replace("^", "\n"),
                        flag.customContent);
                    // SharePosition uses the coordinate icon; every other non-None type uses the
                    // report icon.
                    head.spriteName = flag.flagType == ChatFlagType.SharePosition ? "Icon_zuobiao" : "Icon_zhanbao";
                    head.MakePixelPerfect();
                    chatInfoLabel.color = Color.white;
                    share = true;
                    // The flag is read from shareDictionary at tap time, so a later entry under
                    // the same index is the one used.
                    UIEventListener.Get(head.gameObject).onClick = delegate(GameObject go)
                    {  
                        OnFlagParse(shareDictionary[chatDetails.chat_index], chatDetails.role_id);
                    };
                    // Own bubbles stretch their background 22 units past the icon's left edge;
                    // others start the text right after the icon's width.
                    if (myChat)
                    {
                        head.rightAnchor.absolute = 0;
                        UISprite back = getElement<UISprite>(chatItem.transform, "back");
                        back.leftAnchor.target = head.transform;
                        back.leftAnchor.absolute = -22;
                    }
                    else
                    {
                        chatInfoLabel.leftAnchor.target = head.transform;
                        chatInfoLabel.leftAnchor.absolute = (int)head.localSize.x;
                    }
                }
            }
            else
            {
                head.gameObject.SetActive(false);
            }
            // Multi-line plain text gets the same first-line check as shares.
            if (chatDetails.chatInfo.Contains("\n")) share = true;
        chatInfoLabel.spacingY = 0;  
        //判断单行是否超长
        if (share)
        {    
            // The first line is measured alone. If it is taller than fontSize it already wraps
            // (for example, 48 high with fontSize 24), so share is cleared and the line counts as
            // long text.
            chatInfoLabel.text = chatDetails.chatInfo.Split('\n')[0];       
            chatInfoLabel.UpdateNGUIText();
            var y = chatInfoLabel.localSize;
            if (y.y > chatInfoLabel.fontSize)
                share = false;
        }
        chatInfoLabel.text = chatDetails.chatInfo;
        chatInfoLabel.alignment = NGUIText.Alignment.Left;
        chatInfoLabel.UpdateNGUIText();
        var size = chatInfoLabel.localSize;
        // Text that fits in one line resizes freely and drops one side's anchor: the left for own
        // bubbles, the right for others, so the bubble shrinks to fit its text.
        if (size.y <= chatInfoLabel.fontSize)
        {
            chatInfoLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
            if (myChat)
                chatInfoLabel.leftAnchor.target = null;
            else
                chatInfoLabel.rightAnchor.target = null;
        }
        chatInfoLabel.ShowEmotionLabel(chatDetails.chatInfo, face);

        //是我自己的聊天内容
        if (myChat)
        {
            // Own long text that wraps is pulled in to -118 on the right; shares and multi-line
            // text whose first line fits are left out.
            if (chatInfoLabel.localSize.y > chatInfoLabel.fontSize && !share)
            {  
                    chatInfoLabel.rightAnchor.absolute = -118; 
            }
        }

	    // Measuring above uses spacing 0; spacing 5 applies only for display.
	    chatInfoLabel.spacingY = 5;

        // For shares, 0.18 s later the anchors are recomputed once, then set to update only on
        // enable, and the label resizes freely; the null test covers a bubble destroyed before
        // then.
        TimerMgr.Instance.AddTimer(()=> {
            if (share)
            {
                if (chatInfoLabel)
                {
                    chatInfoLabel.ResetAndUpdateAnchors();
                    chatInfoLabel.updateAnchors = UIRect.AnchorUpdate.OnEnable;
                    chatInfoLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
                }
            }
            return false;
        }, 0.18f,0,0);
        
       
        // false keeps the prefab's local layout, and index 0 makes the newest bubble the first
        // child the table lays out.
        chatItem.transform.SetParent(gridTable.transform, false);

        chatItem.transform.SetSiblingIndex(0);
           
        BindChatEvent(chatItem.transform, chatDetails);
       
    }

    /// <summary>
    /// A tap on the background first checks for a link under the pointer and, if a share is stored,
    /// runs it. Otherwise, unless the sender is the system (id 0), it opens the tools popup for
    /// this bubble.
    /// </summary>
    void BindChatEvent(Transform chat, ChatSytemData.ChatMessageDetails chatDetails)
    {
        UIEventListener.Get(chat.Find("back").gameObject).onClick = delegate(GameObject go)
        {
            if (!string.IsNullOrEmpty(chat.Find("info").GetComponent<UILabel>().GetUrlAtPosition(UICamera.lastWorldPosition)))
            {
                if (shareDictionary.ContainsKey(chatDetails.chat_index))
                {
                    OnFlagParse(shareDictionary[chatDetails.chat_index],chatDetails.role_id);
                    return;
                }
            }
            //系统消息
            if (chatDetails.role_id == 0)
                return;
            // Copy is disabled for shares, whose chatInfo has become link markup.
            copyButton.isEnabled = !shareDictionary.ContainsKey(chatDetails.chat_index);
            // The popup is first placed at the bubble's "tools" point, then moved under the
            // closeTools overlay keeping its world position, so it appears beside the bubble but
            // above the list.
            chatTools.transform.SetParent(chat.Find("tools"), false);
            chatTools.transform.SetParent(closeTools, true);
            closeTools.gameObject.SetActive(true);
            updateChat = false;
            selectBubble = chatDetails;

            shieldLabel.text = !ChatSytemData.Instance.shieldUserList.Contains(selectBubble.role_id)? I18N.T("chat_18"):I18N.T("chat_15");


            // Mailing or blocking oneself is disabled.
            if (chatDetails.role_id == DataMgr.Instance.UserData.UserID)
            {
                email.isEnabled = false;
                shield.isEnabled = false;
            }
            else
            {
                email.isEnabled = true;
                shield.isEnabled = true;
            }
        };

		// Tapping the avatar opens that player's profile, except for system messages.
		UIEventListener.Get (chat.Find("head").gameObject).onClick =delegate(GameObject go) {
			if(chatDetails.role_id == 0)
				return;
			UIMgr.Instance.Open(EUIPage.UI_PlayerInfo, chatDetails.role_id);
		};




    }

    /// <summary>
    /// 些许方案 老板喜欢动效 现在这些没有用
    /// </summary>
    /// <param name="chatItem"></param>
    void UpdateAchor(GameObject chatItem)
    {
        UIWidget[] widgets = chatItem.GetComponentsInChildren<UIWidget>(true);
        for (int i = 0, max = widgets.Length; i < max; i++)
        {
            UIWidget widget = widgets[i];         
            widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
            widget.UpdateAnchors();
            TimerMgr.Instance.AddTimer(() =>
            {
                if (!widget)
                    return false;
                widget.updateAnchors = UIRect.AnchorUpdate.OnEnable;
                return false;
            }, 0.18f, 0, 0);
        }
    }

    void OpenFriendUI(GameObject go)
    {
    }

    /// <summary>
    /// timeStamp is seconds since 1970-01-01. Appending seven zeros multiplies by 10^7 to get
    /// 100-ns ticks, which are added to the epoch shifted into local time. Under UTC+8, "86400"
    /// gives "1970/1/2 08:00", and "0" or an empty string gives "".
    /// </summary>
    string GetTime(string timeStamp)
    {
        if (string.IsNullOrEmpty(timeStamp) || int.Parse(timeStamp) == 0)
            return string.Empty;

        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

        long lTime = long.Parse(timeStamp + "0000000");

        TimeSpan toNow = new TimeSpan(lTime);

        return startTime.Add(toNow).ToString(@"yyyy/M/d HH:mm",
            System.Globalization.DateTimeFormatInfo.InvariantInfo);

    }

    /// <summary>
    /// 切换 部落 频道
    /// </summary>
    void SwitChatTypeByAlliance() 
    {
        // Without a league, the user is sent to the join popup if HadJoinAlliance is false, or
        // gets a notice and is switched back to Kingdom; in both cases chatType stays unchanged.
        if (!allianceButton.value)
            return;
        if (DataMgr.Instance.UserData.LeagueID <= 0)
        {
            if (!NetMgr.Instance.UINetAlliaceMsg.HadJoinAlliance())
            {
				DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.ChatSystem;
				UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop);
			}
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("chat_3"));
				kingdomButton.value = true;
                kingdomButton.transform.GetComponent<UIToggledObjects>().activate[0].SetActive(true);
            }
            return;
        }
        // The input cover shows while NewName is false; the grid is then rebuilt and other
        // listeners are told of the switch.
        mask.gameObject.SetActive(!ChatSytemData.Instance.NewName);
        ChatSytemData.Instance.chatType = ChatMessageType.Alliance;  

        GetHistoryChatDetails(); 
        EventMgr.Instance.DispatchEvent(new CoreEvent<ChatMessageType>(ECoreEventType.EID_Chat_Switch, ChatMessageType.Alliance));
    }

    /// <summary>
    /// 切换 国家 频道
    /// </summary>
    void SwitChatTypeByKingdon() 
    {
        if (!kingdomButton.value)
            return;
        // Covered when the level is too low or NewName is false; for example, level 5 against
        // chat_level 10 shows the cover.
        mask.gameObject.SetActive(DataMgr.Instance.UserData.Level < ChatSytemData.Instance.chatLimit.chat_level || !ChatSytemData.Instance.NewName);
        ChatSytemData.Instance.chatType = ChatMessageType.Kingdom;
        GetHistoryChatDetails();
        EventMgr.Instance.DispatchEvent(new CoreEvent<ChatMessageType>(ECoreEventType.EID_Chat_Switch, ChatMessageType.Kingdom));
    }

    /// <summary>
    /// 发送聊天内容
    /// </summary>
    void SendChatDetails(GameObject go)
    {
        //检测 是否有 新人聊天 权限
        if (!ChatSytemData.Instance.CheckSendCondition())
            return;
        var content = UIUsefulTool.FilterSensitiveWord(chatInput.value);
        // Spaces and the literal two-character sequences \n, \t and \r are removed only for the
        // emptiness test; the text sent is the filtered content as is. For example, "   " clears
        // the input and sends nothing.
        var contentReplace = content.Replace("\\n", string.Empty).Replace(" ", string.Empty).Replace("\\t", string.Empty).Replace("\\r",string.Empty);
        if (string.IsNullOrEmpty( contentReplace))
        {
            chatInput.value = string.Empty;
            return;
        }
        
        ChatSytemData.ChatRequestDetails details = new ChatSytemData.ChatRequestDetails
        {
            chatContent = content, 
            chatType = ChatSytemData.Instance.chatType,
            index = ChatSytemData.Instance.Index,
            role_name = string.Empty,
            timeStamp = ConvertDateTimeInt(DateTime.Now)
        };

        CreateSendChatResult(details);
        ChatSytemData.Instance.Send_Chat_Request(details);
        chatInput.value = string.Empty;
    }

    /// <summary>
    /// Trims the input to 150 UTF-8 bytes after every change, as the copy button does; 60 Chinese
    /// characters (180 bytes) become 50.
    /// </summary>
    void GetChatDetails(GameObject go)
    {
        chatLabel.ShowEmotionLabel(chatInput.value, face);
        int maxLength = 150;
        int currLength = Encoding.UTF8.GetBytes(chatInput.value).Length;

        if (currLength > maxLength)
        {
            chatInput.value = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(chatInput.value), 0, 150);
        }
    }


    /// <summary>
    /// checkTimer is true here, so CheckChatTimer runs before the time label is refreshed.
    /// </summary>
    void SendChatResult(CoreEvent<ChatSytemData.ChatRequestDetails> detailses)
    {
        ChatSytemData.ChatRequestDetails content = detailses.Data;
        CreateSendChatResult(content,true);
    }

    /// <summary>
    /// Turns a request into message details. If a bubble for its index exists, only the time label
    /// is refreshed and the defeat button hidden, with no repositioning. Otherwise a bubble is
    /// created and the table is laid out 0.18 s later.
    /// </summary>
    void CreateSendChatResult(ChatSytemData.ChatRequestDetails detailse, bool checkTimer =false)
    {
        ChatSytemData.ChatMessageDetails details = ChatSytemData.Instance.GetChatMessageDetails(detailse);
        if (checkTimer)
        {
           ChatSytemData.Instance.CheckChatTimer(details);             
        }
        if (prefabDictionary.ContainsKey(detailse.index))
        {
			UILabel currentTime = getElement<UILabel>(prefabDictionary[detailse.index].transform, "Label_TimeDate");
			currentTime.text = !ChatSytemData.Instance.showTimeStamp.Contains(details)? string.Empty : GetTime(details.timeStamp.ToString());
            prefabDictionary[detailse.index].Find("defeat").gameObject.SetActive(false);
            return;
        }
        else
        {
            CreateChatPrefab(details);
        }
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!gridTable)
                return false;
            gridTable.Reposition();
            return false;
        }, 0.18f, 0, 0);
    }


    /// <summary>
	/// 移除发送失败的数据后重排
    /// </summary>
	void RemoveChatPrefab(CoreEvent<List<ChatSytemData.ChatMessageDetails>> chatDetails)
    {
        // Does nothing before Open has created the map. Only the local user's bubbles, the ones in
        // prefabDictionary, are destroyed.
        if (chatDetails.Data == null || chatDetails.Data.Count <= 0 || prefabDictionary==null) return;
        for (int i = 0, max = chatDetails.Data.Count; i < max; i++)
        {
            if (prefabDictionary.ContainsKey(chatDetails.Data[i].chat_index))
            {
                if (prefabDictionary[chatDetails.Data[i].chat_index] != null)
                    DestroyImmediate(prefabDictionary[chatDetails.Data[i].chat_index].gameObject);
                prefabDictionary.Remove(chatDetails.Data[i].chat_index);
            }
        }

		 OnCloseTools ();
    }

    /// <summary>
    /// Seconds from the local-time epoch to time, the inverse of GetTime; for example, one day
    /// after the epoch gives 86400.
    /// </summary>
    int ConvertDateTimeInt(DateTime time)
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        return (int)(time - startTime).TotalSeconds;
    }

    /// <summary>
    /// Draws only the newest cached message, and CreateChatPrefab drops it if it belongs to the
    /// other channel. While the popup is open the bubble is still added, but the table is not
    /// repositioned.
    /// </summary>
    void OnUpChatInfo(CoreEvent<List<ChatSytemData.ChatMessageDetails>> e)
    {
        var list = ChatSytemData.Instance.ChatMessageList;
        if (list.Count <= 0)
            return;
        CreateChatPrefab(list[list.Count - 1]);
        if (!updateChat)
            return;
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!gridTable)
                return false;
            gridTable.Reposition();
            return false;
        }, 0.18f, 0, 0);
    }

    /// <summary>
    /// 1 is the resend button's result; the existing bubble is then updated through SendChatResult.
    /// </summary>
    void OnAgainSendMesg(int ret)
    {
        if (ret == 1)
        {
            ChatSytemData.Instance.Send_Chat_Request(anewDetails);
        }
    }

    void OnCloseTools()
    {
		// RemoveChatPrefab can call this before OnInit has filled the fields.
		if (chatTools == null)
			return;
        updateChat = true;
        // Returns the popup to its holder, resets its position, clears the selection and resumes
        // repositioning.
        chatTools.transform.SetParent(tools, false);
        closeTools.gameObject.SetActive(false);
        chatTools.transform.localPosition = Vector3.zero;
        selectBubble = new ChatSytemData.ChatMessageDetails();
        gridTable.Reposition();
    }

    /// <summary>
    /// SharePosition moves to the shared coordinates and closes the chat; WarCommunique requests
    /// the report by id and sender; other types do nothing.
    /// </summary>
    void OnFlagParse(ChatSytemData.ChatFlag chatFlag,ulong role_id)
    {
        switch (chatFlag.flagType)
        {
            case ChatFlagType.SharePosition:
                UnityEngineExtends.Click_Btn_GotoTar(chatFlag.position.king, chatFlag.position.x, chatFlag.position.y, true);
                Close();
                break;
            case ChatFlagType.WarCommunique:
                ChatSytemData.Instance.Send_Chat_WarWold_Request(chatFlag.warWoldId,role_id);
                break;
        }
    }

    /// <summary>
    /// Run on Role_Rename: hides the rename dialog child and the cover so the input can be used.
    /// </summary>
    void CloseMask()
    {
        mask.GetChild(0).gameObject.SetActive(false);
        mask.gameObject.SetActive(false);
    }
    #endregion

}
