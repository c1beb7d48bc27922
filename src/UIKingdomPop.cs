/*
 * Builds a kingdom-map popup whose content depends on an integer passed as the page data: 1 fills
 * a read-only city info panel, 2 fills a panel for naming and founding a new city, and other
 * values show nothing. Open requests the prefab from the ui.ab bundle, and fillContent then caches
 * the three sub-panels and fills the chosen one. The city info panel is filled from
 * DataMgr.CSPointInfo, and its buttons open other pages. Creating a city is a round trip:
 * submitting the name sends a check request, the bool event handled by CheckCreatCityName sets a
 * marker sprite, and the confirm button refuses while that marker shows the "no" icon.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

public class UIKingdomPop : UIBase
{
    private readonly string UIAssetName = "KingdomPopUI";
    public UIKingdomPop() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The loaded prefab comes back through onLoadRes, which hands it straight to the base
        // class.
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // CheckCreatCityName swaps the name marker each time this bool event fires;
        // removeEventListener removes the same handler.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_CheckCreatCityName, CheckCreatCityName);
    }

    protected override void fillContent()
    {
        // Must run first, because both branches below use City_infoPop and City_CreatPop.
        InitMainFields();
        // m_Data has to box an int, because unboxing any other type throws InvalidCastException;
        // values 3 to 7 and unlisted values leave every sub-panel as it was.
        int tag = (int)m_Data;
        switch (tag)
        {
            case 1:
                SetCityInfoPop();
                City_infoPop.SetActive(true);

                break;
            case 2:
                InitCreatCityFields();
                SetCreatCityPopInfo();
                // The extended camera is turned off while the create panel is open;
                // BtnEventCreatCancel turns it back on.
                UIMgr.Instance.SetExtendCameraOn(false, false);
                UIMgr.Instance.ResetExtendCam();
                City_CreatPop.SetActive(true);
                break;
            case 3:

                break;
            case 4:

                break;
            case 5:

                break;
            case 6:

                break;
            case 7:

                break;
        }

    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_CheckCreatCityName, CheckCreatCityName);
    }

    protected override void afterFillContent()
    {

    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private List<Buffinfo> CurCityBuffs = new List<Buffinfo>();

    private GameObject Goth_attackPop;
    private GameObject Goth_employPop;
    private GameObject Goth_bribePop;

    #region 主界面要用的方法组
    private GameObject City_setPop;
    private GameObject City_infoPop;
    private GameObject City_CreatPop;

    private void InitMainFields()
    {
        City_setPop = getChild("CityPop/SetCity").gameObject;
        City_infoPop = getChild("CityPop/CityInfo").gameObject;
        City_CreatPop = getChild("CityPop/CreatCity").gameObject;
    }
    #endregion

    #region 城堡信息界面
    /// <summary>
    /// Everything except the close button depends on CSPointInfo, so a null point info leaves the
    /// prefab's default texts.
    /// </summary>
    private void SetCityInfoPop()
    {
        //填充文本  关闭按钮
        setButtonClickEvent(getElement<UIButton>(City_infoPop.transform, "btn_Close"), this, "BtnEventCloseCInfoPop");
        Transform panelInfo = null;
        PointInfo pointInfo = DataMgr.Instance.CSPointInfo;
        if (pointInfo != null)
        {
            getElement<UILabel>(City_infoPop.transform, "lbl_Title").text = pointInfo.grid_name;
            getElement<UISprite>(City_infoPop.transform, "PlayerInfo/spr_PlayerHead").spriteName = "Spr_Zhanbao_Wanjia01";
            getElement<UILabel>(City_infoPop.transform, "PlayerInfo/lbl_Level").text = string.Format("Lv.{0}", pointInfo.grid_level);
            // panelInfo is reused in turn for the player block, the city block and the button row.
            panelInfo = getChild(City_infoPop.transform, "PlayerInfo/PlayerInfo");
            UILabel label_AllianceName = getElement<UILabel>(panelInfo, "lbl_AllName");
            // With an alliance, the player block sits at x 35 and shows "(tag)name"; with
            // league_id 0 the label is hidden and the block moves to x -58.
            if (pointInfo.league_id != 0)
            {
                panelInfo.localPosition = new Vector3(35, 265, 0);//默认文本显示有联盟时的位置
                label_AllianceName.text = string.Format("({0}){1}", pointInfo.league_tag, pointInfo.League_name);
            }
            else
            {
                panelInfo.localPosition = new Vector3(-58, 265, 0);
                label_AllianceName.gameObject.SetActive(false);
            }
            getElement<UILabel>(panelInfo, "lbl_UserName").text = pointInfo.userName;
            getElement<UILabel>(panelInfo, "lbl_Power").text = string.Format(I18N.T("player_info_34"), pointInfo.power);
            //城市信息
            panelInfo = getChild(City_infoPop.transform, "CityInfo");
            // The city icon is looked up in the city_level table by the point's grid level.
            getElement<UISprite>(panelInfo, "spr_CityHead").spriteName = ConfigMgr.Instance.getValue(pointInfo.grid_level, "icon", "city_level");
            getElement<UILabel>(panelInfo, "lbl_Level").text = string.Format("Lv.{0}", pointInfo.grid_level);
            getElement<UILabel>(panelInfo, "lbl_CityName").text = string.Format(I18N.T("player_info_35"), UIUsefulTool.Get_KingName_ById(pointInfo.kingid));
            getElement<UILabel>(panelInfo, "lbl_Pos").text = string.Format(I18N.T("player_info_36"), UIUsefulTool.FormatKXYPos(pointInfo.kingid, pointInfo.GridX, pointInfo.GridY));
            getElement<UILabel>(panelInfo, "lbl_Gain").text = string.Format(I18N.T("move_4"), I18N.T("player_guide_10"));
            //功能按钮
            panelInfo = getChild(City_infoPop.transform, "Btns");
            // The user ID travels as a string and is parsed back in BtnEvent_PlayerInfo.
            setButtonClickEvent(getElement<UIButton>(panelInfo, "btn_PlayerInfo"), this, "BtnEvent_PlayerInfo", pointInfo.userID.ToString());
            setButtonClickEvent(getElement<UIButton>(panelInfo, "btn_Email"), this, "BtnEvent_SendEmail", pointInfo.userName);
            getElement<UILabel>(panelInfo, "btn_PlayerInfo/Label").text = I18N.T("player_info_33");
            getElement<UILabel>(panelInfo, "btn_Email/Label").text = I18N.T("player_info_39");
            getElement<UILabel>(panelInfo, "btn_Email/Label").text = I18N.T("player_info_39");
            // The email button is disabled when the point belongs to the current user.
            if (pointInfo.userID == DataMgr.Instance.UserData.UserID)
            { getElement<UIButton>(panelInfo, "btn_Email").isEnabled = false; }
            UIButton btn_Slave = getElement<UIButton>(panelInfo, "btn_SeeSlave");
            getElement<UILabel>(panelInfo, "btn_SeeSlave/Label").text = I18N.T("player_info_40");
            // The slave button is always disabled here and gets no click handler.
            btn_Slave.isEnabled = false;
            UIButton btn_Relic = getElement<UIButton>(panelInfo, "btn_SeeHoly");
            getElement<UILabel>(panelInfo, "btn_SeeHoly/Label").text = I18N.T("player_info_41");
            // The relic button is disabled at zero relics; otherwise a click passes castle_Army_ID
            // to BtnEvent_OpenRelic.
            if (pointInfo.relic_total_num <= 0) { btn_Relic.isEnabled = false; }
            else
            {
                setButtonClickEvent(btn_Relic, this, "BtnEvent_OpenRelic", pointInfo.castle_Army_ID);
            }
        }
    }

    private void BtnEventCloseCInfoPop()
    { Close(); }

    private void BtnEvent_PlayerInfo(string playerId)
    {
        Close();
        // The string comes from userID.ToString(), so it parses back to the same number.
        ulong player_id = ulong.Parse(playerId);
        UIMgr.Instance.Open(EUIPage.UI_PlayerInfo, player_id);
    }
    private void BtnEvent_SendEmail(string plaryName)
    {
        // The recipient ID is read from CSPointInfo at click time, and the name comes from the
        // button parameter.
        Email_User_info email_user_info = new Email_User_info(DataMgr.Instance.CSPointInfo.userID, plaryName, string.Empty, (int)EmailType.private_email);
        UIMgr.Instance.Open(EUIPage.UI_Email_Write, email_user_info);
    }
    private void BtnEvent_OpenRelic(uint cityid)
    {
        // This only requests the relic data, and the popup stays open.
        RelicsDataMgr.Instance.GetCityRelicsData(cityid, false);
    }
    #endregion

    #region 创建城堡的代码
    private UISprite crp_RaceFlag;
    private UIInput crp_CNameInput;
    private UILabel crp_InputText;
    private UILabel crp_RaceName;
    private UILabel crp_CityPos;
    private UILabel crp_GainExp;
    private UISprite crp_CheckName;
    private UIButton crp_BtnConfirm;
    private UIButton crp_BtnCancel;

    /// <summary>
    /// Caches the create-panel widgets by path and sets their static texts; SetCreatCityPopInfo
    /// depends on these fields.
    /// </summary>
    private void InitCreatCityFields()
    {
        Transform panelInfo = City_CreatPop.transform;
        crp_RaceFlag = panelInfo.FindChild("Info/RaceFlag").GetComponent<UISprite>();
        crp_CNameInput = panelInfo.FindChild("Info/NameInput").GetComponent<UIInput>();
        crp_InputText = panelInfo.FindChild("Info/NameInput/lbl_InK").GetComponent<UILabel>();
        crp_RaceName = panelInfo.FindChild("Info/Explain/lbl_Race").GetComponent<UILabel>();
        crp_CityPos = panelInfo.FindChild("Info/Explain/lbl_Pos").GetComponent<UILabel>();
        crp_GainExp = panelInfo.FindChild("Info/Explain/lbl_Gain").GetComponent<UILabel>();
        crp_BtnConfirm = panelInfo.FindChild("Info/btn_Confirm").GetComponent<UIButton>();
        crp_BtnCancel = panelInfo.FindChild("Info/btn_Cancel").GetComponent<UIButton>();
        crp_CheckName = panelInfo.FindChild("Info/NameInput/spr_Comfirm").GetComponent<UISprite>();

        //文本
        getElement<UILabel>(panelInfo, "lbl_title").text = I18N.T("city_info_19");
        getElement<UILabel>(panelInfo, "Info/CityName").text = I18N.T("city_info_18");
        getElement<UILabel>(crp_BtnConfirm.transform, "Label").text = I18N.T("research_16");
        getElement<UILabel>(crp_BtnCancel.transform, "Label").text = I18N.T("research_17");
    }

    private void SetCreatCityPopInfo()
    {
        crp_RaceFlag.spriteName = ConfigMgr.Instance.getValue((int)DataMgr.Instance.CSCreatCityRace, "flagIcon", "city_race");
        // The race enum value is built into the key, so race 3 reads "race_name_3"; the full-width
        // colon joins label and name.
        crp_RaceName.text = string.Format("{0}：{1}", I18N.T("btn_city_management_6"), I18N.T(string.Format("race_name_{0}", (int)DataMgr.Instance.CSCreatCityRace)));
        PointInfo pointinfo = DataMgr.Instance.CSPointInfo;
        if (pointinfo != null)
        {
            // The position line is written only when point info exists.
            crp_CityPos.text = string.Format("{0} {1}", I18N.T("move_3"), UIUsefulTool.FormatKXYPos(pointinfo.kingid, pointinfo.GridX, pointinfo.GridY));
        }
        crp_GainExp.text = string.Format(I18N.T("move_4"), I18N.T("land_info_1"));//扣经验文本

        // NGUI resolves these delegates by method name through reflection, so renaming
        // InsureCityName, BtnEventCreatCity or BtnEventCreatCancel breaks the binding without a
        // compile error.
        EventDelegate oncommit = new EventDelegate(this, "InsureCityName");
        crp_CNameInput.onSubmit.Add(oncommit);//提交验证昵称

        EventDelegate bc = new EventDelegate(this, "BtnEventCreatCity");
        crp_BtnConfirm.onClick.Add(bc);
        EventDelegate bca = new EventDelegate(this, "BtnEventCreatCancel");
        crp_BtnCancel.onClick.Add(bca);
    }

    private void InsureCityName()
    {//检查合法性
        // An empty name shows the "no" icon right away, without a server request.
        if (crp_CNameInput.value == string.Empty)
        {
            crp_CheckName.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
            return;
        }
        // The answer comes back as the EID_CheckCreatCityName event and is handled in
        // CheckCreatCityName.
        NetMgr.Instance.UINetCastleMsg.Send_Check_RepeatName_Request(Check_Name_Type.Trial_City, crp_CNameInput.value);
    }

    private void CheckCreatCityName(CoreEvent<bool> e)
    {//接收反馈的可用性
        crp_CheckName.gameObject.SetActive(true);
        // The marker is made visible first; a false payload shows the "yes" icon and true shows
        // the "no" icon.
        if (e.Data == false)
        {
            crp_CheckName.spriteName = ConfigMgr.Instance.getValue("YesIcon", "name", "appkeyicon");
        }
        else { crp_CheckName.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon"); }
    }

    private void BtnEventCreatCity()
    {//创建城市
        if (crp_CNameInput.value == string.Empty)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_73"));
            return;
        }
        // This compares sprite names, so it blocks only while the marker holds the configured "no"
        // icon; any other sprite lets the request through.
        if (crp_CheckName.spriteName == ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon")) { return; }
        // The new city's coordinates are taken from the camera drag position, not from
        // CSPointInfo.
        NetMgr.Instance.UINetCastleMsg.Send_Creat_City_Request(DataMgr.Instance.CSCreatCityRace, crp_CNameInput.value, KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly);
        // The race select page and this popup close together.
        UIMgr.Instance.Close(EUIPage.UI_RaceSelect);
        Close();
    }
    private void BtnEventCreatCancel()
    {
        // Turns the extended camera back on, which reverses the switch made in fillContent for tag
        // 2.
        UIMgr.Instance.SetExtendCameraOn(true, true);
        Close();
    }
    #endregion
}
