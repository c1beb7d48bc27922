/*
 * Lists the mails of one category, passed as an int in the page data, as rows cloned from a
 * template into a grid. The player can open, select, mark read and delete these mails. Mail
 * headers come from the shared EmailDataMgr.m_Enter_Email_list. Each row is keyed in m_Email_show
 * by its index in that list, and that index stays fixed even after other rows are removed. Server
 * operations go through UINetEmailMsgNew, and answers arrive through the static op_emial_by_state
 * event. Each handler subscribes to that event just before its request and removes itself when
 * called. The detail page reports reads, deletions, reward claims and collection changes back
 * through core events that carry the row index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 邮件 进入界面  ===================================================================================
/// </summary>
public class UIEmail_ReadEnter : UIBase
{
    private readonly string UIAssetName = "Email_ReadEnterUI";

    /// <summary>
    /// Row objects by index in m_Enter_Email_list. An entry is removed when its row is deleted, but
    /// the indexes of the remaining rows never shift.
    /// </summary>
    private Dictionary<int, Email_ReadReter_Item> m_Email_show = new Dictionary<int, Email_ReadReter_Item>();

    /// <summary>
    /// Every selected index in edit mode. The two lists below split the selection into unread
    /// mails, which can be marked read, and read mails, which can be deleted.
    /// </summary>
    private List<int> m_Email_choicelist = new List<int>();
    private List<int> m_EmailUnRead_choicelist = new List<int>();
    private List<int> m_EmailDelete_choicelist = new List<int>();
    /// <summary>
    /// Indexes sent in the pending batch delete. They are kept until Delete_mail_callback removes
    /// their rows.
    /// </summary>
    private List<int> Delete_email_list = new List<int>();

    private UIButton m_EditorEmail_button;
    private UILabel m_lbl_title;
    private Transform m_GridAll;

    private GameObject m_EmailItem;
    private GameObject m_des1;
    private UILabel m_des1_Title;
    private UILabel m_des1_Body;
    private GameObject m_des2;
    private UILabel m_des2_Title;
    private UILabel m_des2_Count;
    private UISprite m_des2_resIcon;
    private UISprite m_Icon;
    private UISprite m_Icon_Player;
    private UILabel m_lbl_Time;

    private GameObject m_Bottom;
    private GameObject m_Edit_btn;
    private UIButton btn_Delete;
    private UILabel m_lbl_delete;
    private UIButton btn_Readed;
    private UILabel m_lbl_Readed;
    private UIButton btn_Choiced_All;
    private UIButton btn_moreEmail;

    /// <summary>
    /// Category of the listed mails. It is compared with EmailType values and used to build the
    /// title key.
    /// </summary>
    private int m_EmailType;
    private bool m_Edited = false;
    /// <summary>
    /// Whether the last select-all press selected everything; if so, the next press deselects
    /// instead.
    /// </summary>
    private bool m_Choiced_All = false;

    /// <summary>
    /// Number of list entries that already have rows. Init starts from here, so each page load
    /// appends only the new entries.
    /// </summary>
    private int init_email_num = 0;

    /// <summary>
    /// Rows removed since the page opened, whether by deletion or by un-collecting in the saved
    /// list. It is subtracted from init_email_num to give the server paging offset.
    /// </summary>
    private int m_cur_Delete = 0;

    /// <summary>
    /// 记录当前位置，用于刷新单个Item
    /// </summary>
    private int m_edit_num = 0; 

    public UIEmail_ReadEnter() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName); 
    }

    protected override void onLoadRes(System.Collections.Generic.List<GameObject> gos)
    {
        base.onLoadRes(gos);
       
    }

    #region 基类方法

    protected override void addEventListener()
    {
        // Every event carries an index into m_Enter_Email_list, which the handlers use as the
        // m_Email_show key.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Readed_email_byid, Readed_email_byid);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Delete_email_byid, Delete_email_byid);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Collect_email_byid, Collect_email_byid);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_DeCollect_email_byid, DeCollect_email_byid);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Get_email_Gift_byid, Get_email_Gift_byid);
    }

    protected override void fillContent()
    {
        // The page data must be the boxed category number; any other type makes the unboxing
        // throw.
        m_EmailType = (int)m_Data;

        InitFields();
    }

    protected override void afterFillContent()
    {
        // The category overview stays hidden while this list is open, and OnClosePanel shows it
        // again.
        UIMgr.Instance.Hide(EUIPage.UI_Email_Total);
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Readed_email_byid, Readed_email_byid);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Delete_email_byid, Delete_email_byid);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Collect_email_byid, Collect_email_byid);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_DeCollect_email_byid, DeCollect_email_byid);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Get_email_Gift_byid, Get_email_Gift_byid);
    }

    public override void Dispose()
    {
        // The shared header list is emptied so it no longer holds this category's mails after the
        // page closes.
        DataMgr.Instance.EmailDataMgr.m_Enter_Email_list.Clear();
        // Every server callback is removed in case its response has not arrived yet. The event is
        // static and would otherwise still call into this disposed page.
        UIMsgEmailNew.op_emial_by_state -= Delete_mail_callback;
        UIMsgEmailNew.op_emial_by_state -= Set_mailReaded_callback;
        UIMsgEmailNew.op_emial_by_state -= Init_mail_callback;
        UIMsgEmailNew.op_emial_by_state -= Delete_callback;
        // Resetting the mode keeps pages opened later from acting as part of the saved or sent
        // list.
        UIMsgEmailNew.isCollect_Model = 0;

        m_EditorEmail_button = null;
        m_lbl_title = null;
        m_GridAll = null;
        m_EmailItem = null;
        m_Bottom = null;
        m_Edit_btn = null;
        btn_Delete = null;
        m_lbl_delete = null;
        btn_Readed = null;
        m_lbl_Readed = null;
        btn_Choiced_All = null;
        btn_moreEmail = null;

        m_Email_show = null;
        m_Email_choicelist = null;
        m_EmailUnRead_choicelist = null;
        m_EmailDelete_choicelist = null;
        base.Dispose();
    }
    #endregion

    #region private
    private void InitFields()
    {
        //返回
        setButtonClickEvent(this.getElement<UIButton>("Title/btn_Back"), this, "OnClosePanel");
        m_EditorEmail_button = getChild("Title/btn_EditorEmail").GetComponent<UIButton>();
        setButtonClickEvent(m_EditorEmail_button, this, "Change_Edit_state");
        m_lbl_title = getChild("Title/lbl_Title").GetComponent<UILabel>();
        //邮件列表
        m_GridAll = getChild("EmailPanel/Grid_All");
        //邮件Itme
        m_EmailItem = getChild("EmailItem").gameObject;
        // The template's child labels and icons are cached once. InitEmailItem fills them for each
        // mail and then clones the template, so each clone starts with that mail's content.
        m_des1 = m_EmailItem.transform.FindChild("des1").gameObject;
        m_des1_Title = this.getElement<UILabel>(m_des1.transform, "lbl_Title");
        m_des1_Body = this.getElement<UILabel>(m_des1.transform, "lbl_body");
        m_des2 = m_EmailItem.transform.FindChild("des2").gameObject;
        m_des2_Title = this.getElement<UILabel>(m_des2.transform, "lbl_Title");
        m_des2_Count = this.getElement<UILabel>(m_des2.transform, "lbl_count");
        m_des2_resIcon = this.getElement<UISprite>(m_des2.transform, "spr_icon");
        m_Icon = this.getElement<UISprite>(m_EmailItem.transform, "Icon");
        m_Icon_Player = this.getElement<UISprite>(m_EmailItem.transform,"IconPlayer");
        m_lbl_Time = this.getElement<UILabel>(m_EmailItem.transform, "lbl_time");
        // The template itself stays hidden in the page.
        m_EmailItem.SetActive(false);
        //底部
        m_Bottom = getChild("Bottom").gameObject;
        m_Edit_btn = m_Bottom.transform.FindChild("Edit_btn").gameObject;
        btn_Delete = m_Edit_btn.transform.FindChild("btn_Delete").GetComponent<UIButton>();
        m_lbl_delete = btn_Delete.transform.FindChild("Lable").GetComponent<UILabel>();
        // The count badges stay hidden until something is selected.
        m_lbl_delete.gameObject.SetActive(false);
        btn_Readed = m_Edit_btn.transform.FindChild("btn_Readed").GetComponent<UIButton>();
        m_lbl_Readed = btn_Readed.transform.FindChild("Lable").GetComponent<UILabel>();
        m_lbl_Readed.gameObject.SetActive(false);
        btn_Choiced_All = m_Edit_btn.transform.FindChild("btn_ChoiceAll").GetComponent<UIButton>();
        btn_moreEmail = m_Bottom.transform.FindChild("btn_MoreEmail").GetComponent<UIButton>();
        getElement<UILabel>(btn_moreEmail.transform,"Lable").text = I18N.T("mail_more");
        m_Edit_btn.SetActive(false);

        setButtonClickEvent(btn_Delete, this, "OnDelete_mail");
        setButtonClickEvent(btn_Readed, this, "Set_mail_Readed");
        setButtonClickEvent(btn_Choiced_All, this, "Set_Allmail_Choiced");
        setButtonClickEvent(btn_moreEmail, this, "Get_More_Email");

        // isCollect_Model is static and read by the detail pages: 2 marks the saved list and 1 the
        // sent list. Other categories leave it unchanged, and Dispose resets it to 0.
        if (m_EmailType == (int)EmailType.save_type) { UIMsgEmailNew.isCollect_Model = 2; }
        else if (m_EmailType == (int)EmailType.self_Send_Email) { UIMsgEmailNew.isCollect_Model = 1; }

        // The title key is built from the category number; for example, category 3 gives
        // mail_type_3.
        m_lbl_title.text = I18N.T(string.Format("mail_type_{0}", m_EmailType));

        Init();
    }

    private void Init()
    {
        // Only entries from init_begin on are new, because earlier ones already have rows.
        int init_begin = init_email_num;
        DataMgr.Instance.whetherOpenSpacePage(DataMgr.Instance.EmailDataMgr.m_Enter_Email_list.Count, "mail_info", true, -95f);
        for (int i = init_begin; i < DataMgr.Instance.EmailDataMgr.m_Enter_Email_list.Count; i++)
        {
            InitEmailItem(DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[i],i);
            init_email_num++;
        }

        // Hides the load-more button once every mail on the server for this category has a row,
        // for example 20 loaded of 20.
        if (init_email_num >= DataMgr.Instance.EmailDataMgr.m_Enter_total_email)
        {
            btn_moreEmail.gameObject.SetActive(false);
        }

        // The grid is laid out again so the new rows take their places.
        m_GridAll.GetComponent<UIGrid>().Reposition();
    }

    private void InitEmailItem(Email_Title_Info emailinfo_list,int num) 
    {
        // Both layouts are hidden first because the template is shared and still holds the
        // previous mail's state.
        m_des1.SetActive(false);
        m_des2.SetActive(false);

        // Gather mails show a resource icon and an amount: with the N0 format, res_Count 12500
        // becomes +12,500 with group separators. Other mails show the title and a body shortened
        // by getStr.
        if (emailinfo_list.m_type == EmailType.gather_email) 
        {
            m_des2_Title.text = emailinfo_list.email_title;
            m_des2_Count.text = string.Format("+{0:N0}", emailinfo_list.res_Count);
            m_des2_resIcon.spriteName = ConfigMgr.Instance.getValue(emailinfo_list.res_Id, "icon", "item_bag");

            m_des2.SetActive(true);
        }
        else
        { 
            m_des1_Title.text = emailinfo_list.email_title;
            m_des1_Body.text = emailinfo_list.email_content.getStr(32, "...");

            m_des1.SetActive(true);
        }

        // Private, league and self-sent mails put their icon in the player slot and blank the
        // other slot. The other mail types do the opposite, so a clone never shows both icons.
        if (emailinfo_list.m_type == EmailType.private_email || emailinfo_list.m_type == EmailType.league_email || emailinfo_list.m_type == EmailType.self_Send_Email)
        {
            m_Icon_Player.spriteName = emailinfo_list.email_Icon;
            m_Icon.spriteName = " ";
        }
        else 
        {
            m_Icon.spriteName = emailinfo_list.email_Icon;
            m_Icon_Player.spriteName = " ";
        }

        m_lbl_Time.text = DateTimeUtil.GetServerTime(emailinfo_list.time_stamp.ToString()).ToString("MM/dd/yyyy HH:mm:ss");

        // The clone is made after the template is filled, so it keeps this mail's texts and icons.
        // The four children found below belong to this clone.
        GameObject email_iteml = UnityEngine.Object.Instantiate(m_EmailItem) as GameObject;
        GameObject isRead = email_iteml.transform.FindChild("spr_isRead").gameObject;
        GameObject isGift = email_iteml.transform.FindChild("Icon_gift").gameObject;
        GameObject Choice_Bg = email_iteml.transform.FindChild("Choice_Bt").gameObject;
        GameObject Choice_Btn = Choice_Bg.transform.FindChild("spr_icon").gameObject;

        // get_reward 0 means the reward has not been claimed yet, so the gift icon shows.
        // Get_email_Gift_byid sets it to 1.
        if (emailinfo_list.get_reward == 0) { isGift.SetActive(true); }
        else { isGift.SetActive(false); }

        isRead.SetActive(!emailinfo_list.isReaded);

        UIUsefulTool.SetGridChild(email_iteml, m_GridAll, true);
        // The click handler is bound by name with the row index as its argument, so renaming
        // GetEmailDetailInfo breaks row clicks.
        EventDelegate ed = new EventDelegate(this, "GetEmailDetailInfo");
        ed.parameters[0] = new EventDelegate.Parameter(num);
        email_iteml.GetComponent<UIButton>().onClick.Add(ed);

        Email_ReadReter_Item readIteml = new Email_ReadReter_Item(email_iteml,isRead,isGift,Choice_Bg,Choice_Btn);
        // An existing entry for the same index is replaced rather than added a second time.
        if (!m_Email_show.ContainsKey(num))
        {
            m_Email_show.Add(num, readIteml);
        }
        else
        {
            m_Email_show[num] = readIteml;
        }
    }

    private void GetEmailDetailInfo(int _num) 
    {
        // In edit mode a click toggles the row's selection instead of opening the mail.
        if (m_Edited)
        {
            if (m_Email_show.ContainsKey(_num) && m_Email_show[_num] != null) 
            {
                if (m_Email_show[_num].Choice_Btn.activeSelf) { DeleteChoiced_Item(_num); }
                else { AddChoiced_Item(_num);  }
         
            }

            return;
        }

        // Outside edit mode the row index is sent along with the mail id. Later events about this
        // mail name its row by that index.
        NetMgr.Instance.UINetEmailMsgNew.Get_mail_Data_Ex_request(DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[_num].email_id,_num);
    }

    #endregion

    #region 按钮事件

    private void Change_Edit_state(GameObject go) 
    {
        // Entering or leaving edit mode always starts with an empty selection.
        m_Email_choicelist.Clear();
        m_EmailUnRead_choicelist.Clear();
        m_EmailDelete_choicelist.Clear();

        if (m_Edited)
        {
            m_EditorEmail_button.normalSprite = "Spr_YouJian_BianJi";

            // The load-more button returns only if more mails remain on the server.
            if (init_email_num < DataMgr.Instance.EmailDataMgr.m_Enter_total_email) 
            { 
                btn_moreEmail.gameObject.SetActive(true); 
            }

            m_Edit_btn.SetActive(false);

            foreach (Email_ReadReter_Item _emailiteml in m_Email_show.Values)
            {
                _emailiteml.Choice_Bg.SetActive(false);
                _emailiteml.Choice_Btn.SetActive(false);
            }
        }
        else 
        {
            // Entering edit mode shows an empty checkbox on every row and hides paging, so no new
            // rows arrive while selecting.
            m_EditorEmail_button.normalSprite = "Spr_YouJian_Bianjiwancheng";

            btn_moreEmail.gameObject.SetActive(false);

            m_Edit_btn.SetActive(true);

            foreach(Email_ReadReter_Item _emailiteml in m_Email_show.Values)
            {
                _emailiteml.Choice_Bg.SetActive(true);
                _emailiteml.Choice_Btn.SetActive(false);
            }
        }

        m_Edited = !m_Edited;
    }

    private void AddChoiced_Item(int _num) 
    {
        m_Email_show[_num].Choice_Btn.SetActive(true);
        m_Email_choicelist.Add(_num);

        // Read mails count toward deletion and unread ones toward marking read, and each group has
        // its own badge.
        if (DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[_num].isReaded)
        { 
            m_EmailDelete_choicelist.Add(_num);
            m_lbl_delete.gameObject.SetActive(true);

            m_lbl_delete.text = (m_EmailDelete_choicelist.Count).ToString();
        }
        else 
        {  
            m_EmailUnRead_choicelist.Add(_num);
            m_lbl_Readed.gameObject.SetActive(true);

            m_lbl_Readed.text = (m_EmailUnRead_choicelist.Count).ToString();
        }
    }

    private void DeleteChoiced_Item(int _num) 
    {
        m_Email_show[_num].Choice_Btn.SetActive(false);

        // The guard keeps an index that was not selected from changing the counts.
        if (m_Email_choicelist.Remove(_num))
        {
            if (DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[_num].isReaded)
            {
                m_EmailDelete_choicelist.Remove(_num);
                m_lbl_delete.text = (m_EmailDelete_choicelist.Count).ToString();
                if (m_EmailDelete_choicelist.Count <= 0) { m_lbl_delete.gameObject.SetActive(false); }
            }
            else
            {
                m_EmailUnRead_choicelist.Remove(_num);
                m_lbl_Readed.text = (m_EmailUnRead_choicelist.Count).ToString();
                if (m_EmailUnRead_choicelist.Count <= 0) { m_lbl_Readed.gameObject.SetActive(false); }
            }
        }
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="go"></param>
    private void OnDelete_mail(GameObject go) 
    {
        if (m_EmailDelete_choicelist.Count > 0)
        {
            List<string> op_delete_emial = new List<string>();

            // HaveGifts stays true only when every selected read mail still has an unclaimed
            // reward; in that case only a notice is shown. Example: if read rows 3, 5 and 7 are
            // selected and only 5 is unclaimed, 3 and 7 are sent for deletion and 5 stays
            // selected.
            bool HaveGifts = true;
            for (int i = 0; i < m_EmailDelete_choicelist.Count; i++)
            {
                // Mails with an unclaimed reward (get_reward 0) are skipped and never deleted
                // here.
                if (DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[m_EmailDelete_choicelist[i]].get_reward != 0)
                {
                    HaveGifts = false;
                    op_delete_emial.Add(DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[m_EmailDelete_choicelist[i]].email_id);

                    Delete_email_list.Add(m_EmailDelete_choicelist[i]);
                }
            }

            // The indexes being deleted leave the read selection now, before the response arrives,
            // so the badge set in the callback counts only what remains.
            for (int i = 0; i < Delete_email_list.Count; i++)
            {
                m_EmailDelete_choicelist.Remove(Delete_email_list[i]);
            }

            if (HaveGifts)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("mail_26"));
            }
            else
            {
                UIMsgEmailNew.op_emial_by_state += Delete_mail_callback;
                // Operation code 2 is deletion, as in Delete_email_byid; Set_mail_Readed sends
                // code 1.
                NetMgr.Instance.UINetEmailMsgNew.Op_mail_EX_request(op_delete_emial, 2);
            }
        }
    }

    private void Delete_mail_callback(List<string> un_op_emial)
    {
        // The handler removes itself first, so it runs for one response only.
        UIMsgEmailNew.op_emial_by_state -= Delete_mail_callback;

        // The offset grows by the number deleted. For example, with 20 rows loaded and 3 deleted,
        // the next page request starts at server offset 17.
        m_cur_Delete += Delete_email_list.Count;
        for (int i = 0; i < Delete_email_list.Count; i++)
        {
            // Rows are destroyed and their keys removed, but m_Enter_Email_list keeps its entries,
            // so the remaining indexes stay valid.
            MonoBehaviour.Destroy(m_Email_show[Delete_email_list[i]].email_iteml);
            m_Email_show.Remove(Delete_email_list[i]);
            m_Email_choicelist.Remove(Delete_email_list[i]);           
        }

        Delete_email_list.Clear();
        if (m_EmailDelete_choicelist.Count == 0)
        {
            m_lbl_delete.gameObject.SetActive(false);
        }
        else 
        {
            m_lbl_delete.text = (m_EmailDelete_choicelist.Count).ToString();
        }

        // A grid relayout is requested to close the gaps left by the removed rows.
        m_GridAll.GetComponent<UIGrid>().repositionNow = true;
        // With fewer than 10 rows, another page is requested to refill the list; Get_More_Email
        // only asks if mails remain.
        if (m_Email_show.Count < 10) { Get_More_Email(gameObject); }
    }

    /// <summary>
    /// 已读
    /// </summary>
    /// <param name="go"></param>
    private void Set_mail_Readed(GameObject go) 
    {
        if (m_EmailUnRead_choicelist.Count > 0) 
        {
            List<string> op_readed_emial = new List<string>();
            for (int i = 0; i < m_EmailUnRead_choicelist.Count; i++) 
            {
                // The server receives mail ids, while the selection lists hold row indexes.
                op_readed_emial.Add(DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[m_EmailUnRead_choicelist[i]].email_id);
            }

            UIMsgEmailNew.op_emial_by_state += Set_mailReaded_callback;
            NetMgr.Instance.UINetEmailMsgNew.Op_mail_EX_request(op_readed_emial,1);
        }
    }

    private void Set_mailReaded_callback(List<string> un_op_emial)
    {
        UIMsgEmailNew.op_emial_by_state -= Set_mailReaded_callback;

        // Each newly read mail lowers the global and per-category unread counts;
        // email_unread_num_list is indexed by category minus 1, the saved category (100) by the
        // last slot.
        for (int i = 0; i < m_EmailUnRead_choicelist.Count; i++)
        {
            // Mails are marked read locally only after the server has answered.
            DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[m_EmailUnRead_choicelist[i]].isReaded = true;
            EmailDataMgr.Unread_Email_num--;
            DataMgr.Instance.EmailDataMgr.email_unread_num_list[m_EmailType == (int)EmailType.save_type
                ? EmailDataMgr.Email_Type_Count - 1 : m_EmailType - 1]--;

            m_Email_show[m_EmailUnRead_choicelist[i]].isRead.SetActive(false);
            // Each newly read mail becomes deletable, so it moves into the delete selection and
            // its badge.
            m_EmailDelete_choicelist.Add(m_EmailUnRead_choicelist[i]);
        }

        m_EmailUnRead_choicelist.Clear();
        m_lbl_Readed.gameObject.SetActive(false);

        m_lbl_delete.gameObject.SetActive(true);
        m_lbl_delete.text = (m_EmailDelete_choicelist.Count).ToString();
    }

    /// <summary>
    /// 全选
    /// </summary>
    /// <param name="go"></param>
    private void Set_Allmail_Choiced(GameObject go) 
    {
        m_EmailUnRead_choicelist.Clear();
        m_EmailDelete_choicelist.Clear();
        // When everything was selected, this press clears the selection but leaves the empty
        // checkboxes visible for edit mode.
        if (m_Choiced_All)
        {
            if (m_Email_choicelist != null && m_Email_choicelist.Count > 0)
            {
                for (int i = 0; i < m_Email_choicelist.Count; i++)
                {
                    m_Email_show[m_Email_choicelist[i]].Choice_Bg.SetActive(true);
                    m_Email_show[m_Email_choicelist[i]].Choice_Btn.SetActive(false);
                }
            }

            m_Email_choicelist.Clear();
            m_lbl_delete.gameObject.SetActive(false);
            m_lbl_Readed.gameObject.SetActive(false);
        }
        else
        {
            m_Email_choicelist.Clear();
            // Otherwise every shown row is selected and sorted by read state. Example: for rows 0
            // to 4 with 1 and 3 unread, the delete badge shows 3 and the read badge shows 2.
            foreach (var _email in m_Email_show) 
            {
                _email.Value.Choice_Bg.SetActive(true);
                _email.Value.Choice_Btn.SetActive(true);

                m_Email_choicelist.Add(_email.Key);

                if (DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[_email.Key].isReaded)
                {
                    m_EmailDelete_choicelist.Add(_email.Key);
                    m_lbl_delete.gameObject.SetActive(true);

                    m_lbl_delete.text = (m_EmailDelete_choicelist.Count).ToString();
                }
                else
                {
                    m_EmailUnRead_choicelist.Add(_email.Key);
                    m_lbl_Readed.gameObject.SetActive(true);

                    m_lbl_Readed.text = (m_EmailUnRead_choicelist.Count).ToString();
                }
            }
        }

        m_Choiced_All = !m_Choiced_All;
    }

    /// <summary>
    /// 更多邮件
    /// </summary>
    /// <param name="go"></param>
    private void Get_More_Email(GameObject go) 
    {
        // The offset subtracts removed rows, because the server no longer counts those mails.
        if (init_email_num < DataMgr.Instance.EmailDataMgr.m_Enter_total_email)
        {
            UIMsgEmailNew.op_emial_by_state += Init_mail_callback;
            NetMgr.Instance.UINetEmailMsgNew.Get_mail_Title_request((int)m_EmailType, init_email_num - m_cur_Delete,false);
        }
    }

    private void Init_mail_callback(List<string> un_op_emial)
    {
        UIMsgEmailNew.op_emial_by_state -= Init_mail_callback;
        // Init builds rows only for entries past init_email_num, which this response is expected
        // to have appended.
        Init();
    }

    /// <summary>
    /// 标记已读
    /// </summary>
    /// <param name="go"></param>
    private void Readed_email_byid(CoreEvent<int> go)
    {
        // The index must have a row in m_Email_show, since the indexer is used directly.
        m_Email_show[go.Data].isRead.SetActive(false);
    }

    /// <summary>
    /// 删除指定邮件
    /// </summary>
    /// <param name="go"></param>
    private void Delete_email_byid(CoreEvent<int> go)
    {
        // The index is kept in a field because Delete_callback receives only mail ids and needs to
        // know which row to remove.
        m_edit_num = go.Data;

        List<string> op_delete_emial = new List<string>();
        op_delete_emial.Add(DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[go.Data].email_id);
        UIMsgEmailNew.op_emial_by_state += Delete_callback;
        NetMgr.Instance.UINetEmailMsgNew.Op_mail_EX_request(op_delete_emial, 2);
    }

    private void Delete_callback(List<string> un_op_emial)
    {
        UIMsgEmailNew.op_emial_by_state -= Delete_callback;

        // One removed row shifts the server paging offset by one.
        m_cur_Delete++;
        MonoBehaviour.Destroy(m_Email_show[m_edit_num].email_iteml);
        m_Email_show.Remove(m_edit_num);

        m_GridAll.GetComponent<UIGrid>().repositionNow = true;
        if (m_Email_show.Count < 10) { Get_More_Email(gameObject); }
    }

    /// <summary>
    /// 取得指定邮件的奖励
    /// </summary>
    /// <param name="go"></param>
    private void Get_email_Gift_byid(CoreEvent<int> go)
    {
        // The reward is marked claimed locally, which also lets OnDelete_mail delete this mail.
        DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[go.Data].get_reward = 1;
        m_Email_show[go.Data].isGift.SetActive(false);
    }

    /// <summary>
    /// 标记指定邮件为收藏
    /// </summary>
    /// <param name="go"></param>
    private void Collect_email_byid(CoreEvent<int> go)
    {

    }

    /// <summary>
    /// 取消指定邮件的收藏
    /// </summary>
    /// <param name="go"></param>
    private void DeCollect_email_byid(CoreEvent<int> go)
    {
        // Removing a favourite deletes its row only in the saved list, which shows favourited
        // mails.
        if (UIMsgEmailNew.isCollect_Model == 2)
        {
            // This counts as a removed row for the paging offset, the same as a deletion.
            m_cur_Delete++;
            MonoBehaviour.Destroy(m_Email_show[go.Data].email_iteml);
            m_Email_show.Remove(go.Data);

            m_GridAll.GetComponent<UIGrid>().repositionNow = true;
            if (m_Email_show.Count < 10) { Get_More_Email(gameObject); }
        }
    }

    /// <summary>
    ///  关闭
    /// </summary>
    /// <param name="go"></param>
    private void OnClosePanel(GameObject go)
    {
        // The category page is shown again and told which category to refresh before this page
        // closes.
        UIMgr.Instance.Show(EUIPage.UI_Email_Total);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_UpdateEmailItem, m_EmailType));
        Close();

        DataMgr.Instance.CloseSpacePage();
    }
    #endregion
}

/// <summary>
/// 单个邮件Itme ===================================================================================
/// </summary>
public class Email_ReadReter_Item
{
    /// <summary>
    /// The clone placed in the grid. The other fields are its children: the unread dot, the gift
    /// icon, the selection background and the selection mark, whose active state means the row is
    /// selected.
    /// </summary>
    public GameObject email_iteml;
    public GameObject isRead;
    public GameObject isGift;
    public GameObject Choice_Bg;
    public GameObject Choice_Btn;

    public Email_ReadReter_Item(GameObject _item, GameObject r, GameObject g, GameObject bg, GameObject btn)
    {
        email_iteml = _item;
        isRead = r;
        isGift = g;
        Choice_Bg = bg;
        Choice_Btn = btn;
    }
}
