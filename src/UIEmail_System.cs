using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Shows one system, alliance-notice or campaign mail. Layout depends on the mail type and
/// sub-type. It hides the read-enter list while open and shows it again on Dispose.
/// </summary>
public class UIEmail_System : Email_Base
{
    #region //UI
    #region  //ui原件
    //返回按钮
    private UIButton m_Btn_Back;
    //坐标跳转
    private UIButton m_Btn_Linkaddress;
    //删除
    private UIButton m_Btn_Delete;
    //收藏
    private UIButton m_Btn_Collect;
    private UISprite m_spr_Collect;
    //标题
    private UILabel m_lbl_title;
    //时间
    private UILabel m_lbl_time;
    //角色（坐标中心点）
    private UILabel m_Npc_Name;
    //文本
    private UILabel m_lbl_content;
    //奖励按钮
    private UIButton m_btn_Reward;
    //资源板子
    UIWidget m_Wid_Res;
    private Transform m_Grid_Res;
    private Transform m_item_Res;
    #endregion
    //属性
    GameObject attriItem;
    UIGrid m_relic_Grid;



    /// <summary>
    /// Set from m_Data in fillContent. Every handler below dereferences it without a null check, so
    /// they must only run after fillContent.
    /// </summary>
    private Email_System_LNotify_info m_cur_email_info;
    /// <summary>
    /// 当前邮件的唯一编号
    /// </summary>
    private int m_cur_num;

    /// <summary>
    /// 资源类型
    /// </summary>
    private int m_res_type;




    private readonly string UIAssetName = "Email_SystemUI";
    /// <summary>
    /// The layout is built only after the "Email_SystemUI" asset arrives through onLoadRes. The
    /// fields stay null until then.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    #endregion
    protected override void addEventListener()
    {
        // Event 503 is the reward-claim reply. removeEventListener must remove the same handler,
        // or a closed page keeps receiving it.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Email_Get_Reward_Success, Get_Reward_Success);

      
    }
    protected override void fillContent()
    {
        this.m_cur_email_info = m_Data as Email_System_LNotify_info;

        // The per-list mail number is used for delete, star and the 502 refresh. It differs from
        // email_id, which goes to the server.
        this.m_cur_num = this.m_cur_email_info._title.cur_email_num;


        //将每个元件赋于相应的属性
        InitFields();
       
    }
    protected override void handleLanguage()
    {

    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Email_Get_Reward_Success, Get_Reward_Success);
     
    }

    protected override void afterFillContent()
    {
        // The read-enter list is hidden while this page is open. Dispose shows it again before
        // base.Dispose.
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        // The mail reference is cleared before the base teardown, so handlers that fire late would
        // hit null.
        this.m_cur_email_info = null;
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter);
        base.Dispose();
    }



    private void InitFields()
    {
       
     
        //角色（坐标中心点）
        m_Npc_Name = getElement<UILabel>("type_private/lbl_name");
       

        //返回按钮
        m_Btn_Back = getChild("Top_title/Btn_Back").GetComponent<UIButton>();
        //删除按钮
        m_Btn_Delete = getChild("Bottom_bg/Btn_delete").GetComponent<UIButton>();
        this.getElement<UILabel>(this.m_Btn_Delete.transform, "lal_bg").text = I18N.T("ui_report_13");
        //收藏按钮
        m_Btn_Collect = getChild("top_bg/Btn_collect").GetComponent<UIButton>();
        //sprite
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();

        //标题
        m_lbl_title = getChild("top_bg/lbl_title").GetComponent<UILabel>();
        //时间
        m_lbl_time = getChild("top_bg/lbl_time").GetComponent<UILabel>();
        //文本Grid
        Transform gridTrans = getChild("DragPanel/Panel/Grid");
        
        //文本
        m_lbl_content = this.getElement<UILabel>(gridTrans, "lbl_link");
        //奖励按钮
        m_btn_Reward = this.getElement<UIButton>(gridTrans, "Btn_Receive");
        this.getElement<UILabel>(this.m_btn_Reward.transform, "lbl_name").text = I18N.T("tile_info_6");

        m_Wid_Res = this.getElement<UIWidget>(gridTrans, "Res");
        m_Grid_Res = gridTrans.FindChild("Res/Grid");
        m_item_Res = getChild("item");


        //一些事件绑定
        //返回关闭事件
        setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");
        //收藏事件
        setButtonClickEvent(m_Btn_Collect, this, "Collect_email_Btn");
        //删除事件
        setButtonClickEvent(m_Btn_Delete, this, "Delete_email");
        //领奖
        setButtonClickEvent(m_btn_Reward, this, "Get_Gift");


        // In starred-list mode (isCollect_Model == 2) delete is disabled and drawn black, so a
        // starred mail cannot be deleted from here.
        if (UIMsgEmailNew.isCollect_Model == 2)
        {
            m_Btn_Delete.enabled = false;
            m_Btn_Delete.defaultColor= Color.black ;
        }
        //调用其他初始化
        Init();
     

    }

    //初始化
    private void Init()
    {
        UpdatePage();


        // This runs after UpdatePage, so the title and sender labels are written after the body
        // layout.
        Init_Title_From(m_lbl_title, m_cur_email_info._title.email_title, m_Npc_Name, string.Empty, (int)m_cur_email_info._title.m_type, m_cur_email_info._title.Email_Sub_Type);
    }
    //更新页面
    #region
    private void UpdatePage()
    {
        if (m_cur_email_info != null)
        {
            //时间  
            m_lbl_time.text = DateTimeUtil.GetServerTime(m_cur_email_info._title.time_stamp.ToString()).ToString("MM/dd/yyyy HH:mm:ss");
            


            if (m_cur_email_info._title.isCollceted)
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";

            }
            else
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
            }

            if(m_cur_email_info._title.m_type == EmailType.system_email)
            {
                getChild("Top_title/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_1");
                // Sub-types not listed here leave the content label and reward area as they are in
                // the prefab.
                switch ((SystemMailNoticeType)m_cur_email_info._title.Email_Sub_Type)
                {
                    case SystemMailNoticeType.SystemNotice:
                    case SystemMailNoticeType.PrivateNotice:
                    case SystemMailNoticeType.RefusedByAlliance:
                    case SystemMailNoticeType.FirstTip:
                    case SystemMailNoticeType.order_reward:
                    case SystemMailNoticeType.Tarot_Reward:
                    case SystemMailNoticeType.Get_Relic_Notify:
                        this.Init_type_1();
                        InitResour();
                        break;
                    case SystemMailNoticeType.Relic_Email:
                         
                        this.Init_Relic();
                        break;
                    case SystemMailNoticeType.Donate_Rank_Notify:
                        Init_type_3();
                        break;
                }
            }
            else if (m_cur_email_info._title.m_type == EmailType.league_notice)
            {
                getChild("Top_title/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_type_5");
                this.Init_type_1();
                InitResour();
            }
            else if (m_cur_email_info._title.m_type == EmailType.campaign_email)
            {
                getChild("Top_title/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_type_8");
                this.Init_type_1();
                InitResour();
            }
        }
    }

    private void Init_type_1()
    {
        // NGUI colour markup: "[381600]" colours the text and "[-]" ends the colour.
        m_lbl_content.text = string.Format("[{0}]{1}[-]", "381600", m_cur_email_info._dis_content);
    }
    /// <summary>
    /// 坐标跳转类型
    /// </summary>
    private void Init_type_2()
    {
        m_Btn_Linkaddress = m_lbl_content.transform.GetComponent<UIButton>();
        setButtonClickEvent(m_Btn_Linkaddress, this, "Goto_Linkaddress");
        m_Btn_Linkaddress.isEnabled = true;

        //坐标跳转
        string Linkaddress = string.Format("[0A28B6]K:{0} X:{1} Y:{2}[-]", m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
        // The coordinate link is underlined and comes first, followed by the mail body in the body
        // colour.
        m_lbl_content.text = string.Format("[u]{0}[/u][{1}]{2}[-]", Linkaddress, "381600", m_cur_email_info._title.email_content);
    }
    private void Init_type_3()
    {
        string showtext = I18N.T("mail_74") + "\r\n";
        for (int i = 0; i < m_cur_email_info.Donate_Rank_info.Count; i++)
        {
            // Rank i uses key "mail_" + (75 + i). For example, rank 0 uses mail_75 and rank 2 uses
            // mail_77, so each rank needs its own localisation key. The count goes into {0} and
            // the name into {1}.
            showtext = string.Format("{0}\r\n{1}", showtext, string.Format(I18N.T("mail_" + (75 + i).ToString()), m_cur_email_info.Donate_Rank_info[i]._Count, m_cur_email_info.Donate_Rank_info[i]._Name));
        }
        m_lbl_content.text = string.Format("[{0}]{1}[-]", "381600",showtext );
        m_btn_Reward.gameObject.SetActive(false);
        this.m_Wid_Res.gameObject.SetActive(false);
    }
    private void Init_Relic()
    {
        // Relic mails hide the plain text, reward button and resource panel and show the
        // Holy_intelligence block instead.
        m_btn_Reward.gameObject.SetActive(false);
        m_lbl_content.gameObject.SetActive(false);
        this.m_Wid_Res.gameObject.SetActive(false);


        Transform trans = getChild("DragPanel/Panel/Grid/Holy_intelligence");
        this.getElement<UILabel>(trans, "Mid_info/Lbl_successful1").text = I18N.T("relic_11");
        UILabel successLbl = this.getElement<UILabel>(trans, "Mid_info/Lbl_successful");
        string success = string.Format("【{0}】", I18N.T(ConfigMgr.Instance.getValue(m_cur_email_info.relic_itemId, "name", "relic_attribute")));
        success = string.Format(I18N.T("relic_12"), success);

        successLbl.text = string.Format("[381600]{0}[-]", success);
      

        this.getElement<UILabel>(trans, "Mid_info/Lbl_coordinates").text = I18N.T("move_3");


        string decayTime = string.Empty;
        // A deadline of "0" shows the relic_7 text instead of a date. Any other value is parsed as
        // a server timestamp.
        if (m_cur_email_info.relic_deadline == "0")
        {
            decayTime = I18N.T("relic_7");
        }
        else
        {
            decayTime = DateTimeUtil.GetServerTime(m_cur_email_info.relic_deadline).ToString("MM-dd-yyyy HH:mm:ss");
        }
        // The child path "Mid_info/Lbl_Decay " includes a trailing space and has to match the
        // prefab name exactly.
        this.getElement<UILabel>(trans, "Mid_info/Lbl_Decay ").text = string.Format("{0}:{1}", I18N.T("relic_4"), decayTime);

        this.getElement<UILabel>(trans, "Mid_info/Lbl_Attribute").text = I18N.T("mail_70");
        Transform transCoordinates = trans.FindChild("Mid_info/coordinates_XYK");
        string Linkaddress = string.Format("[0A28B6]K:{0} X:{1} Y:{2}[-]", m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
        transCoordinates.GetComponent<UILabel>().text = string.Format("[u]{0}[/u]", Linkaddress);
        // The coordinate label gets its click through UIEventListener rather than a UIButton, and
        // jumps to the same target as Init_type_2.
        UIEventListener.Get(transCoordinates.gameObject).onClick = this.Goto_Linkaddress;
        attriItem = getChild("Lbl_item").gameObject;
        m_relic_Grid = this.getElement<UIGrid>(trans, "Mid_info/grid");
        trans.gameObject.SetActive(true);
        CreateAttri((int)m_cur_email_info.relic_itemId);
    }
    /// <summary>
    /// 生成属性
    /// </summary>
    /// <param name="ralic">遗迹id</param>
    void CreateAttri(int ralic)
    {
        List<EquipAttribute> list = new List<EquipAttribute>();
        // Constant attributes are listed before random ones, so they appear first in the grid.
        list.AddRange(RelicsDataMgr.Instance.GetRelicsConstantAttribute(ralic));
        list.AddRange(RelicsDataMgr.Instance.GetRelicsAttribute(ralic));
        for (int i = 0, max = list.Count; i < max; i++)
        {
            Transform t = UnityEngine.Object.Instantiate(attriItem.transform) as Transform;
            t.SetParent(m_relic_Grid.transform, false);
            t.GetComponent<UILabel>().text = string.Format(I18N.T(list[i].attriKey), list[i].attriValue);
        }
        if (list.Count > 4)
        {
            // The background grows by 27 px for each line beyond 4. For example, 6 attributes give
            // 353 + 27*2 = 407.
            getChild("DragPanel/Panel/Grid/Holy_intelligence/Mid_info/bg").GetComponent<UISprite>().height = 353 + 27*(list.Count - 4);
        }
        // Reposition lays out the rows at once, because the background height above is already
        // final.
        m_relic_Grid.Reposition();
    }
    #endregion
    /// <summary>
    /// 资源
    /// </summary>
    void InitResour()
    {
         int res_Num = m_cur_email_info.get_resource.Count;
         if (res_Num > 0)
        {
            // Resources exist, so the panel is pinned 8 px below its top anchor and its bottom
            // follows the last item.
            m_Wid_Res.topAnchor.absolute = -8;


            //领取后奖励按钮文字变灰，资源item图片变灰，资源item标题变灰
            Color iconColor = new Color(1, 1, 1, 1);
            string titleColor = "381600";
            string valueColor = "003d11";
            if (m_cur_email_info._title.m_type == EmailType.system_email || m_cur_email_info._title.m_type == EmailType.campaign_email)
            {
                // get_reward 1 means claimed: the button is disabled and the items are greyed. 2
                // hides the button. 0 keeps it active.
                if (m_cur_email_info._title.get_reward == 1)
                {
                    m_btn_Reward.isEnabled = false;
                    iconColor = new Color(136f / 255f, 136f / 255f, 136f / 255f, 1);
                    titleColor = valueColor = "C1C1C1";
                }
                else if (m_cur_email_info._title.get_reward == 2)
                {
                    m_btn_Reward.gameObject.SetActive(false);
                }
            }
            else
            {
                // League notices never offer a claim button, even when they carry resources.
                m_btn_Reward.gameObject.SetActive(false);
            }

            GameObject t = null;
            for (int i = 0; i < res_Num; i++)
            {
                t = UnityEngine.Object.Instantiate(m_item_Res.gameObject) as GameObject;
                Init_Material_Item(t.transform, m_cur_email_info.get_resource[i], titleColor, valueColor, null);
                UIUsefulTool.SetGridChild(t, m_Grid_Res, true);
                if (i + 1 >= res_Num)
                {
                    // The divider line is hidden on the last item only.
                    t.transform.FindChild("line").gameObject.SetActive(false);
                }
            }
            m_Grid_Res.GetComponent<UIGrid>().repositionNow = true;
            // t is the last item created. The loop runs at least once here because res_Num > 0, so
            // t is never null.
            m_Wid_Res.bottomAnchor.Set(t.transform, 0, -4);
         }
         else
         {
             // With no resources, both the panel and the claim button are hidden.
             m_Wid_Res.gameObject.SetActive(false);
             m_btn_Reward.gameObject.SetActive(false);
         }
    }


    /// <summary>
    /// 收藏邮件
    /// </summary>
    /// <param name="go"> </param>
    private void Collect_email_Btn(GameObject go)
    {
        Collect_email_Base(m_cur_email_info._title.email_id, m_cur_email_info._title.isCollceted, m_cur_num);
    }

    /// <summary>
    /// The star sprite and the flag change only when the server callback arrives, not on click.
    /// </summary>
    protected override void Set_Collected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = true;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
        base.Set_Collected_callback(un_op_emial);
    }

    protected override void Set_UnCollected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = false;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
        base.Set_UnCollected_callback(un_op_emial);
    }

    /// <summary>
    /// 删除邮件
    /// </summary>
    /// <param name="go"></param>
    private void Delete_email(GameObject go)
    {

        //如果有奖励未领取则不可删除
        if (m_cur_email_info._title.get_reward == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("mail_26"));
            return;
        }


        Delete_email_Base(m_cur_num);
    }
    /// <summary>
    /// 打开坐标超链接
    /// </summary>
    /// <param name="go"></param>
    private void Goto_Linkaddress(GameObject go)
    {
        Goto_Linkaddress_Base(m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
    }

    /// <summary>
    /// 切换语言
    /// </summary>
    /// <param name="go"></param>
    private void Change_Langue(GameObject go)
    {
        Change_Langue_Base();
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="go"></param>
    private void Get_Gift(GameObject go)
    {
        NetMgr.Instance.UINetEmailMsgNew.Get_Mail_Reward_Request(m_cur_email_info._title.email_id);
    }

    private void Get_Reward_Success(CoreEvent<bool> e)
    {
        // Event 502 with the list number lets other screens mark this mail as claimed. The button
        // here is then disabled but stays visible.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Get_email_Gift_byid, m_cur_num));
        m_btn_Reward.isEnabled = false;
    }
    private void OnClosePanel(GameObject go)
    {
        this.Close();
    }

}
