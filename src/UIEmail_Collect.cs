/*
 * Shows a gathering mail report: target tile and gather-point level, then the resources gathered
 * and any materials found. fillContent takes the Email_Gather_Info from m_Data and its mail index.
 * InitFields binds widgets and buttons, and Init fills the page through UpdatePage, Init_Resource
 * and Init_Material in that order, then the title. As in other mail pages, the read-entry page is
 * hidden after fill and shown again on Dispose. The collect callbacks keep the flag and star
 * sprite in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIEmail_Collect : Email_Base
{
    const int Item_height = 60;
    private UIButton m_Btn_Back;
    private UIButton m_Btn_Linkaddress;
    private UIButton m_Btn_Collect;
    private UIButton m_Btn_Delete;
    private UISprite m_spr_Collect;

    private Transform m_Resource;
    private Transform m_ResGrid;
    private GameObject m_item;
    private Transform m_MaterialGrid;
    private Transform m_Material;
    private GameObject m_Material_Item;

    private Email_Gather_Info m_cur_email_info;
    /// <summary>
    /// This mail's index in the list, passed to the base collect and delete helpers.
    /// </summary>
    private int m_cur_num = 0;
    private UILabel m_S_Title;
    readonly string UIAssetName = "Email_CollectUI";

    public UIEmail_Collect() { }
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
        // An `as` cast with no null check: other data types make the next line throw.
        m_cur_email_info = m_Data as Email_Gather_Info;
        m_cur_num = m_cur_email_info._title.cur_email_num;
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter, null);
        m_cur_email_info = null;
        base.Dispose();
    }

    void InitFields()
    {
        getChild("Top/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_5");
        m_S_Title = getChild("Title/lbl_title").GetComponent<UILabel>();

        m_Btn_Back = getChild("Top/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Title/Btn_collect").GetComponent<UIButton>();
        m_Btn_Delete = getChild("Btn_delete").GetComponent<UIButton>();
        // Writes the first UILabel found under the Delete button.
        m_Btn_Delete.GetComponentInChildren<UILabel>().text = I18N.T("ui_report_13");
        m_Btn_Linkaddress = getChild("Title/Btn_address").GetComponent<UIButton>();
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();

        m_Resource = getChild("Detial_Grid/DetialPanel/Grid/Resoure");
        m_ResGrid = m_Resource.FindChild("ResGrid");
        m_item = m_Resource.FindChild("Resoureitem").gameObject;
        // Only the resource template is hidden here. The material template is left as found.
        m_item.SetActive(false);

        m_Material = getChild("Detial_Grid/DetialPanel/Grid/Material");
        m_MaterialGrid = m_Material.FindChild("ResGrid");
        m_Material_Item = m_Material.FindChild("Resoureitem").gameObject;

        setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");
        setButtonClickEvent(m_Btn_Collect, this, "Collect_email_Btn");
        setButtonClickEvent(m_Btn_Delete, this, "Delete_email");
        setButtonClickEvent(m_Btn_Linkaddress, this, "Goto_Linkaddress");
        Init();
        // In this page, the delete lock for isCollect_Model 2 is applied after the content is
        // filled.
        if (UIMsgEmailNew.isCollect_Model == 2)
        {
            m_Btn_Delete.enabled = false;
            m_Btn_Delete.defaultColor = Color.black;
        }
    }
    void Init()
    {
        UpdatePage();
        Init_Title_From(m_S_Title, m_cur_email_info._title.email_title, null, string.Empty, (int)m_cur_email_info._title.m_type, m_cur_email_info._title.Email_Sub_Type);
    }
    void UpdatePage()
    {
        if (m_cur_email_info != null)
        {

            getChild("Title/lbl_time").GetComponent<UILabel>().text = DateTimeUtil.GetServerTime(m_cur_email_info._title.time_stamp.ToString()).ToString("MM/dd/yyyy HH:mm:ss");
            // The coordinates have no space before X: kind 3, x 120, y 45 gives "K:3X:120 Y:45".
            string s_info = string.Format("[0A28B6]{0}[-]", "K:" + m_cur_email_info.target_kindid + "X:" + m_cur_email_info.target_pox_x.ToString() + " Y:" + m_cur_email_info.target_pox_y.ToString());
            // The gather point's name template comes from map_gather_point, is translated, and
            // gets the point's level substituted into it.
            string _lv = string.Format(I18N.T(ConfigMgr.Instance.getValue(m_cur_email_info.res_id, "key_name", "map_gather_point")), ConfigMgr.Instance.getValue(m_cur_email_info.res_id, "level", "map_gather_point"));
            // Shows "LV" plus the level text in brown, followed by the underlined coordinates.
            m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[{0}]LV{1}[-][u]{2}[/u]", "381600", _lv, s_info);
            if (m_cur_email_info._title.isCollceted == true)
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
            }
            else
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
            }
            Init_Resource();
        }
    }
    void Init_Resource()
    {
        m_Resource.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T("ui_report_4");

        int _colum = m_cur_email_info.get_resource.Count;
        for (int i = 0; i < _colum; i++)
        {
            GameObject _go = Instantiate(m_item) as GameObject;
            // Icon and name are looked up in whichever config table each resource entry names.
            _go.transform.FindChild("spr_icon").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(m_cur_email_info.get_resource[i].Matial_id, "icon_s", m_cur_email_info.get_resource[i].table_name);
            _go.transform.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T(ConfigMgr.Instance.getValue(m_cur_email_info.get_resource[i].Matial_id, "key_name", m_cur_email_info.get_resource[i].table_name));
            // A count of 12500 shows as a green "+12,500" (N0 adds group separators).
            _go.transform.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[{0}]+{1:N0}[-]", "003d11", m_cur_email_info.get_resource[i].count);
            // Rows are offset 60 units per index inside the resource grid.
            UIUsefulTool.SetGridChild(_go, m_ResGrid, 1f, new Vector3(0f, -60 * i, 0f), true);
        }

        Init_Material();
    }
    void Init_Material()
    {
        m_Material.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T("mail_5_material");
        // With no materials, the placeholder label gets the "none" text. Otherwise it is hidden
        // and one row is built per material.
        if (m_cur_email_info.get_material.Count <= 0)
        {
            m_Material.FindChild("lbl_noMaterial").GetComponent<UILabel>().text = I18N.T("mail_5_material_NO");
        }
        else
        {
            m_Material.FindChild("lbl_noMaterial").gameObject.SetActive(false);
            int _colum = m_cur_email_info.get_material.Count;
            for (int i = 0; i < _colum; i++)
            {
                GameObject _go = Instantiate(m_Material_Item) as GameObject;
                // Passes a "+" prefix for the count, where the battle report passes null.
                Init_Material_Item(_go.transform, m_cur_email_info.get_material[i], "381600", "003d11", "+");

                UIUsefulTool.SetGridChild(_go, m_MaterialGrid, 1f, new Vector3(0f, -60 * i, 0f), true);

            }
        }
    }

    private void Collect_email_Btn(GameObject go)
    {
        // The star and flag change only in the callbacks below, not here.
        Collect_email_Base(m_cur_email_info._title.email_id, m_cur_email_info._title.isCollceted, m_cur_num);

    }
    /// <summary>
    /// Updates the local flag and star before the base handling runs.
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

    private void Delete_email(GameObject go)
    {
        Delete_email_Base(m_cur_num);
    }

    private void Goto_Linkaddress(GameObject go)
    {
        Goto_Linkaddress_Base(m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
    }

    private void Change_Langue(GameObject go)
    {
        Change_Langue_Base();
    }

    private void OnClosePanel(GameObject go)
    {
        Close();
    }
}
