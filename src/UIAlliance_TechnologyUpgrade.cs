/*
 * Popup for raising one alliance technology, opened with that technology's entry as its data. It
 * fetches the background and upgrade button, then shows current and next effect values and the
 * research progress. It then shows the alliance draft cost of the upgrade. When the cost is zero
 * or less, it hides the cost section and shrinks the popup. When the alliance holds fewer drafts
 * than needed, it disables the upgrade button. Each button sends its request or opens its page and
 * then closes the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 联盟科技升级
/// </summary>
public class UIAlliance_TechnologyUpgrade : UIBase
{
    private readonly String UIAssetName = "Alliance_TechnologyUpgradePOP";
    private Alliance_Reas_Item_Info m_info;
    /// <summary>
    /// Popup background; Init_Prop shrinks it when there is no draft cost.
    /// </summary>
    private UISprite m_BG;
    private UIButton m_Btn_Upgrade;
    private Boolean can_Upgrade = true;
    public UIAlliance_TechnologyUpgrade() { }
    #region override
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
        // Null if the data is not an Alliance_Reas_Item_Info, in which case Init_Tech fails on its
        // first read.
        m_info = m_Data as Alliance_Reas_Item_Info;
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

    }
    public override void Dispose()
    {
        m_info = null;
        m_Btn_Upgrade = null;
        base.Dispose();
    }
    #endregion override
    #region NGUIMethod
    void InitFields()
    {
        getElement<UILabel>("Bg/lbl_Title").text = I18N.T("union_100");
        m_Btn_Upgrade = getElement<UIButton>("Btn_Upgrade");
        getElement<UILabel>("Btn_Upgrade/Lbl_Des").text = I18N.T("magic_btn_2");
        m_BG = getChild("Bg").GetComponent<UISprite>();
        setButtonClickEvent(m_Btn_Upgrade, this, "Btn_Upgrade");
        setButtonClickEvent(getElement<UIButton>("Bg_black"), this, "Btn_Return");
        // Runs after m_BG and m_Btn_Upgrade are fetched above, because Init_Prop resizes and
        // disables them.
        Init_Tech();
        Init_Prop();
    }
    /// <summary>
    /// 初始科技信息
    /// </summary>
    void Init_Tech()
    {
        // The current level's effect is read from the research row at id minus one; id is the row
        // for the next level.
        string old_effectID = FGetTableValue.Get_Union_Research_string(m_info.id - 1, "effectID");
        string new_effectID = FGetTableValue.Get_Union_Research_string(m_info.id, "effectID");
        string old_value = FGetTableValue.Get_Attribute_Id_string(old_effectID, "value");
        string new_value = FGetTableValue.Get_Attribute_Id_string(new_effectID, "value");
        string old_efffect_type = FGetTableValue.Get_Attribute_Id_string(old_effectID, "efffect_type");
        string new_efffect_type = FGetTableValue.Get_Attribute_Id_string(new_effectID, "efffect_type");
        // An effect type of "2" is shown as a percentage, so a value of "5" reads "5%".
        if (old_efffect_type == "2")
        {
            old_value = string.Format("{0}%", old_value);
        }
        if (new_efffect_type == "2")
        {
            new_value = string.Format("{0}%", new_value);
        }
        Transform t_Top = getChild("Upper");
        // Displays one less than the stored level; level 4 shows "3".
        getElement<UILabel>(t_Top, "Lbl_Level").text =(m_info.level-1).ToString();//等级
        getElement<UILabel>(t_Top, "Lbl_Name").text = m_info._name;
        getElement<UISprite>(t_Top, "Icon_technology").spriteName = m_info.icon_Name;
        getElement<UILabel>(t_Top, "Lbl_Now").text =I18N.T("union_83");//当前：
        // With no previous effect id the current value reads "--".
        getElement<UILabel>(t_Top, "Lbl_Now1").text = (old_effectID != string.Empty ? old_value : "--");//当前值
        getElement<UILabel>(t_Top, "Lbl_Next").text = I18N.T("union_84");//下一级：
        getElement<UILabel>(t_Top, "Lbl_Next1").text = new_value;//下一级值
        getElement<UILabel>(t_Top, "Lbl_Describe").text = I18N.T(FGetTableValue.Get_Union_Research_string(m_info.id, "key_description"));
        UISlider sld_Tech_Progress= getElement<UISlider>(t_Top, "tech_sli");
        // Float division; 80 of 200 points gives 0.4.
        sld_Tech_Progress.value = (float)m_info.cur_Point / m_info.pointneeds;
        getElement<UILabel>(t_Top, "tech_sli/Lbl_des").text = string.Format("{0}/{1}", m_info.cur_Point, m_info.pointneeds);
    }
    /// <summary>
    /// 初始道具信息
    /// </summary>
    void Init_Prop()
    {
        Transform t_Down = getChild("PropInfo");
        
        long my_leaued_need = long.Parse(FGetTableValue.Get_Union_Research_string(m_info.id, "itemneeds"));
        // With no draft cost the cost section is hidden, the background is set to 420 high and the
        // upgrade button moves to y -42.
        if (my_leaued_need <= 0)//不做初始化
        {
            m_BG.height = 420;
            m_Btn_Upgrade.transform.localPosition = new Vector3(0, -42, 0);
            t_Down.gameObject.SetActive(false);
            return;
        }
        long my_leaued = DataMgr.Instance.LeagueData.UserLeagueInfo.leagueDraft;
        // N0 formatting adds group separators with no decimals, for example 12000 of 15000 as
        // "12,000/15,000" under an English culture.
        getElement<UILabel>(t_Down, "Lbl_number").text = string.Format("{0:N0}/{1:N0}", my_leaued, my_leaued_need);
     
        setButtonClickEvent(getElement<UIButton>(t_Down, "Btn_Donate"), this, "Btn_Doante");
        getElement<UILabel>(t_Down, "Btn_Donate/Lbl_Des").text = I18N.T("btn_world_19");
        // Needing 5000 with 3000 held disables the upgrade button and tints it black; an exact
        // match keeps it enabled.
        if (my_leaued_need > my_leaued)
        {
            can_Upgrade = false;
            m_Btn_Upgrade.isEnabled = false;
            m_Btn_Upgrade.defaultColor = Color.black;
        }

    }
    /// <summary>
    /// 打开捐赠物资面板
    /// </summary>
    void Btn_Doante()
    {
        // Requests donation data with argument 1 for the item donation page, then closes this
        // popup.
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(1,EUIPage.UI_Alliance_Donate_Item);
        Close();
    }
    /// <summary>
    /// 科技升级
    /// </summary>
    void Btn_Upgrade()
    {
        // Sends the player's league id and this technology's id, then closes without waiting for a
        // reply.
        NetMgr.Instance.NetMsgAllianceCastle.Upgrade_League_Tech_Request(DataMgr.Instance.UserData.LeagueID,(uint)m_info.id);
        Close();
    }

    private void Btn_Return()
    {
        Close();
    }

    #endregion NGUIMethod
}
