/*
 * Builds the city overview window: once its UI asset is loaded, it shows one card for each castle
 * in the player's data. From a card the player can select the city, inspect it, trade with it,
 * send troops to it, or rebuild it. SetCityInfo writes each castle's values into the controls of
 * the CityViewItem prototype and then clones it, so each clone keeps that castle's text. Each
 * clone is named after the castle GUID, and the button handlers find their city by walking up from
 * the clicked button to that name. CityItem records in CItemList feed a once-per-second
 * race-change countdown. ChangeSelectCity highlights the chosen card and asks the server to switch
 * cities.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICityOverview : UIBase
{
    #region 数据定义

    /// <summary>
    /// UI资源包名称
    /// </summary>
    private readonly string UIAssetName = "CityOverviewUI";

    /// <summary>
    /// One record per cloned castle card, used by ChangeSelectCity, the countdown and the
    /// race-update handler to find a card's controls and city.
    /// </summary>
    private class CityItem
    {
        public Transform cItem;
        /// <summary>
        /// Seconds left on the race-change queue when the card was built; CalcuateChangeRaceTime
        /// decrements it once per call while it is above zero.
        /// </summary>
        public int ChangeTime;
        /// <summary>
        /// Looked up on the first countdown tick, so it stays null for cards that never had a
        /// running race-change timer.
        /// </summary>
        public UILabel lblRaceTime;
        public uint cityId = 0;
    }

    /// <summary>
    /// Filled in castle order by SetCityInfo, dead castles included; the warning placeholder cards
    /// are not added.
    /// </summary>
    private List<CityItem> CItemList = new List<CityItem>();

    private const int MagicbarLength = 218;//魔法条长度

    #region //Controls
    private UIButton Btn_Close;
    private UIGrid CityItemGrid;

    private GameObject CityViewItem;

    //item_control
    private UISprite cItem_Pic;
    /// <summary>
    /// These cItem_ controls belong to the prototype card, not to any clone; SetCityInfo overwrites
    /// them for each castle just before cloning.
    /// </summary>
    private UILabel cItem_Lv;
    private UILabel cItem_Name;
    private UILabel cItem_Pos;
    private UILabel cItem_Race;
    private UILabel cItem_Troops;
    private UIButton cItem_ChangeRace;
    private UILabel cItem_CityID;
    private UILabel cItem_ChangeRaceTime;

    /// <summary>
    /// Reassigned for every clone in SetCityInfo, so after the loop they point at the last castle's
    /// card.
    /// </summary>
    private UIButton BtnChange;
    private UIButton BtnTrans;
    private UIButton BtnSend;
    private UIButton BtnCheck;

    /// <summary>
    /// Also reassigned per clone; each card's bar and label are set while these fields point at
    /// that card.
    /// </summary>
    private UIProgressBar ibar;
    private UILabel ibarLable;

    #endregion //Controls
    /// <summary>
    /// GUID of the selected city; SetCityInfo sets it to the current castle when that castle is in
    /// the list, and the change and rebuild buttons overwrite it.
    /// </summary>
    private uint ChoseCity = 0;//默认首都优先

    /// <summary>
    /// Rename sub-panel, hidden in InitFields and shown by Open_ReNameFunc.
    /// </summary>
    private CityReNameUI m_CityReNameUI;

    #endregion 数据定义

    #region //Open & Close

    /// <summary>
    /// 导入UI数据 一定会执行(override用于返回数据至UIBase 后续流程使用)
    /// </summary>
    /// <param name="uidata">数据</param>
    public override void Open(UIData uidata, object data = null)
    {
        // Base setup runs before the asset request; the loaded objects come back through
        // onLoadRes.
        base.Open(uidata, data);

        //加载UI资源
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    #endregion //Open & Close

    #region 事件监听添加/事件监听移除

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Event id 446 carries a UserCastleInfo and drives UpdateCityRace.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_RefreshOverview, RefreshCastleInfo);
        EventMgr.Instance.AddEventListener<UserCastleInfo>(446, UpdateCityRace);
        EventSysteam.Open_CityReName += Open_ReNameFunc;
    }
    #endregion //事件监听添加/移除

    #region 初始化数据与显示内容

    protected override void fillContent()
    {
        // InitFields must run first because SetCityInfo writes into the controls it resolves.
        InitFields();
        SetCityInfo();
    }

    //多语言
    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        // Each removal mirrors one registration in addEventListener, so the handlers of a closed
        // window are not called; keep both lists in step.
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_RefreshOverview, RefreshCastleInfo);
        EventMgr.Instance.RemoveEventListener<UserCastleInfo>(446, UpdateCityRace);
        EventSysteam.Open_CityReName -= Open_ReNameFunc;
    }
    #endregion //初始化数据/显示内容

    #region //Ani
    protected override void afterFillContent()
    {
    }

    #endregion //Ani

    #region //Dispose
    public override void Dispose()
    {
        // StopAllCoroutines does not cancel the InvokeRepeating countdown started in SetCityInfo.
        StopAllCoroutines();

        m_CityReNameUI = null;

        Btn_Close = null;
        CityItemGrid = null;
        CityViewItem = null;
        cItem_Pic = null;
        cItem_Lv = null;
        cItem_Name = null;
        cItem_Pos = null;
        cItem_Race = null;
        cItem_Troops = null;
        cItem_ChangeRace = null;
        cItem_CityID = null;
        cItem_ChangeRaceTime = null;
        base.Dispose();
    }
    #endregion //Dispose

    private void InitFields()
    {
        Btn_Close = getElement<UIButton>("Top/Btn_Close");
        CityItemGrid = getElement<UIGrid>("CityInfoPanel/CityGrid");
        // The prototype card stays in the hierarchy; SetCityInfo clones it for each castle and for
        // each placeholder.
        CityViewItem = getChild("CityViewItem").gameObject;
        var item = CityViewItem.transform;
        cItem_Pic = item.FindChild("TopView/spr_City").GetComponent<UISprite>();
        cItem_Lv = item.FindChild("TopView/Level/lbl_Lv").GetComponent<UILabel>();
        cItem_Name = item.FindChild("TopView/lbl_Name").GetComponent<UILabel>();
        cItem_Pos = item.FindChild("TopView/lbl_Pos").GetComponent<UILabel>();
        cItem_Race = item.FindChild("TopView/lbl_Race").GetComponent<UILabel>();
        cItem_Troops = item.FindChild("TopView/lbl_TNum").GetComponent<UILabel>();
        cItem_ChangeRace = item.FindChild("TopView/btn_ChangeRace").GetComponent<UIButton>();
        cItem_CityID = item.FindChild("TopView/lbl_InnerID").GetComponent<UILabel>();
        cItem_ChangeRaceTime = item.FindChild("TopView/lbl_ChangeRace").GetComponent<UILabel>();
        m_CityReNameUI = getElement<CityReNameUI>("CityReNameUI");

        UILabel lb_MfText = getElement<UILabel>(CityViewItem.transform, "TopView/lbl_Magic");
        lb_MfText.text = I18N.T("city_info_5");
        lb_MfText = getElement<UILabel>(CityViewItem.transform, "TopView/LabelPos");
        lb_MfText.text = I18N.T("city_info_2");

        lb_MfText = getElement<UILabel>("Top/TopBg/Label");
        lb_MfText.text = I18N.T("city_interior_26");

        // Handlers are bound by method name as a string, so renaming BtnCLoseEvent or
        // BtnEventChangeRace needs the string changed too.
        setButtonClickEvent(Btn_Close, this, "BtnCLoseEvent");
        setButtonClickEvent(cItem_ChangeRace, this, "BtnEventChangeRace");

        // The position label itself is passed, because BtnEventGotoMap parses the coordinates back
        // out of its text.
        setButtonClickEvent(cItem_Pos.GetComponent<UIButton>(), this, "BtnEventGotoMap", cItem_Pos.gameObject);

        m_CityReNameUI.gameObject.SetActive(false);
    }

    #region //Event

    /// <summary>
    /// 关闭界面
    /// </summary>
    void BtnCLoseEvent()
    {
        Close();
    }

    /// <summary>
    /// 设置城市信息
    /// </summary>
    void SetCityInfo()
    {
        // With no castle in State1, nothing is built, no selection is made and no countdown
        // starts.
        if (DataMgr.Instance.GetCastleCount((int)CastleState.State1) > 0)
        {
            List<UserCastleInfo> castleInfoList = DataMgr.Instance.CastlesInfo;
            for (int i = 0; i < castleInfoList.Count; i++)
            {
                // If no castle matches the current GUID, ChoseCity keeps its earlier value, 0 on
                // first open.
                if (castleInfoList[i].GUID == DataMgr.CCastleGuid)
                {
                    ChoseCity = castleInfoList[i].GUID;
                }

                // Values are written into the prototype, and the Instantiate call below copies
                // them into the new card.
                cItem_CityID.text = castleInfoList[i].GUID.ToString();
                cItem_Pic.spriteName = ConfigMgr.Instance.getValue(castleInfoList[i].Level, "icon", "city_level");
                cItem_Lv.text = string.Format("Level.{0}", castleInfoList[i].Level);
                cItem_Name.text = string.Format("{1}{0}", castleInfoList[i].Name, I18N.T("city_info_1"));
                cItem_Pos.text = string.Format("[1C86EE][u]K:{0} X:{1} Y:{2}[/u][-]", castleInfoList[i].KingID, castleInfoList[i].PosX, castleInfoList[i].PosY);
                if (castleInfoList[i].Race != RaceType.none)
                {
                    bool RaceCD = false;
                    TimeQueueData que = castleInfoList[i].GetTimeQueue(TimeQueueType.Change_Race);
                    // A non-empty Change_Race queue means a change is in progress: the timer label
                    // shows and the change button hides.
                    if (que.UIBars.Count > 0)
                    {
                        RaceCD = true;
                        cItem_Race.text = I18N.T("race_info_19");
                    }
                    else
                    {
                        RaceCD = false;
                        cItem_Race.text = string.Format("{1}{0}", I18N.T(string.Format("race_name_{0}", (int)castleInfoList[i].Race)), I18N.T("city_info_3"));
                    }
                    cItem_ChangeRaceTime.gameObject.SetActive(RaceCD);
                    cItem_ChangeRace.gameObject.SetActive(!RaceCD);
                }
                else
                {
                    // With no race, only the change button is hidden; the timer label keeps
                    // whatever state the prototype was left in.
                    cItem_Race.text = I18N.T("city_info_17");
                    cItem_ChangeRace.gameObject.SetActive(false);
                }

                // Free march lines are max minus in use; for example, max 3 with 1 running gives
                // "2/3" after the localized prefix.
                int MaxLine = castleInfoList[i].GetQueueMaxNum(TimeQueueType.March);
                int LineNum = castleInfoList[i].GetTimeQueue(TimeQueueType.March).UIBars.Count;
                cItem_Troops.text = string.Format("{2}{0}/{1}", (MaxLine - LineNum), MaxLine, I18N.T("march_info_15"));
                GameObject go = (GameObject)UnityEngine.GameObject.Instantiate(CityViewItem);
                go.GetComponent<CityViewItem>().SetInfo(castleInfoList[i].Name, castleInfoList[i].GUID);
                // ChangeSelectCity and the button handlers identify the card by this name, so it
                // must stay the GUID string.
                go.name = castleInfoList[i].GUID.ToString();
                ibar = go.transform.FindChild("TopView/MagicBar").gameObject.GetComponent<UIProgressBar>();
                ibarLable = go.transform.FindChild("TopView/MagicBar/InfoNum").gameObject.GetComponent<UILabel>();
                ibarLable.text = string.Format("{0}/{1}", DataMgr.Instance.CastlesInfo[i].Res_magic.CurrentNum, DataMgr.Instance.CastlesInfo[i].Res_magic.StoreNum);
                // With a store size of 0 the ratio is skipped and the bar keeps the value it was
                // cloned with.
                if (DataMgr.Instance.CastlesInfo[i].Res_magic.StoreNum != 0)
                {
                    float num = (float)DataMgr.Instance.CastlesInfo[i].Res_magic.CurrentNum / (float)DataMgr.Instance.CastlesInfo[i].Res_magic.StoreNum;
                    ibar.value = num;
                }

                //城市管理
                BtnChange = go.transform.FindChild("TopView/selectBtn/Btn_Change").GetComponent<UIButton>();
                BtnTrans = go.transform.FindChild("TopView/selectBtn/Btn_Trans").GetComponent<UIButton>();
                BtnSend = go.transform.FindChild("TopView/selectBtn/Btn_Send").GetComponent<UIButton>();
                BtnCheck = go.transform.FindChild("TopView/Btn_Detail").GetComponent<UIButton>();
                // Only live cities get the four management buttons; cards in any other state but
                // Dead keep their buttons unbound.
                if (castleInfoList[i].State == CastleState.State1)
                {
                    setButtonClickEvent(BtnCheck, this, "BtnEventCheckCity", BtnCheck.gameObject);
                    setButtonEnable(BtnCheck, I18N.T("btn_world_13"));

                    setButtonClickEvent(BtnChange, this, "BtnEventChangeCity", BtnChange.gameObject);
                    setButtonEnable(BtnChange, I18N.T("btn_city_management_1"));

                    setButtonClickEvent(BtnTrans, this, "BtnEventCityTrans", BtnTrans.gameObject);
                    setButtonEnable(BtnTrans, I18N.T("btn_city_management_2"));

                    // The castle is passed with the send binding, so BtnEventCitySend gets this
                    // card's castle rather than the selected one.
                    UserCastleInfo temp = castleInfoList[i];

                    setButtonClickEvent(BtnSend, this, "BtnEventCitySend", BtnSend.gameObject, temp);
                    setButtonEnable(BtnSend, I18N.T("btn_city_management_3"));
                }
                else if (castleInfoList[i].State == CastleState.Dead)//dead 
                {
                    // A dead card hides its selection and management buttons and turns the detail
                    // button into a rebuild button.
                    go.transform.FindChild("Select").gameObject.SetActive(false);
                    go.transform.FindChild("TopView/DeadBg").gameObject.SetActive(true);
                    go.transform.FindChild("TopView/selectBtn").gameObject.SetActive(false);
                    go.transform.FindChild("TopView/Btn_Detail").gameObject.SetActive(true);
                    go.transform.FindChild("TopView/btn_ChangeRace").gameObject.SetActive(false);

                    setButtonEnable(BtnCheck, I18N.T("build_info_14"));
                    setButtonClickEvent(BtnCheck, this, "BtnEventRebuild", BtnCheck.gameObject);
                }

                CityItem go_item = new CityItem();
                go_item.cItem = go.transform;
                go_item.cityId = castleInfoList[i].GUID;
                // ChangeTime is total seconds minus seconds already passed minus seconds since the
                // bar was created, truncated; for example, 3600 − 600 − (int)100.7 = 2900.
                TimeQueueData queue = DataMgr.Instance.GetCityTimeQueue(castleInfoList[i].GUID, TimeQueueType.Change_Race);
                BarInfo bar = queue.GetFirstBarInfo();
                if (bar != null)
                {
                    go_item.ChangeTime = bar.Seconds - bar.PassSeds - (int)(Time.time - bar.CreatTime);
                }
                else
                {
                    go_item.ChangeTime = 0;
                }
                CItemList.Add(go_item);
                // Cards join the grid in castle order, and placeholders are appended after them.
                UIUsefulTool.SetGridChild(go, CityItemGrid.transform, true);
            }
            // Highlights the selected card and may send a switch request.
            ChangeSelectCity(ChoseCity.ToString());

            // One real card gets a placeholder: below level 15 it shows the level requirement,
            // otherwise the create prompt.
            if (CItemList.Count == 1)
            {
                GameObject go = (GameObject)UnityEngine.GameObject.Instantiate(CityViewItem);
                go.transform.FindChild("TopView").gameObject.SetActive(false);
                go.transform.FindChild("Select").gameObject.SetActive(false);
                if (DataMgr.Instance.UserData.Level < 15)
                {
                    go.transform.FindChild("lbl_Warning").GetComponent<UILabel>().text = I18N.T("City_Manage_Require_15");
                }
                if (DataMgr.Instance.UserData.Level >= 15)
                {
                    go.transform.FindChild("lbl_Warning").GetComponent<UILabel>().text = I18N.T("City_Manage_Creat");
                }
                go.transform.FindChild("lbl_Warning").gameObject.SetActive(true);
                UIUsefulTool.SetGridChild(go, CityItemGrid.transform, true);
            }

            // Two real cards get the same placeholder, with the requirement at level 21.
            if (CItemList.Count == 2)
            {
                GameObject go = (GameObject)UnityEngine.GameObject.Instantiate(CityViewItem);

                go.transform.FindChild("TopView").gameObject.SetActive(false);
                go.transform.FindChild("Select").gameObject.SetActive(false);
                if (DataMgr.Instance.UserData.Level < 21)
                {
                    go.transform.FindChild("lbl_Warning").GetComponent<UILabel>().text = I18N.T("City_Manage_Require_21");
                }
                if (DataMgr.Instance.UserData.Level >= 21)
                {
                    go.transform.FindChild("lbl_Warning").GetComponent<UILabel>().text = I18N.T("City_Manage_Creat");
                }

                go.transform.FindChild("lbl_Warning").gameObject.SetActive(true);
                UIUsefulTool.SetGridChild(go, CityItemGrid.transform, true);
            }

            CityItemGrid.Reposition();
            // Starts the countdown at once and repeats it every second.
            InvokeRepeating("CalcuateChangeRaceTime", 0, 1);

        }
    }

    /// <summary>
    /// 触发更改种族操作
    /// </summary>
    void BtnEventChangeRace()
    {
        UIMgr.Instance.Open(EUIPage.UI_RaceSelect, false as object);
    }

    void BtnEventGotoMap(GameObject btn)
    {
        string strPos = btn.GetComponent<UILabel>().text;
        // Parses the text written in SetCityInfo: for "…K:1 X:120 Y:45[/u][-]", cutting at "[/u]"
        // and taking past "Y:" gives 45, then cutting at 'Y', removing spaces and taking past "X:"
        // gives 120.
        strPos = strPos.Remove(strPos.IndexOf("[/u]"));
        string y = strPos.Substring(strPos.IndexOf('Y'));
        y = y.Substring(2);
        strPos = strPos.Remove(strPos.IndexOf('Y'));
        string x = strPos.Substring(strPos.IndexOf('X'));
        x = x.Replace(" ", null);
        x = x.Substring(2);
        // The K value in the text is ignored; the current kingdom id from DataMgr is used.
        UnityEngine.UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, int.Parse(x), int.Parse(y), true);
    }
    /// <summary>
    /// 查看城市按钮
    /// </summary>
    /// <param name="btn">点击的按钮</param>
    void BtnEventCheckCity(GameObject btn)
    {
        // The town hall data is refreshed and the attribute request is sent before the window
        // opens; the clicked button is not used.
        TownHallMgr.Instance.GetAndRechangeData();
        TownHallMgr.Instance.GetAadRechangeSecond_ArmyInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_FoodInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_WoodInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_stoneInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_ironInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_silverInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_CultureInfo();
        TownHallMgr.Instance.Send_GetAttr_Request();
        UIMgr.Instance.Open(EUIPage.UI_TownHall, null);
    }

    /// <summary>
    /// 切换城市按钮
    /// </summary>
    /// <param name="btn">点击的按钮</param>
    void BtnEventChangeCity(GameObject btn)
    {
        // Btn_Change sits under selectBtn under TopView under the card, so three parents up is the
        // card named with the GUID.
        string sid = btn.transform.parent.parent.parent.name; //取到城市名字
        ChoseCity = uint.Parse(sid);
        ChangeSelectCity(sid);
    }

    /// <summary>
    /// 城市贸易
    /// </summary>
    /// <param name="btn"></param>
    void BtnEventCityTrans(GameObject btn)
    {
        // The check uses the selected city, not the clicked card; without a business building it
        // shows a notice and sends nothing.
        if (DataMgr.Instance.GetCityBuildCountByType(ChoseCity, BuildingType.btype_business) == 0)
        {
            //Market unBuilt;
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_42"));
            return;
        }
        // The clicked card's GUID goes into the request next to the selected city's GUID.
        string sid = btn.transform.parent.parent.parent.name; //取到城市名字
        DataMgr.CastleId = (int)ChoseCity;
        NetMgr.Instance.UINetKingdomMap.Send_Trade_Res_Pre_request(DataMgr.Instance.UserData.UserID, uint.Parse(sid), DataMgr.Instance.UserData.UserName, ChoseCity, ResourceType.ResourceCity);
    }
    /// <summary>
    /// 城市出行
    /// </summary>
    void BtnEventCitySend(GameObject btn, UserCastleInfo castleInfo)
    {
        // Prepares a transport march aimed at the clicked castle's kingdom and coordinates.
        march_pre_info mp_info = new march_pre_info();
        mp_info.m_type = march_Type.transport_army_go;
        DataMgr.Instance.CSPointInfo = new PointInfo();
        DataMgr.Instance.CSPointInfo.GridX = castleInfo.PosX;
        DataMgr.Instance.CSPointInfo.GridY = castleInfo.PosY;
        
        DataMgr.CastleId = (int)ChoseCity;
        mp_info.KindomId = castleInfo.KingID;
        mp_info.Pos_X = castleInfo.PosX;
        mp_info.Pos_Y = castleInfo.PosY;
        // The march-limit check uses the current castle's queue, not the target's.
        if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_60"));
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_marchPrepare, mp_info);
        }

    }

    /// <summary>
    /// 重建
    /// </summary>
    /// <param name="btn"></param>
    void BtnEventRebuild(GameObject btn)
    {
        // Btn_Detail sits directly under TopView, so two parents up is the card.
        string sid = btn.transform.parent.parent.name; //取到城市名字
        ChoseCity = uint.Parse(sid);
        NetMgr.Instance.UINetCastleMsg.Send_Rebuild_City_Request(ChoseCity);
        Close();
    }
    #endregion //Event

    #region //Function
    /// <summary>
    /// 城市切换
    /// </summary>
    /// <param name="sId"></param>
    void ChangeSelectCity(string sId)
    {
        bool s_stauts = false;

        for (int i = 0; i < CItemList.Count; i++)
        {
            // Dead cards keep the layout set in SetCityInfo and are never highlighted.
            if (CItemList[i].cItem.FindChild("TopView/DeadBg").gameObject.activeSelf)
            {
                continue;
            }

            // Only the card whose name equals sId is selected; it shows its highlight and detail
            // button and hides its management buttons.
            if (CItemList[i].cItem.name == sId)
            {
                s_stauts = true;
            }
            else s_stauts = false;
            CItemList[i].cItem.FindChild("Select").gameObject.SetActive(s_stauts);
            CItemList[i].cItem.FindChild("TopView/selectBtn").gameObject.SetActive(!s_stauts);
            CItemList[i].cItem.FindChild("TopView/Btn_Detail").gameObject.SetActive(s_stauts);
        }
        // A switch request goes out only when the selection differs from the current castle.
        if (ChoseCity != DataMgr.CCastleGuid)
        {
            NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(ChoseCity, false, false);
        }
    }

    #endregion //Function

    #region //回调
    /// <summary>
    /// 主城服务器返回获得主城数据
    /// </summary>
    /// <param name="e"></param>
    private void RefreshCastleInfo(CoreEvent<bool> e)
    {
        // Only coroutines are stopped; cards and the countdown are left as they are.
        StopAllCoroutines();
    }

    /// <summary>
    /// 更改种族时间倒计时
    /// </summary>
    private void CalcuateChangeRaceTime()
    {
        for (int i = 0; i < CItemList.Count; i++)
        {
            // Cards at 0 are skipped, so a finished timer keeps the last text it showed (one
            // second).
            if (CItemList[i].ChangeTime > 0)
            {
                if (CItemList[i].lblRaceTime == null)
                {
                    CItemList[i].lblRaceTime = CItemList[i].cItem.FindChild("TopView/lbl_ChangeRace").GetComponent<UILabel>();
                }

                CItemList[i].lblRaceTime.text = UIUsefulTool.FormatTimeStr(CItemList[i].ChangeTime);
                CItemList[i].ChangeTime--;
            }
        }

    }

    private void UpdateCityRace(CoreEvent<UserCastleInfo> e)
    {
        if (e.Data == null) return;
        CityItem item = CItemList.Find(x => x.cityId == e.Data.GUID);
        // Only cards whose timer label was cached by a countdown tick are updated; other matching
        // cards are ignored.
        if (item != null && item.lblRaceTime)
        {
            var lbl_race = item.cItem.FindChild("TopView/lbl_Race").GetComponent<UILabel>();
            lbl_race.text = string.Format("{1}{0}", I18N.T(string.Format("race_name_{0}", (int)e.Data.Race)), I18N.T("city_info_3"));

            item.cItem.FindChild("TopView/btn_ChangeRace").gameObject.SetActive(true);
            item.lblRaceTime.gameObject.SetActive(false);
        }

    }

    private void Open_ReNameFunc(string name,uint m_cityID)
    {
        // Fills the rename sub-panel with the name and city id sent by the Open_CityReName event.
        m_CityReNameUI.gameObject.SetActive(true);
        m_CityReNameUI.CityName.text = name;
        m_CityReNameUI.cityID = m_cityID;
    }
    #endregion
}
