/*
 * Shows a player's profile panel: header details and action buttons, the player's own policy
 * settings, cities, active city buffs, and table-driven attribute tabs, each section stacked
 * vertically under the one before. fillContent fills the fields and sends the network requests,
 * and the handlers registered in addEventListener redraw a section when the matching event carries
 * the reply. IsSelfData is set from the target user ID in SetTopPart, and every later section
 * reads it to choose between the own-profile and other-player layouts. The RegimePart_Height,
 * CityPart_Height and ItemPart_Height fields are offsets that each section adds for the sections
 * below it, and RefreshBottomPartPos subtracts all three.
 */
using System;

using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UIPlayerInfo : UIBase
{
    /// <summary>
    /// Name of the prefab that Open loads from the "ui.ab" bundle.
    /// </summary>
    private readonly string UIAssetName = "PlayerInfoUI";
    private UILabel lblMainTitle;
    private UIButton btnClose;
    private GameObject TopPart;
    private GameObject RegimePart;
    private GameObject CityPart;
    private GameObject ItemPart;
    private GameObject BottomPart;

    private GameObject InfoItem;
    private GameObject TabItem;

    public UIPlayerInfo()
    {}

    /// <summary>
    /// True when the shown user is the logged-in player; set in SetTopPart before any other section
    /// reads it.
    /// </summary>
    private bool IsSelfData = false;
    /// <summary>
    /// Last user data from the EID_SetPlayerPanUserData event; stays null until that event arrives,
    /// and the button handlers check it or rely on it.
    /// </summary>
    private UserGameData CurSelUserData = null;

    /// <summary>
    /// The data passed in must be the target user's ID as a boxed ulong, because SetTopPart and
    /// SetCityPart unbox m_Data with an explicit cast that throws on any other type.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        //加载界面
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// Each of the four handlers here has a matching removal in removeEventListener, with the same
    /// event ID and payload type.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<UserGameData>(ECoreEventType.EID_SetPlayerPanUserData, OnSetTopInfo);
        EventMgr.Instance.AddEventListener<List<UserCastleInfo>>(ECoreEventType.EID_SetPlayerPanCityData, OnSetCityInfo);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_SetPlayerPanItemBuff, OnSetItemBuffInfo);
        EventMgr.Instance.AddEventListener<Dictionary<int, attr_info>>(ECoreEventType.EID_SetPlayerPanAttiInfo, SetBottomPartInfo);
    }

    /// <summary>
    /// InitFields must run first because every Set*Part call uses the part objects it looks up.
    /// SetTopPart must come before the others because it sets IsSelfData.
    /// </summary>
    protected override void fillContent()
    {
        InitFields();

        SetTopPart();
        SetRegimePart();
        SetCityPart();
        SetItemBuffPart();
    }

    protected override void handleLanguage()
    {
    }
    /// <summary>
    /// Mirrors addEventListener one for one, so no handler keeps a reference to this panel after it
    /// closes.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<UserGameData>(ECoreEventType.EID_SetPlayerPanUserData, OnSetTopInfo);
        EventMgr.Instance.RemoveEventListener<List<UserCastleInfo>>(ECoreEventType.EID_SetPlayerPanCityData, OnSetCityInfo);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_SetPlayerPanItemBuff, OnSetItemBuffInfo);
        EventMgr.Instance.RemoveEventListener<Dictionary<int, attr_info>>(ECoreEventType.EID_SetPlayerPanAttiInfo, SetBottomPartInfo);
    }
    protected override void afterFillContent() { }

    /// <summary>
    /// Clears the cached scene references before the base class tears down the rest.
    /// </summary>
    public override void Dispose()
    {
        lblMainTitle = null;
        btnClose = null;
        TopPart = null;
        RegimePart = null;
        CityPart = null;
        ItemPart = null;
        BottomPart = null;
        InfoItem = null;
        TabItem = null;

        base.Dispose();
    }

    #region NET
    #endregion

    #region PRIVATE
    /// <summary>
    /// Looks up every section by its path inside the loaded prefab. The paths must match the
    /// prefab's hierarchy or the later .gameObject and .text accesses fail.
    /// </summary>
    private void InitFields()
    {
        lblMainTitle = getElement<UILabel>("Title/lbl_Title");
        btnClose = getElement<UIButton>("Title/btn_Close");
        TopPart = getChild("Top").gameObject;
        RegimePart = getChild("Mid/ScrollView/RegimeInfo").gameObject;
        CityPart = getChild("Mid/ScrollView/CityInfo").gameObject;
        ItemPart = getChild("Mid/ScrollView/ItemInfo").gameObject;
        BottomPart = getChild("Mid/ScrollView/BottomInfo").gameObject;

        //child
        InfoItem = getChild("infoItem").gameObject;
        // InfoItem and TabItem are templates that are cloned for the buff rows, attribute rows and
        // attribute tabs.
        TabItem = getChild("tabItem").gameObject;

        lblMainTitle.text = I18N.T("player_info_33");
        setButtonClickEvent(btnClose, this, "BtnEvent_Close");
    }
    #endregion

    #region EVENT
    private void BtnEvent_Close()
    {
        Close();
    }
    #endregion

    #region  Part
    //TOP
    private void SetTopPart()
    {
        // Unboxes the target user ID. For the logged-in player the request is sent without an ID;
        // for anyone else the ID is passed.
        ulong TargetUserID = (ulong)m_Data;
        IsSelfData = (TargetUserID == DataMgr.Instance.UserData.UserID) ? true : false;
        if (IsSelfData)
        {
            NetMgr.Instance.UINetCastleMsg.Send_GetPlayerInfo_Request();
        }
        else
        {
            NetMgr.Instance.UINetCastleMsg.Send_GetPlayerInfo_Request(TargetUserID);
        }
    }
    /// <summary>
    /// Handler for EID_SetPlayerPanUserData. It stores the data, fills the header, wires the
    /// buttons for own or other profile, and then builds the attribute tabs. It does nothing when
    /// the data is null or TopPart is gone.
    /// </summary>
    private void OnSetTopInfo(CoreEvent<UserGameData> e)
    {
        CurSelUserData = e.Data;
        if (CurSelUserData != null && TopPart)
        {
            //VIP-LV
            getElement<UILabel>(TopPart.transform, "VIP/lbl_Num").text = CurSelUserData.VIPLv.ToString();
            // Shows the plain name when the player has no league (LeagueID 0). Otherwise the
            // league tag comes first, so tag "ABC" and name "Bob" give "(ABC)Bob".
            getElement<UILabel>(TopPart.transform, "Level/lbl_Num").text = CurSelUserData.Level.ToString();
            //NAME
            if (CurSelUserData.LeagueID == 0)
            {
                //玩家名字=名字
                getElement<UILabel>(TopPart.transform, "lbl_Name").text = CurSelUserData.UserName;
            }
            else
            {
                //玩家名字=军团名字+名字
                getElement<UILabel>(TopPart.transform, "lbl_Name").text = string.Format("({0}){1}", CurSelUserData.LeagueTag, CurSelUserData.UserName);
            }
            // Each filled label is passed to DisposeLabelClamp right after its text is set.
            UIUsefulTool.DisposeLabelClamp(getElement<UILabel>(TopPart.transform, "lbl_Name"), null);
            getElement<UILabel>(TopPart.transform, "lbl_King").text = string.Format(I18N.T("player_info_1"), CurSelUserData.KingName);
            UIUsefulTool.DisposeLabelClamp(getElement<UILabel>(TopPart.transform, "lbl_King"), null);
            // Power and kill count use the N0 format, which adds group separators and no decimals,
            // so 1234567 becomes "1,234,567" under an English culture.
            getElement<UILabel>(TopPart.transform, "lbl_Power").text = string.Format(I18N.T("player_info_2"), string.Format("{0:N0}", CurSelUserData.Power));
            UIUsefulTool.DisposeLabelClamp(getElement<UILabel>(TopPart.transform, "lbl_Power"), null);
            getElement<UILabel>(TopPart.transform, "lbl_Kill").text = string.Format(I18N.T("player_info_3"), CurSelUserData.KillNum.ToString("N0"));
            UIUsefulTool.DisposeLabelClamp(getElement<UILabel>(TopPart.transform, "lbl_Kill"), null);
            getElement<UILabel>(TopPart.transform, "SignView/lbl_Sign").text = UIUsefulTool.FilterSensitiveWord(CurSelUserData.Sign);
            //BUTTON
            UIGrid TopBtn = getElement<UIGrid>(TopPart.transform, "Btns");
            // One variable is reused for each button in turn, and each is given a click handler
            // and an enabled or disabled state with its caption.
            UIButton btn = null;
            if (IsSelfData)
            {
                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Alli");
                setButtonClickEvent(btn, this, "BtnEvent_Alliance");
                if (CurSelUserData.LeagueID == 0)
                {
                    setButtonDisable(btn, I18N.T("player_info_4"));
                }
                else
                {
                    setButtonEnable(btn, I18N.T("player_info_4"));
                }
                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Gain");
                setButtonClickEvent(btn, this, "BtnEvent_GainInfo");
                setButtonEnable(btn, I18N.T("player_info_5"));

                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Hero");
                setButtonClickEvent(btn, this, "BtnEvent_HeroInfo");
                setButtonEnable(btn, I18N.T("player_info_6"));

                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Grave");
                setButtonClickEvent(btn, this, "BtnEvent_GraveInfo");
                setButtonDisable(btn, I18N.T("player_info_7")); 
                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Mgr");
                btn.gameObject.SetActive(false);
                // On the own profile the manage button is hidden and four buttons remain, so each
                // grid cell is 160 wide. The other-player layout keeps five buttons at 125.
                TopBtn.cellWidth = 160;
                
                //签名按钮
                btn = getElement<UIButton>(TopPart.transform, "SignView/SignInput");
                // The signature is editable only on the own profile. Submitting the input calls
                // InputEvent_Confirm with the lbl_Sign label as its argument.
                setButtonClickEvent(btn, this, "InputEvent_Pressed");
                UIInput _Input = getElement<UIInput>(TopPart.transform, "SignView/SignInput");
                _Input.value = CurSelUserData.Sign;
                EventDelegate _SubmitEvent = new EventDelegate(this, "InputEvent_Confirm");
                _SubmitEvent.parameters[0] = new EventDelegate.Parameter(getElement<UILabel>(TopPart.transform, "SignView/lbl_Sign"));
                _Input.onSubmit.Add(_SubmitEvent);
                _Input.gameObject.SetActive(true);
                // An empty signature shows placeholder text. The label's position tween is
                // switched off and the label is pinned at x = -150 so the placeholder stays still.
                // A non-empty signature keeps the tween running.
                if (string.IsNullOrEmpty(CurSelUserData.Sign))
                {
                    getElement<UILabel>(TopPart.transform, "SignView/lbl_Sign").text = I18N.T("city_interior_30");
                    getElement<TweenPosition>(TopPart.transform, "SignView/lbl_Sign").enabled = false;
                    Transform child = getChild(TopPart.transform, "SignView/lbl_Sign");
                    Vector3 oldPos = child.localPosition;
                    child.localPosition = new Vector3(-150.0f, oldPos.y);
                }
                else
                {
                    getElement<TweenPosition>(TopPart.transform, "SignView/lbl_Sign").enabled = true;
                }
            }
            else
            {
                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Alli");
                // A player in the viewer's own league gets a disabled gift button in this slot,
                // whose handler does nothing. Others get the league button, enabled only when they
                // have a league.
                if (CurSelUserData.LeagueID == DataMgr.Instance.LeagueData.SelfLeagueID)
                {
                    setButtonClickEvent(btn, this, "BtnEvent_Gift");
                    setButtonDisable(btn, I18N.T("player_info_20"));
                }
                else
                {
                    setButtonClickEvent(btn, this, "BtnEvent_Alliance");
                    if (CurSelUserData.LeagueID == 0)
                    {
                        setButtonDisable(btn, I18N.T("player_info_4"));
                    }
                    else
                    {
                        setButtonEnable(btn, I18N.T("player_info_4"));
                    }
                }
                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Gain");
                setButtonClickEvent(btn, this, "BtnEvent_SendEmail");
                setButtonEnable(btn, I18N.T("player_info_21"));

                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Hero");
                setButtonClickEvent(btn, this, "BtnEvent_HeroInfo");
                setButtonDisable(btn, I18N.T("player_info_6"));

                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Grave");
                setButtonClickEvent(btn, this, "BtnEvent_GraveInfo");
                setButtonDisable(btn, I18N.T("player_info_7"));

                btn = getElement<UIButton>(TopPart.transform, "Btns/btn_Mgr");
                setButtonClickEvent(btn, this, "BtnEvent_MgrInfo");
                setButtonDisable(btn, I18N.T("player_info_22"));
                TopBtn.cellWidth = 125;
            }
            // Reposition lays out the grid again after the button count and cell width have
            // changed.
            TopBtn.gameObject.SetActive(true);
            TopBtn.Reposition();
            // The attribute tabs depend on CurSelUserData (its ID and league), so they are built
            // only here, after the user data has arrived.
            SetBottomInfo();
        }
    }
    /// <summary>
    /// Stops the signature tween and pins the label at x = -152 while the player is typing.
    /// </summary>
    private void InputEvent_Pressed()
    {
        Transform name_child = getChild(TopPart.transform, "SignView/lbl_Sign");
        name_child.GetComponent<TweenPosition>().enabled = false;
        name_child.localPosition = new Vector3(-152.0f, 0f, 0f);
    }
    /// <summary>
    /// Sends a signature-change request for the logged-in user and current castle, using the text
    /// of the bound label, then starts the label's tween again.
    /// </summary>
    private void InputEvent_Confirm(UILabel lblName)
    {
        NetMgr.Instance.UINetCastleMsg.Send_Change_Name_Request(Change_Name_Type.Change_Name_Player_Sign, DataMgr.Instance.UserData.UserID, DataMgr.CCastleGuid, lblName.text);
        Transform name_child = getChild(TopPart.transform, "SignView/lbl_Sign");
        name_child.GetComponent<TweenPosition>().enabled = true;
    }
    /// <summary>
    /// Opens the league page only when data has loaded and the player belongs to a league.
    /// </summary>
    private void BtnEvent_Alliance()
    {
        if (CurSelUserData != null && CurSelUserData.LeagueID != 0)
        {
            UIMgr.Instance.Open(EUIPage.UI_AllianceMain, CurSelUserData.LeagueID);
        }
    }
    private void BtnEvent_GainInfo()
    {
        UIMgr.Instance.Open(EUIPage.UI_CityAddition, null);
    }
    /// <summary>
    /// Only the own profile reacts. It opens the hero list, sets HeroMgr's IsPlayerInfoIn flag, and
    /// hides this page instead of closing it.
    /// </summary>
    private void BtnEvent_HeroInfo()
    {
        if (IsSelfData)
        {
            UIMgr.Instance.Open(EUIPage.UI_HeroList, null);
            HeroMgr.Instance.IsPlayerInfoIn = true;
            UIMgr.Instance.Hide(EUIPage.UI_PlayerInfo);
        }
    }
    private void BtnEvent_GraveInfo()
    {
    }
    private void BtnEvent_Gift()
    {
        //赠送军团 此按钮玩家按无效
    }
    /// <summary>
    /// Opens the mail composer addressed to the shown player's ID and name.
    /// </summary>
    private void BtnEvent_SendEmail()
    {
        Email_User_info _info = new Email_User_info(CurSelUserData.UserID, CurSelUserData.UserName, string.Empty, 2);
        UIMgr.Instance.Open(EUIPage.UI_Email_Write, _info);
    }
    private void BtnEvent_MgrInfo()
    {
        //管理
    }

    //Regime
    private float RegimePart_Height;
    /// <summary>
    /// Only the own profile shows policies. It reserves 143 units of height that push the city,
    /// item and bottom sections down. For other players RegimePart_Height keeps its default of 0.
    /// </summary>
    private void SetRegimePart()
    {
        //军团成员不用显示制度
        if (IsSelfData)
        {
            RegimePart_Height = 143.0f;
            UIButton btn = null;
            getElement<UILabel>(RegimePart.transform, "Title_Regime/Label").text = I18N.T("player_info_8");
            btn = getElement<UIButton>(RegimePart.transform, "btn_RegIn");
            setButtonClickEvent(btn, this, "BtnEvent_RegimeInside");
            string _InteriorRegime = I18N.T("player_guide_10");
            if(SystemDataMgr.Instance.systemData != null && SystemDataMgr.Instance.systemData.interiorDatas != null)
            {
                // Takes the first interior policy with system_active == 1. Its system_id is looked
                // up in the "policies" table under "key_1" for the localized name; otherwise the
                // "player_guide_10" text is shown.
                SystemData _InteriorData = SystemDataMgr.Instance.systemData.interiorDatas.Find(x => x.system_active == 1);
                if (_InteriorData.system_id > 0)
                {
                    _InteriorRegime = I18N.T(ConfigMgr.Instance.getValue((int)_InteriorData.system_id, "key_1", "policies"));
                }
            }

            setButtonEnable(btn, string.Format(I18N.T("player_info_9"), _InteriorRegime));
            btn = getElement<UIButton>(RegimePart.transform, "btn_RegWar");
            setButtonClickEvent(btn, this, "BtnEvent_RegimeWar");
            string _WarRegime = I18N.T("player_guide_10");
            if (SystemDataMgr.Instance.systemData != null && SystemDataMgr.Instance.systemData.militaryDatas != null)
            {
                SystemData _WarData = SystemDataMgr.Instance.systemData.militaryDatas.Find(x => x.system_active == 1);
                if (_WarData.system_id > 0)
                {
                    _WarRegime = I18N.T(ConfigMgr.Instance.getValue((int)_WarData.system_id, "key_1", "policies"));
                }
            }
            setButtonEnable(btn, string.Format(I18N.T("player_info_10"), _WarRegime));
            RegimePart.SetActive(true);
        }
        else
        {
            RegimePart.SetActive(false);
        }
        // Moves the bottom section at once, using the heights known so far.
        RefreshBottomPartPos();
    }
    private void BtnEvent_RegimeInside()
    {
        SystemDataMgr.Instance.System_Info_Request(OpenSystemType.System);
    }
    private void BtnEvent_RegimeWar()
    {
        SystemDataMgr.Instance.System_Info_Request(OpenSystemType.System);
    }

    //City
    private float CityPart_Height = 0;
    /// <summary>
    /// The own profile draws its cities at once from DataMgr's cached list. For another player a
    /// castle request is sent, and the handler for EID_SetPlayerPanCityData, OnSetCityInfo, draws
    /// them later.
    /// </summary>
    private void SetCityPart()
    {
        getElement<UILabel>(CityPart.transform, "Title_City/Label").text = I18N.T("player_info_11");
        if (IsSelfData)
        {
            List<UserCastleInfo> _reqData = DataMgr.Instance.CastlesInfo;
            SetCityInfo(_reqData);
        }
        else
        {
            ulong TargetID = (ulong)m_Data;
            NetMgr.Instance.UINetCastleMsg.Send_GetCastleInfo_Request(TargetID, 1);
        }
    }
    /// <summary>
    /// Fills the CityView_1..N slots in list order. Only a list with two or more cities shows the
    /// section and reserves 295 units of height. With zero or one city, CityPart_Height stays 0 and
    /// the section is not shown here.
    /// </summary>
    private void SetCityInfo(List<UserCastleInfo> Citys)
    {
        if (Citys.Count >= 2)
        {
            CityPart_Height = 295.0f;
            Transform child;
            UISprite sprCastle;
            UILabel castlePos;
            for (int i = 0; i < Citys.Count; i++)
            {
                // The slot number is the list position plus one, so the prefab needs a CityView
                // child for every city in the list.
                child = getChild(CityPart.transform, string.Format("CityView_{0}", i + 1));
                getElement<UILabel>(child, "Name/Label").text = Citys[i].Name;
                getElement<UILabel>(child, "Level/Label").text = Citys[i].Level.ToString();
                castlePos = getElement<UILabel>(child, "lbl_Pos");
                sprCastle = getElement<UISprite>(child, "spr_City");
                // The castle icon comes from the "city_level" table, found by the city's level.
                sprCastle.spriteName = ConfigMgr.Instance.getValue(Citys[i].Level, "icon", "city_level");
                
                // A normal city shows its coloured position and can be clicked to switch cities,
                // both only on the own profile. Dead and moving cities show a red status and their
                // city button is disabled.
                switch (Citys[i].State)
                {
                    case CastleState.Normal:
                        castlePos.text = string.Empty;
                        if (IsSelfData)
                        {
                            castlePos.text = string.Format("[{0}]{1}[-]", "4485ff", UIUsefulTool.FormatKXYPos(Citys[i].KingID, Citys[i].PosX, Citys[i].PosY));
                            EventDelegate _OnClickEvent = new EventDelegate(this, "ChangeCity");
                            _OnClickEvent.parameters[0] = new EventDelegate.Parameter(Citys[i]);
                            getElement<UIButton>(child, "spr_City").onClick.Add(_OnClickEvent);
                        }
                        break;
                    case CastleState.Dead:
                        castlePos.text = UIUsefulTool.AddTextColor(I18N.T("player_info_23"), TextColor.red);
                        getElement<UIButton>(child, "spr_City").isEnabled = false;
                        if (IsSelfData)
                        {
                            // Copies the city into a variable scoped to this loop pass, so the
                            // click handler uses this city and not the loop index.
                            UserCastleInfo _city = Citys[i];
                            getElement<UIButton>(child, "cityDead").onClick.Add(new EventDelegate(
                                delegate()
                                {
                                    // The state is checked again when the button is clicked, so
                                    // the notice appears only while the city is still dead.
                                    if (_city.State == CastleState.Dead)
                                    {
                                        UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_58"), _city.Name));
                                    }
                                }));
                        }
                        break;
                    case CastleState.Move:
                        castlePos.text = UIUsefulTool.AddTextColor(I18N.T("player_info_24"), TextColor.red);
                        getElement<UIButton>(child, "spr_City").isEnabled = false;
                        break;
                }

                child.gameObject.SetActive(true);
            }
            // Shifts the city section down by the policy height, which is 0 when the policy
            // section is hidden.
            CityPart.transform.localPosition = new Vector3(0f, CityPart.transform.localPosition.y - RegimePart_Height, 0f);
            CityPart.SetActive(true);
        }
        //换城
        if (Citys.Count == 2)
        {
            // With exactly two cities the third slot becomes a placeholder: its button is
            // disabled, it shows an "FF2200"-coloured prompt, and its name and level are hidden.
            getElement<UIButton>(CityPart.transform, "CityView_3/spr_City").isEnabled = false;
            getElement<UILabel>(CityPart.transform, "CityView_3/lbl_Pos").text = string.Format("[{0}]{1}[-]", "FF2200", I18N.T("player_info_25"));
            CityPart.transform.FindChild("CityView_3/Name").gameObject.SetActive(false);
            CityPart.transform.FindChild("CityView_3/Level").gameObject.SetActive(false);
        }
        RefreshBottomPartPos();
    }
    /// <summary>
    /// Handler for EID_SetPlayerPanCityData; passes the received list to SetCityInfo.
    /// </summary>
    private void OnSetCityInfo(CoreEvent<List<UserCastleInfo>> e)
    {
        List<UserCastleInfo> Citys = e.Data;
        SetCityInfo(Citys);
    }
    /// <summary>
    /// Sends a switch request only for a city other than the current castle (DataMgr.CCastleGuid).
    /// </summary>
    private void ChangeCity(UserCastleInfo city)
    {
        if (city.GUID == DataMgr.CCastleGuid)
        {
            return;
        }
        else
        {
            NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(city.GUID);
        }
    }

    //Buff&Item
    private float ItemPart_Height = 0;
    /// <summary>
    /// Only the own profile shows buffs. It asks for the current castle's buffs and moves the
    /// section below the policy and city sections. OnSetItemBuffInfo fills the rows later.
    /// </summary>
    private void SetItemBuffPart()
    {
        if (IsSelfData)
        {
            getElement<UILabel>(ItemPart.transform, "Title_Item/Label").text = I18N.T("player_info_12");
            NetMgr.Instance.UINetCastleMsg.Send_Get_BuffInfo_Request(DataMgr.CCastleGuid);
            ItemPart.transform.localPosition = new Vector3(0f, ItemPart.transform.localPosition.y - RegimePart_Height -CityPart_Height, 0f);
        }
        else
        {
            ItemPart.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Handler for EID_SetPlayerPanItemBuff. It ignores the event's int payload and reads the buffs
    /// from DataMgr.Instance.Cur_City_Buffinfo.
    /// </summary>
    private void OnSetItemBuffInfo(CoreEvent<int> e)
    {
        UIGrid Grid = getElement<UIGrid>(ItemPart.transform, "Grid");
        Dictionary<uint, Buffinfo> _Buffinfos = DataMgr.Instance.Cur_City_Buffinfo;
        if (_Buffinfos.Count > 0)
        {
            GameObject _objInfoItem;
            foreach (var _Buff in _Buffinfos.Values)
            {
                // One InfoItem clone per buff, showing the localized effect name and the time
                // left.
                _objInfoItem = Instantiate(InfoItem) as GameObject;
                getElement<UILabel>(_objInfoItem.transform, "lbl_Name").text = string.Format("{0}：", I18N.T(FGetTableValue.Get_Buff_Effect_Str(_Buff.buff_id, "key_name")));
                getElement<UILabel>(_objInfoItem.transform, "lbl_Num").text = UIUsefulTool.FormatTimeStr(_Buff.left_time);
                UIUsefulTool.SetGridChild(_objInfoItem, Grid.transform, true);
            }
            Grid.Reposition();
            // The background is 40 units per grid row plus 60, so 3 rows give 180. ItemPart_Height
            // uses the same formula with the buff count.
            int _tmpHeight = Grid.transform.childCount * 40 + 60;
            getElement<UIWidget>(ItemPart.transform, "Bg").height = _tmpHeight;
            ItemPart.gameObject.SetActive(true);
            ItemPart_Height = _Buffinfos.Count * 40 + 60;
        }
        RefreshBottomPartPos();
    }

    /// <summary>
    /// Places the bottom section at 233 minus every section height above it. For example, policies
    /// 143, cities 295 and 3 buffs 180 give y = 233 - 618 = -385.
    /// </summary>
    private void RefreshBottomPartPos()
    {
        BottomPart.transform.localPosition = new Vector3(0f, 233.0f - RegimePart_Height - CityPart_Height - ItemPart_Height, 0f);
    }

    //Bottom
    private void SetBottomInfo()
    {
        // Builds one tab per run of consecutive "player_information" rows with the same "type" and
        // position "1". The tabs are stacked downward from y = 0 inside BottomPart, and then the
        // values for every row shown are requested.
        RefreshBottomPartPos();
        BottomPart.SetActive(true);
        Dictionary<string, Dictionary<string, string>> _Info = ConfigMgr.Instance.getTable("player_information");
        List<string> _key = new List<string>(_Info.Keys);
        Dictionary<string, string> _record = null;
        string _type = string.Empty;
        GameObject _objCurtab = null;
        int _BotY = 0;
        List<int> _needIDs = new List<int>();
        // Rows are visited in the order of the table's key collection, so tabs and rows appear in
        // that order.
        for (int i = 0; i < _key.Count; i++)
        {
            _record = _Info[_key[i]];
            if (_record["position"] == "1")
            {
                // Visibility by "target": "1" shows to everyone. "2" shows to the player
                // themselves or to a member of the same league, and only when the viewer's
                // SelfLeagueID is above 0. "3" shows only to the player themselves.
                if (_record["target"] == "1")
                {

                }
                else if (_record["target"] == "2")
                {
                    if (CurSelUserData.UserID != DataMgr.Instance.UserData.UserID)
                    {
                        if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0 || CurSelUserData.LeagueID != DataMgr.Instance.LeagueData.SelfLeagueID)
                        {
                            continue;
                        }
                    }
                }
                else if (_record["target"] == "3")
                {
                    if (CurSelUserData.UserID != DataMgr.Instance.UserData.UserID)
                    {
                        continue;
                    }
                }
                // A change of type closes the current tab with SetTabObj and starts a new TabItem
                // clone. A type that comes back later, not next to its earlier rows, gets a
                // separate tab.
                if (_type == string.Empty || _type != _record["type"])
                {
                    _type = _record["type"];
                    if (_objCurtab != null)
                    {
                        SetTabObj(_objCurtab, ref _BotY);
                    }
                    _objCurtab = Instantiate(TabItem) as GameObject;
                    getElement<UILabel>(_objCurtab.transform, "Title_War/Label").text = I18N.T(_record["key_type_name"]);
                }
                if (_objCurtab != null)
                {
                    GameObject _objInfoItem = Instantiate(InfoItem) as GameObject;
                    // The row's name stores "<key>_<value_type>", for example "105_3#2".
                    // SetBottomPartInfo later reads the attribute ID and display format back from
                    // this name.
                    _objInfoItem.name = _key[i] + "_" + _record["value_type"];
                    getElement<UILabel>(_objInfoItem.transform, "lbl_Name").text = string.Format("{0}：", I18N.T(_record["key_name"]));
                    UIUsefulTool.SetGridChild(_objInfoItem, getChild(_objCurtab.transform, "Grid"), true);
                    _needIDs.Add(int.Parse(_key[i]));
                }
            }
        }

        // The last tab is never closed inside the loop, so it is sized and placed here.
        if (_objCurtab != null)
        {
            SetTabObj(_objCurtab, ref _BotY);
        }

        if (_needIDs.Count > 0)
        {
            // Asks for the collected attribute IDs for the shown user; the reply is handled by
            // SetBottomPartInfo.
            NetMgr.Instance.UINetCastleMsg.Send_Update_Attribute_Request(0, CurSelUserData.UserID, _needIDs);
        }
    }
    /// <summary>
    /// Sizes a tab's background to 40 units per row plus 65, parents the tab under BottomPart at
    /// botY, and lowers botY by that height. A first tab with 4 rows sits at 0 and is 225 tall, so
    /// the next starts at -225.
    /// </summary>
    private void SetTabObj(GameObject tab, ref int botY)
    {
        UIGrid grid = getElement<UIGrid>(tab.transform, "Grid");
        int _tmpHeight = grid.transform.childCount * 40 + 65;
        getElement<UIWidget>(tab.transform, "Bg").height = _tmpHeight;
        grid.Reposition();
        UIUsefulTool.SetGridChild(tab, BottomPart.transform, 1f, new Vector3(0f, (float)botY, 0f), true);
        botY -= _tmpHeight;
    }
    /// <summary>
    /// Handler for EID_SetPlayerPanAttiInfo. It goes through every row in every tab, parses the ID
    /// from the row name, and fills "lbl_Num" for each ID the reply contains.
    /// </summary>
    private void SetBottomPartInfo(CoreEvent<Dictionary<int, attr_info>> e)
    {
        Dictionary<int, attr_info> _AttrList = e.Data;
        if (_AttrList != null)
        {
            Transform grid = null;
            Transform info = null;
            string str = string.Empty;
            int _type = 0;
            for (int i = 0; i < BottomPart.transform.childCount; i++)
            {
                grid = BottomPart.transform.GetChild(i).FindChild("Grid");
                for (int j = 0; j < grid.childCount; j++)
                {
                    info = grid.GetChild(j);
                    str = info.name;
                    // The ID is the text before the first "_". In "105_3#2" the ID is 105 and the
                    // rest is "3#2".
                    int ID = int.Parse(str.Substring(0, str.IndexOf("_")));
                    if (_AttrList.ContainsKey(ID))
                    {
                        str = str.Substring(str.IndexOf("_") + 1);
                        _type = 0;
                        // A "#" suffix sets the display mode. In "3#2" the mode is 2 and the value
                        // kind is "3". Without "#" the mode stays 0.
                        if (str.Contains("#"))
                        {
                            _type = int.Parse(str.Substring(str.IndexOf("#") + 1));
                            str = str.Substring(0, str.IndexOf("#"));
                        }
                        // The value kind chooses the attr_info field: "1" int32, "2" int64, "3"
                        // float rounded to the nearest integer, "4" string.
                        switch (str)
                        {
                            case "1":
                                str = _AttrList[ID].int32value.ToString();
                                break;
                            case "2":
                                str = _AttrList[ID].int64value.ToString();
                                break;
                            case "3":
                                str = Mathf.RoundToInt(_AttrList[ID].floatvalue).ToString();
                                break;
                            case "4":
                                str = _AttrList[ID].stringvalue;
                                break;
                        }
                        // The chosen text is parsed as an int before formatting. Mode 0 shows the
                        // number, mode 1 adds "%", and a higher mode shows value/100 times (mode -
                        // 1) with "%", so 250 in mode 2 gives "2.5%".
                        int _value = int.Parse(str);
                        if (_type < 1)
                        {
                            str = _value.ToString();
                        }
                        else if (_type == 1)
                        {
                            str = string.Format("{0}%", _value);
                        }
                        else if (_type > 1)
                        {
                            str = string.Format("{0}%", ((_value/100.0f) * (_type -1)));
                        }
                        int _NumValue = 0;
                        // Only text without "%" parses here, so only mode 0 gets group separators,
                        // for example 12345 becomes "12,345".
                        if (Int32.TryParse(str, out _NumValue))
                        {
                            str = string.Format("{0:N0}", _NumValue);
                        }
                        getElement<UILabel>(info, "lbl_Num").text = str;
                    }
                }
            }
        }
    }
    #endregion

}
