/*
 * Shows one reconnaissance mail from the Email_Recon_Info passed in when it opens. fillContent
 * reads that data and keeps the mail's list number. InitPage then looks up widgets and wires
 * buttons, Init refreshes ReconMgr's recon info for sub types 1 and 2, and SetBaseInfoShow fills
 * the header fields. OpenCorrespondingUIByNotify_type then picks which panels are visible for the
 * mail's sub type. Init must run before that switch, because its spy_city and spy_army cases pass
 * ReconMgr.Instance.ReconInfo to the item widget. Collect and delete go through the Email_Base
 * helpers using the cached mail number, and the collect callbacks keep the star sprite and the
 * mail's flag in step.
 */
using UnityEngine;
using System.Collections.Generic;
using proto;
using DG.Tweening;

public class UIRecon_Response_Email:Email_Base 
{
    UILabel Title;
    UILabel ReconState;
    UILabel TimeLable;
	GameObject Fivestars;
	UISprite FivestarSprit;
    UISprite spr_des;
    GameObject CloseButton;
    UILabel playerName;
    UILabel coordinate;
    UILabel magicLv;
    GameObject magicGroup;
    /// <summary>
    /// The mail being shown; fillContent sets it, and every fill method and handler reads it.
    /// </summary>
    Email_Recon_Info m_cur_email_info;
    GameObject Type_target_a;
    GameObject Type_target_b;
    UILabel Lable_type;
    GameObject target_b_Icon;
    GameObject target_b_Lable;

    UIButton m_Btn_delete;
	/// <summary>
	/// Widget on the root UI object that builds the recon item list.
	/// </summary>
	ReconInfoWidget m_ReconInfoWidget;

    /// <summary>
    /// The mail's number, passed to the base class collect and delete helpers.
    /// </summary>
    int m_cur_num;
    readonly string UIAssetName = "Email_ReconUI";
    public UIRecon_Response_Email()
    {

    }


    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        m_cur_email_info = (Email_Recon_Info)m_Data;
        m_cur_num = m_cur_email_info._title.cur_email_num;
        InitPage();
        Init();
        SetBaseInfoShow();
        OpenCorrespondingUIByNotify_type(m_cur_email_info._title.Email_Sub_Type);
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



    /// <summary>
    /// Clears the cached widget and data references before the base dispose.
    /// </summary>
    public override void Dispose()
    {
        Title = null;
        ReconState=null;
        TimeLable=null;
        Fivestars=null;
        FivestarSprit=null;
        m_ReconInfoWidget=null;
        CloseButton=null;
        playerName=null;
        coordinate=null;
        magicLv=null;
        magicGroup=null;
        m_cur_email_info=null;
        Type_target_a=null;
        Type_target_b=null;
        Lable_type=null;
        target_b_Icon=null;
        target_b_Lable=null;
        m_Btn_delete=null;
        base.Dispose();
    }


    //初始化界面
    void InitPage()
    {
        m_ReconInfoWidget = m_uiData.UIGo.GetComponent<ReconInfoWidget>();
        Title = getElement<UILabel>("Top/bg/lbl_name");
        Title.text = I18N.T("mail_4_2"); 
        ReconState = getElement<UILabel>("Upper/lbl_title");
        TimeLable = getElement<UILabel>("Upper/lbl_time");
        Fivestars = getChild("Upper/Btn_collect").gameObject;
		// The star sprite inside the collect button; its sprite name swaps between the collected
		// and uncollected images.
		FivestarSprit = Fivestars.transform.FindChild("spr_bg").GetComponent<UISprite>();
        spr_des = getElement<UISprite>("Mid_Grid/DetialPanel/spr_des");
        CloseButton = getChild("Top/Btn_Back").gameObject;
        playerName = getElement<UILabel>("Mid_Grid/DetialPanel/Type_target_a/lbl_name");
        coordinate = getElement<UILabel>("Mid_Grid/DetialPanel/Type_target_a/Btn_address");
        magicLv = getElement<UILabel>("Mid_Grid/DetialPanel/Type_target_a/MagicIcon/Label");
        magicGroup = getChild("Mid_Grid/DetialPanel/Type_target_a/MagicIcon").gameObject;


        Type_target_a = getChild("Mid_Grid/DetialPanel/Type_target_a").gameObject;
        Type_target_b = getChild("Mid_Grid/DetialPanel/Type_target_b").gameObject;
        Lable_type = getElement<UILabel>("Mid_Grid/DetialPanel/Lable_type");
        // Hidden by default; only the spy_rank_out, spy_null and unspy_item cases show it again.
        Lable_type.gameObject.SetActive(false);
        target_b_Icon = getChild("Mid_Grid/DetialPanel/Type_target_b/spr_icon").gameObject;
        target_b_Lable = getChild("Mid_Grid/DetialPanel/Type_target_b/lbl_name").gameObject;

        m_Btn_delete = getChild("Bottom/Btn_panel/Btn_delete").gameObject.GetComponent<UIButton>();       

        // UIEventListener handlers are assigned with "=", replacing any earlier handler on these
        // objects.
        UIEventListener.Get(CloseButton).onClick = CloseButtonFunc;
        UIEventListener.Get(Fivestars).onClick = Collect_email_Btn;
        setButtonClickEvent(m_Btn_delete, this, "Delete_email");
        UIEventListener.Get(coordinate.gameObject).onClick = coordinateFunc;
       
    }

    /// <summary>
    /// Jumps to the mail's kingdom and position (kingdomID cast to uint), then closes this mail.
    /// </summary>
    void coordinateFunc(GameObject ob)
    {
		ReconMgr.Instance.GoToWildLand((uint)m_cur_email_info.kingdomID, m_cur_email_info.posX, m_cur_email_info.posY);
        Close();
    }


    /// <summary>
    /// Closes through UIMgr by page id rather than calling Close on this instance.
    /// </summary>
    void CloseButtonFunc(GameObject ob)
    {
        UIMgr.Instance.Close(EUIPage.UI_Recon_Response_Email);
    }

    void Init()
    {
        if(m_cur_email_info._title.Email_Sub_Type == 1 || m_cur_email_info._title.Email_Sub_Type == 2)
        {
            ReconMgr.Instance.RechangeReconInfo(m_cur_email_info);
        }
        
    }

    //设置基本信息显示
    void SetBaseInfoShow()
    {
        // The name label's position is read first so that only its y can be changed for sub type
        // 6, which also hides the coordinate link.
        Vector3 vec = playerName.transform.localPosition;

        if (m_cur_email_info._title.isCollceted)
        { 
			FivestarSprit.spriteName = "Back_Zhanbao_WuJiaoXing02";
        }
        else
        {
			FivestarSprit.spriteName = "Back_Zhanbao_WuJiaoXing01";
        }
        if (m_cur_email_info._title.Email_Sub_Type == 6)//侦察空城
        {
            ReconState.text = I18N.T("mail_4_3");
            coordinate.gameObject.SetActive(false);
            vec.y = -50;
            playerName.transform.localPosition = vec;
        }
        else
        {
            ReconState.text = m_cur_email_info._title.email_title;
        }
        spr_des.spriteName = m_cur_email_info._title.email_Pic;
        // The server timestamp is shown as month/day/year with a 24-hour clock.
        TimeLable.text = DateTimeUtil.GetServerTime(m_cur_email_info._title.time_stamp.ToString()).ToString("MM/dd/yyyy HH:mm:ss");
        playerName.text = m_cur_email_info.playerName;
		// NGUI color and underline markup make the coordinate look like a link; for example,
		// kingdom 3 at (120, 45) reads "K:3 X:120 Y:45".
		coordinate.text = string.Format("[1C86EE][u]K:{0} X:{1} Y:{2}[/u][-]",m_cur_email_info.kingdomID,m_cur_email_info.posX,m_cur_email_info.posY);
		// ReconMgr decides the magic power text from the value and its fuzzy flag.
		magicLv.text = ReconMgr.Instance.IsValueFuzzy (m_cur_email_info.magicPower,m_cur_email_info.mp_isValueFuzzy);
    }

    //根据消息类型打开不同窗口
    void OpenCorrespondingUIByNotify_type(int notify_type)
    {
        // A sub type with no case leaves both target panels as the prefab set them.
        string Tempstr_name = string.Empty;
        switch((SubMailType_Fight)notify_type)
        {
            case SubMailType_Fight.spy_city:
                // Compared with string.Empty, so a null spy_tip takes the tip-only branch: that
                // branch hides the icon and shows the mail content instead of the recon item list.
                if(m_cur_email_info.spy_tip == string.Empty)
                {
                    Type_target_a.SetActive(true);
                    Type_target_b.SetActive(false);

                    m_ReconInfoWidget.StartCreatItem(ReconMgr.Instance.ReconInfo);
					
                }
                else
                {
                    Type_target_a.SetActive(false);
                    Type_target_b.SetActive(true);
                    target_b_Icon.SetActive(false);
                    target_b_Lable.GetComponent<UILabel>().text = m_cur_email_info._title.email_content;
                }
                break;

            // Overwrites the name set in SetBaseInfoShow with the name formatted through
            // mail_4_1_preview, and hides the magic group.
            case SubMailType_Fight.be_spyed:
                Type_target_a.SetActive(true);
                Type_target_b.SetActive(false);
                magicGroup.SetActive(false);

                Tempstr_name = m_cur_email_info.playerName;
                Tempstr_name = string.Format(I18N.T("mail_4_1_preview"), Tempstr_name);
                playerName.text = Tempstr_name;
                break;

            case SubMailType_Fight.spy_army:
                Type_target_a.SetActive(true);
                Type_target_b.SetActive(false);
                magicGroup.SetActive(false);
                m_ReconInfoWidget.StartCreatItem(ReconMgr.Instance.ReconInfo);
                break;
            case SubMailType_Fight.spy_rank_out:
                Type_target_a.SetActive(true);

                Lable_type.gameObject.SetActive(true);
                Type_target_b.SetActive(false);
                magicGroup.SetActive(false);

                Tempstr_name = m_cur_email_info.playerName;
                playerName.text = Tempstr_name;

                Lable_type.text = m_cur_email_info._title.email_content;
                break;
            // Hides both target panels and raises the content label by setting its top anchor
            // offset to -20.
            case SubMailType_Fight.spy_null:
                Type_target_a.SetActive(false);
                Type_target_b.SetActive(false);
                magicGroup.SetActive(false);

                Lable_type.gameObject.SetActive(true);
                Lable_type.text = m_cur_email_info._title.email_content;
                Lable_type.topAnchor.absolute = -20;
                
                break;
            case SubMailType_Fight.unspy_item:
                Type_target_a.SetActive(true);

                Lable_type.gameObject.SetActive(true);
                Type_target_b.SetActive(false);
                magicGroup.SetActive(false);

                Tempstr_name = m_cur_email_info.playerName;
                playerName.text = Tempstr_name;
                Lable_type.text = m_cur_email_info._title.email_content;
                break;
        }
        
    }

    /// <summary>
    /// Passes the mail id, its current collected state and its number to the base helper; the
    /// callbacks below then apply the result.
    /// </summary>
    void Collect_email_Btn(GameObject go)
    {
        Collect_email_Base(m_cur_email_info._title.email_id, m_cur_email_info._title.isCollceted, m_cur_num);
    }

    /// <summary>
    /// Updates the stored flag and the star before handing the list on to the base class; the
    /// uncollect callback below mirrors this.
    /// </summary>
    protected override void Set_Collected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = true;
		FivestarSprit.spriteName = "Back_Zhanbao_WuJiaoXing02";
        base.Set_Collected_callback(un_op_emial);
    }

    protected override void Set_UnCollected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = false;
		FivestarSprit.spriteName = "Back_Zhanbao_WuJiaoXing01";
        base.Set_UnCollected_callback(un_op_emial);
    }

    /// <summary>
    /// Deletes by the cached mail number through the base helper.
    /// </summary>
    void Delete_email(GameObject go)
    {
        Delete_email_Base(m_cur_num);
    }
  
}
