using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Mail home page: one row per mail category with unread counts, plus a compose button. The kingdom
/// screen is hidden while it is open.
/// </summary>
public class UIEmail_Total : UIBase
{
	#region //UI
	//返回
	private UIButton m_back_button;
    //撰写邮件按钮
    private UIButton m_writeEmail_button;

	//UILabel标题
	private UILabel m_lbl_title;
	private UILabel m_lbl_num;
	private Transform m_GridAll;
    private GameObject m_EmailItem;
    private UISprite m_icon;
    private UILabel m_item_Name;
    #endregion

    private readonly string UIAssetName = "Email_TotalUI";

    List<UILabel> m_Email_showlist = new List<UILabel>();
    List<GameObject> m_Email_Tips_List = new List<GameObject>();
    

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        // Event 352 is sent both on load and on Dispose.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_ChangButtomDepth, true));
    }

    protected override void addEventListener()
    {
      
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_UpdateEmailItem, UpdateEmailItem);

   

    }

    protected override void fillContent()
    {
        //将每个元件赋于相应的属性
        InitFields();
    }

    protected override void afterFillContent()
    {
        UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
    }

    protected override void handleLanguage()
    {
       
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_UpdateEmailItem, UpdateEmailItem);
    

    }

    public override void Dispose()
    {
        UIMgr.Instance.Show(EUIPage.UI_Kingdom);
        m_Email_showlist = null;
        m_back_button = null;
        m_writeEmail_button = null;
        m_lbl_title = null;
        m_lbl_num = null;
        m_GridAll = null;
        m_EmailItem = null;
        m_Email_Tips_List = null;
        // The unread list is cleared on close. Opening the page again depends on it being filled
        // before Init_email_item runs.
        DataMgr.Instance.EmailDataMgr.email_unread_num_list.Clear();

        // Event 324 with argument 4 refreshes the main UI, per the existing note.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, 4)); ;//刷新gt
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_ChangButtomDepth, true));
        base.Dispose();
    }

  
    //将每个元件赋于相应的属性
    private void InitFields()
    {

        m_back_button = getChild("Title/btn_Back").GetComponent<UIButton>();
        m_writeEmail_button = getChild("Title/btn_WriteEmail").GetComponent<UIButton>();

        m_lbl_title = getChild("Title/lbl_Title").GetComponent<UILabel>();
        m_lbl_num = getChild("Title/lbl_num").GetComponent<UILabel>();
        m_GridAll = getChild("DragPanel/Grid");
        m_EmailItem = getChild("EmailItem").gameObject;
        m_icon = this.getElement<UISprite>(this.m_EmailItem.transform, "Icon");
        m_item_Name = getElement<UILabel>(this.m_EmailItem.transform, "lbl_Name");
        m_EmailItem.SetActive(false);

        //返回按钮
        setButtonClickEvent(m_back_button, this, "OnClosePanel");

        setButtonClickEvent(m_writeEmail_button, this, "Write_Email");
        //调用其他初始化
        Init();
    }

    //初始化
    private void Init()
    {
        m_lbl_title.text = I18N.T("mail");
        Init_email_item();

    }

    private void Init_email_item()
    {

        if (EmailDataMgr.Unread_Email_num >0)
        {
            m_lbl_num.text = EmailDataMgr.Unread_Email_num.ToString();
        }
        else
        {
            m_lbl_num.text = string.Empty;
        }

        for (int i = 0; i < DataMgr.Instance.EmailDataMgr.email_unread_num_list.Count; i++)
        {
                Init_Item(i, DataMgr.Instance.EmailDataMgr.email_unread_num_list[i]);
        }
    }

    public void Init_Item(int _num,int _UnreadNum)
    {
        // Icons are numbered from 1, so category index 0 uses "Mail_1".
        m_icon.spriteName = string.Format("Mail_{0}", _num + 1);
        // The last category takes its name from config id 1000000 below. The others use id
        // (index+1)*10000+1, e.g. index 2 gives 30001.
        if (_num != EmailDataMgr.Email_Type_Count-1)
        {
            // The name is written onto the template before cloning, so each clone keeps the name
            // it was given.
            this.m_item_Name.text = I18N.T(ConfigMgr.Instance.getValue((_num + 1) * 10000 + 1, "tpye_name_key", "mail_type"));
        }
        GameObject email = UnityEngine.Object.Instantiate(m_EmailItem) as GameObject;
        UILabel lbl_showNum = this.getElement<UILabel>(email.transform, "lbl_Num");
        GameObject icon_red = email.transform.FindChild("Icon/Icon_red").gameObject;
        m_Email_Tips_List.Add(icon_red);
        m_Email_showlist.Add(lbl_showNum);
        
        // The last category never shows an unread badge.
        if (_UnreadNum > 0 && _num != EmailDataMgr.Email_Type_Count - 1)
        {
            icon_red.SetActive(true);
            lbl_showNum.text = _UnreadNum.ToString("N0");
        }
        else
        {
            icon_red.SetActive(false);
            lbl_showNum.text = string.Empty;
        }


        if (_num == EmailDataMgr.Email_Type_Count - 1)
        {
            icon_red.SetActive(false);
            this.getElement<UILabel>(email.transform, "lbl_Name").text = I18N.T(ConfigMgr.Instance.getValue(1000000, "tpye_name_key", "mail_type"));
        }

        UIButton btn = email.GetComponent<UIButton>();
        EventDelegate e = new EventDelegate(this, "OnClickTotalItem");
        // The click passes the index plus one, a 1-based category number.
        e.parameters[0] = new EventDelegate.Parameter(_num + 1);
        btn.onClick.Add(e);
        UIUsefulTool.SetGridChild(email, m_GridAll, true);
    }


    private void OnClickTotalItem(int _num)
    {
        // The last category, number Email_Type_Count, is requested from the server as type 100.
        if (_num == EmailDataMgr.Email_Type_Count)
        {
            _num = 100;
        }
        NetMgr.Instance.UINetEmailMsgNew.Get_mail_Title_request(_num, 0, true);
    }

    private void UpdateEmailItem(CoreEvent<int> info)
    {
        Update_email_item();
    }
    private void Update_email_item()
    {
        //计算总新邮件数  
        if (EmailDataMgr.Unread_Email_num > 0)
        {
            m_lbl_num.text = EmailDataMgr.Unread_Email_num.ToString();
        }
        else
        {
            m_lbl_num.text = string.Empty;
        }


        for (int i = 0; i < DataMgr.Instance.EmailDataMgr.email_unread_num_list.Count; i++)
        {
            // The last list entry is skipped, so the final category's row never changes.
            if (i == DataMgr.Instance.EmailDataMgr.email_unread_num_list.Count - 1)
            {
                continue;
            }
            if (DataMgr.Instance.EmailDataMgr.email_unread_num_list[i] > 0 && i != EmailDataMgr.Email_Type_Count - 1)
            {
                // The index lines up with the rows built in Init_Item because both loops walk the
                // same list in order. The list must not grow after Init.
                m_Email_showlist[i].text = DataMgr.Instance.EmailDataMgr.email_unread_num_list[i].ToString();
                m_Email_Tips_List[i].SetActive(true);
            }
            else
            {
                m_Email_Tips_List[i].SetActive(false);

                m_Email_showlist[i].text = string.Empty;
            }
        }





    }
    #region //按钮点击事件
    /// <summary>
    /// 撰写邮件
    /// </summary>
    /// <param name="go"></param>
    private void Write_Email(GameObject go)
    {
        UIMgr.Instance.Open(EUIPage.UI_Email_Write);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="go"></param>
    private void OnClosePanel(GameObject go)
    {
        // Closing is requested through event 248 with argument 4, not by calling Close directly.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 4));
    }
    #endregion
}
