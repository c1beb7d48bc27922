/*
 * Builds a menu of game features from the "city_interior" config table, with a row of recently
 * used features and, for players with more than one castle, a castle switcher. Open loads the UI
 * asset; fillContent then looks up the child widgets, builds the panels and sets the badge counts.
 * Each feature button calls a method of this class named in the table's "Interface" column and
 * passes it the row key. Most handlers open a page or show a notice, record the use through
 * SaveOperFunKey and close the menu. Use times are kept in PlayerPrefs per feature and user, and
 * SetComPanel reads them back newest first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 主界面--更多界面
/// </summary>
public class UIMoreMenu : UIBase
{
    private UIScrollView FunBtnView = null;
    private UITable FunBtnTable = null;
    private GameObject ComPanel = null;
    private UIScrollView ComBtnView = null;
    private UIGrid ComBtnGrid = null;
    private GameObject CityPanel = null;
    private UIGrid CityGrid = null;
    private GameObject FunBtnItem = null;
    private GameObject CityFunItem = null;
    /// <summary>
    /// Holds the "sprNum" badge transform of every feature button made in both panels. The badge
    /// refreshers find entries by the parent button's name, which is its config key. It stays null
    /// until InitFields runs, so the refreshers do nothing before the panels exist.
    /// </summary>
    private List<Transform> sprDictionary = null;

    private readonly string UIAssetName = "MorePanelUI";

    public UIMoreMenu() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The asset is loaded asynchronously from the "ui.ab" bundle, and onLoadRes is the
        // callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        // The same event is raised again in Dispose, so it fires once when the menu loads and once
        // when it is disposed.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(352, true));
    }

    protected override void addEventListener()
    {
        // This must match the removal in removeEventListener, so the handler is not left
        // registered after the menu closes.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, Upadte_Item_Count);
    }

    protected override void fillContent()
    {
        // InitFields must run first because the later steps use its fields and the new
        // sprDictionary. The badge counts come last because they only update badges that the two
        // panel builders have already registered.
        InitFields();
        SetFunBtnPanel();
        SetComPanel();
        Upadte_Task_Count();
        Upadte_Magic_Count();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, Upadte_Item_Count);
    }

    protected override void afterFillContent()
    { 
    }

    public override void Dispose()
    {
        FunBtnView = null;
        FunBtnTable = null;
        ComPanel = null;
        ComBtnView = null;
        ComBtnGrid = null;
        CityPanel = null;
        CityGrid = null;
        FunBtnItem = null;
        CityFunItem = null;
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(352, true));
        base.Dispose();
    }

    private void InitFields()
    {
        // A new list is made on each fill, so badges from an earlier fill are not kept.
        sprDictionary = new List<Transform>();
        FunBtnView = getElement<UIScrollView>("ToolsPanel/ScrollView");
        FunBtnTable = getElement<UITable>("ToolsPanel/ScrollView/ToolsGrid");
        ComPanel = getChild("ComPanel").gameObject;
        ComBtnView = getElement<UIScrollView>(ComPanel.transform, "UsedView");
        ComBtnGrid = getElement<UIGrid>(ComPanel.transform, "UsedView/ToolsGrid");
        UILabel lbl_TForUsed = getElement<UILabel>(ComPanel.transform, "Slider/Label");
        lbl_TForUsed.text = I18N.T("city_interior_info_1");
        CityPanel = getChild("CityPanel").gameObject;
        CityGrid = getElement<UIGrid>(CityPanel.transform, "CityGrid");
        // ToolItem and CityItem are templates. Each one is cloned once per feature button or
        // castle slot.
        FunBtnItem = getChild("ToolItem").gameObject;
        CityFunItem = getChild("CityItem").gameObject;
    }


    /// <summary>
    /// 刷新提示数
    /// </summary>
    /// <param name="e"></param>
    private void Upadte_Item_Count(CoreEvent<int> e)
    {
        int key = e.Data;
        // Only the value 5 triggers a refresh. Every other value is ignored.
        if (key == 5)
        {
            Upadte_Task_Count();
            Upadte_Magic_Count();
        }
    }

    /// <summary>
    /// 任务
    /// </summary>
    private void Upadte_Task_Count()
    {
        if (sprDictionary == null)
        {
            return;
        }
        // This finds the badges on buttons named "9". The same key can appear in both the common
        // row and the full list, so there may be two matches.
        List<Transform> trs = sprDictionary.FindAll(x => x.parent.name == "9");
        // Finished regular tasks add at most 1, whether one task or many is finished.
        int regularTaskCount = DataMgr.Instance.TaskMgr.Finish_Task_E.Count == 0 ? 0 : 1;
        int dailyTaskCount = UIMoreMenu.GetTaskCount(DailyTaskType.DailyTask);
        int allianceTaskCount = DataMgr.Instance.LeagueData.SelfLeagueID > 0 ? UIMoreMenu.GetTaskCount(DailyTaskType.AllianceTask) : 0;
        int vipTaskCount = DataMgr.Instance.UserData.VIPTime > 0 ? UIMoreMenu.GetTaskCount(DailyTaskType.VipTask) : 0;
        // Example: finished regular tasks give 1, GetTaskCount returns 3 for daily, the player has
        // no league so alliance gives 0, and VIP gives 1. The total is 5.
        int count = regularTaskCount + dailyTaskCount + allianceTaskCount + vipTaskCount;
        for (int i = 0, size = trs.Count; i < size; i++)
        {
            Transform tr = trs[i];
            if (tr == null)
                continue;
            // A count of zero hides the badge, but its label is still updated.
            tr.gameObject.SetActive(count > 0);
            UILabel num = tr.Find("lbl_Num").GetComponent<UILabel>();
            num.text = UnityEngineExtends.Format_Num(count);
        }
    }

    /// <summary>
    /// Returns 0 when no brief data exists for the type, and 1 when a reward is waiting. Otherwise
    /// it returns the surplus count, but only when nothing is in progress. Example: reward 0,
    /// surplus 4, doing 0 gives 4; with doing 1 it gives 0.
    /// </summary>
    public static int GetTaskCount(DailyTaskType taskType)
    {
        int count = 0;
        if (DailyTaskMgr.Instance.GetBriefData(taskType) != null)
        {
            if (DailyTaskMgr.Instance.GetBriefData(taskType).reward > 0)
            {
                count = 1;
            }
            else
            {
                int surplus = (int)DailyTaskMgr.Instance.GetBriefData(taskType).surplus;
                int doing = (int)DailyTaskMgr.Instance.GetBriefData(taskType).doing;
                if (doing == 0)                
                    count = surplus;                                    
                else
                    count = 0;                
            }
        }
        return count;
    }


    /// <summary>
    /// 魔法
    /// </summary>
    private void Upadte_Magic_Count()
    {
        if (sprDictionary == null)
        {
            return;
        }
        List<Transform> trs = sprDictionary.FindAll(x => x.parent.name == "20"); //按name查找
        // The magic badge shows the sum of the two magic tip counters.
        int count = DataMgr.Instance.TipsDataMgr._magic_power_tips_num + DataMgr.Instance.TipsDataMgr._magic_ready_tips_num;
        for (int i = 0, size = trs.Count; i < size; i++)
        {
            Transform tr = trs[i];
            if (tr == null)
                continue;
            tr.gameObject.SetActive(count > 0);
            UILabel num = tr.Find("lbl_Num").GetComponent<UILabel>();
            num.text = UnityEngineExtends.Format_Num(count);
        }
    }

    private void SetFunBtnPanel()
    {
        int castlecount = DataMgr.Instance.GetCastleCount(0);
        // With more than one castle the city panel is shown and the common panel moves down to
        // -94. Otherwise the city panel is hidden and the common panel sits at -379.
        if (castlecount > 1)
        {
            ComPanel.transform.localPosition = new Vector3(0, -94f, 0);
            CityPanel.SetActive(true);
            List<UserCastleInfo> castlelist = DataMgr.Instance.CastlesInfo;
            UILabel lbl_Pos = null;
            UISprite spr_Pic = null;
            for (int i = 0; i < castlelist.Count; i++)
            {
                GameObject temp = Instantiate(CityFunItem) as GameObject;
                getElement<UILabel>(temp.transform, "lbl_Name").text = castlelist[i].Name;
                getElement<UILabel>(temp.transform, "Level/Label").text = castlelist[i].Level.ToString();
                lbl_Pos = getElement<UILabel>(temp.transform, "lbl_Pos");
                spr_Pic = getElement<UISprite>(temp.transform, "spr_Pic");
                // The castle picture comes from the "icon" column of the "city_level" table,
                // looked up by castle level.
                spr_Pic.spriteName = ConfigMgr.Instance.getValue(castlelist[i].Level, "icon", "city_level");
                // Normal castles get a white picture and their coordinates. Dead and moving
                // castles get a black picture and red status text. Any other state keeps the
                // template's defaults.
                switch (castlelist[i].State)
                {
                    case CastleState.Normal:
                        spr_Pic.color = Color.white;
                        lbl_Pos.text = UIUsefulTool.FormatKXYPos(castlelist[i].KingID, castlelist[i].PosX, castlelist[i].PosY);
                        break;
                    case CastleState.Dead:
                        spr_Pic.color = Color.black;
                        lbl_Pos.text = UIUsefulTool.AddTextColor(I18N.T("player_info_23"),TextColor.red);
                        break;
                    case CastleState.Move:
                        spr_Pic.color = Color.black;
                        lbl_Pos.text = UIUsefulTool.AddTextColor(I18N.T("player_info_24"), TextColor.red);
                        break;
                    default:
                        break;
                }
                bool isSelect = (castlelist[i].GUID == DataMgr.CCastleGuid);
                getChild(temp.transform, "select").gameObject.SetActive(isSelect);
                // EventDelegate finds ChangeCity by name at runtime and passes the castle as its
                // one argument, so the method must keep this name and signature.
                EventDelegate ed = new EventDelegate(this, "ChangeCity");
                ed.parameters[0] = new EventDelegate.Parameter(castlelist[i]);
                getElement<UIButton>(temp.transform, "cityBg").onClick.Add(ed);
                UIUsefulTool.SetGridChild(temp, CityGrid.transform);
            }
            // Pads the grid to three slots with empty placeholders. Example: two castles give one
            // placeholder, and three or more castles give none.
            for (int i = 0; i < 3 - castlelist.Count; i++)
            {
                GameObject temp = Instantiate(CityFunItem) as GameObject;
                getChild(temp.transform, "lbl_Name").gameObject.SetActive(false);
                getChild(temp.transform, "Level").gameObject.SetActive(false);
                getChild(temp.transform, "lbl_Pos").gameObject.SetActive(false);
                getChild(temp.transform, "spr_Pic").gameObject.SetActive(false);
                getChild(temp.transform, "none_Pic").gameObject.SetActive(true);
                UIUsefulTool.SetGridChild(temp, CityGrid.transform);
            }
        }
        else
        {
            CityPanel.SetActive(false);
            ComPanel.transform.localPosition = new Vector3(0, -379f, 0);
        }
        // Every row of the table is considered, and CheckCondition drops the ones the player
        // cannot use yet.
        Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("city_interior");
        List<string> keys = new List<string>(table.Keys);
        Dictionary<string, string> funline = null;
        for (int i = 0; i < keys.Count; i++)
        {
            funline = table[keys[i]];
            if (!CheckCondition(funline))
                continue;
            GameObject temp = Instantiate(FunBtnItem) as GameObject;
            // The button takes the row key as its name, and the badge refreshers match on that
            // name.
            temp.name = keys[i];
            var numTr = temp.transform.Find("sprNum");
            // The badge is registered for later refreshes and hidden until a refresher sets its
            // count.
            sprDictionary.Add(numTr);
            numTr.gameObject.SetActive(false);
            SetFunBtnInfo(temp, I18N.T(funline["key_name"]), funline["icon"], funline["Interface"], keys[i]);
            UIUsefulTool.SetGridChild(temp, FunBtnTable.transform);
        }
        // The table must be repositioned after all children are added so they are laid out.
        FunBtnTable.Reposition();

    }


    /// <summary>
    /// Sets the button's icon and label, then binds its click through setButtonClickEvent to the
    /// handler named by fun, with funKey as the argument.
    /// </summary>
    private void SetFunBtnInfo(GameObject btn, string name, string icon, string fun, string funKey)
    {
        if (btn != null)
        {
            btn.GetComponent<UISprite>().spriteName = icon;
            getElement<UILabel>(btn.transform, "lbl_TName").text = name;
            setButtonClickEvent(btn.GetComponent<UIButton>(), this, fun, funKey);
        }
    }

    private void ChangeCity(UserCastleInfo city)
    {
        // Clicking the current castle or a castle that is not Normal does nothing. Only a dead
        // castle shows a notice, which includes its name.
        if (city.GUID == DataMgr.CCastleGuid || city.State != CastleState.Normal)
        {
            if (city.State == CastleState.Dead)
            {
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_58"), city.Name));
            }
            return;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 3));
        // Switching is done only by sending the castle GUID to the server. This method does not
        // close the menu.
        NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(city.GUID);
    }


    private void city_interior_fun_explain(string funKey)
    {
        if (FenvebexSDK.Instance)
        { 
        }
    }

    private void city_interior_fun_feedback(string funKey)
    {
        // With the SDK instance present, its help view opens and the menu closes. Without it, only
        // the message_2 notice shows. The use is recorded in both cases.
        if (FenvebexSDK.Instance)
        {
            FenvebexSDKExtend.ShowHelpShiftFAQ(FenvebexSDK.Instance);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建设中...
        }
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_bbs(string funKey)
    {
        if (FenvebexSDK.Instance)
        {
            // Same pattern as the feedback handler, but it opens a web view.
            FenvebexSDKExtend.ShowWebView(FenvebexSDK.Instance, "http://www.gameforum.example");
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建设中...
        }
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_accounts(string funKey)
    {
        SaveOperFunKey(funKey);
        //账号绑定
        UIMgr.Instance.Open(EUIPage.UI_Account_Bind, null);
        CloseMoreMenu();
    }

    private void city_interior_fun_player_data(string funKey)
    {
        SaveOperFunKey(funKey);
        //玩家资料
        UIMgr.Instance.Open(EUIPage.UI_PlayerInfo, DataMgr.Instance.UserData.UserID);
        CloseMoreMenu();
    }

    private void city_interior_fun_recommend_friends(string funKey)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建设中...
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_city_info(string funKey)
    {
        UIMgr.Instance.Open(EUIPage.UI_CityView, null);
        SaveOperFunKey(funKey);
        CloseMoreMenu();
    }

    private void city_interior_fun_hero(string funKey)
    {
        SaveOperFunKey(funKey);
        UIMgr.Instance.Open(EUIPage.UI_HeroList, null);
        HeroMgr.Instance.IsMainMoreIn = true;
        CloseMoreMenu();
    }

    private void city_interior_fun_train_army(string funKey)
    { //训练士兵
        SaveOperFunKey(funKey);
        // Uses the highest-level barracks. With no barracks, the use is still recorded but nothing
        // opens, no notice shows, and the menu stays open.
        CityBuildInfo build = DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_barracks);
        if (build != null)
        {
            // The chosen building is stored in CSGridInfo before the page opens. The trap handler
            // fills the same fields and opens the same page with Vctor2(1, 0) instead of (0, 0).
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(0, 0));
            CloseMoreMenu();
        }
    }

    private void city_interior_fun_making_trap(string funKey)
    { //打造陷阱
        SaveOperFunKey(funKey);
        CityBuildInfo build = DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_armory);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(1, 0));
            CloseMoreMenu();
        }
    }

    private void city_interior_fun_treatment(string funKey)
    { //治疗
        // With no hospital the prompt_info_11 notice shows instead. The repair handler does the
        // same with the wall and TreatType.Trap.
        CityBuildInfo build = DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_hospital);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            UIMgr.Instance.Open(EUIPage.UI_TreatArmy, TreatType.Army);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_11"));
        }
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_repair(string funKey)
    { //修理陷阱
        CityBuildInfo build = DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_wall);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            UIMgr.Instance.Open(EUIPage.UI_TreatArmy, TreatType.Trap);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_11"));
        }
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_forging(string funKey)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建設中...
        SaveOperFunKey(funKey);
    }


    private void city_interior_fun_march_management(string funKey)
    { //部队管理
        // Counts the bars of the current castle's march queue. With none, a notice shows and the
        // method returns before the use is recorded.
        int count = DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).UIBars.Count;
        if (count <= 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_12"));
            return;
        }
        UIMgr.Instance.Open(EUIPage.UI_marchList, null); SaveOperFunKey(funKey);
        CloseMoreMenu();
    }

    private void city_interior_fun_research(string funKey)
    { //研究
        // Needs an institute. Otherwise prompt_info_13 shows, and the use is recorded either way.
        CityBuildInfo build = DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_institute);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            UIMgr.Instance.Open(EUIPage.UI_Technology, null);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_13"));
        }
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_system(string funKey)
    { //制度
        // Only checks that a school exists. It does not set CSGridInfo; it sends a system-info
        // request instead of opening a page directly.
        CityBuildInfo build = DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_school);
        if (build != null)
        {
            SystemDataMgr.Instance.System_Info_Request(OpenSystemType.Research);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_13"));
        }
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_adventure(string funKey)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建設中...   
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_magic(string funKey)
    { //查看魔法塔
        // Needs a mage tower. The building is stored and a request is sent with 302; no page is
        // opened here.
        CityBuildInfo build = DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_mage_tower);
        if (build != null)
        {
            DataMgr.Instance.CSGridInfo.CityLandID = build.LandID;
            DataMgr.Instance.CSGridInfo.Build = build;
            NetMgr.Instance.UINetMagicMsg.Send_Card_stars_Time_Request(302);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_14"));
        }
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_holy(string funKey)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建設中...  
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_union_donation(string funKey)
    {
        // Two checks: the player must be in a league (otherwise prompt_info_15), and the league
        // castle state must be 1 (otherwise prompt_info_80).
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID > 0)
        {
            if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 1)
            {
                NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_Donate_Res);
                CloseMoreMenu();
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_80"));
            }
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_15"));
        }
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_union_hire(string funKey)
    {
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID > 0)
        {

            // Sends the barracks request only when the player has a league ID above zero.
            AllianceBarracksData.Instance.Send_Barracks_Request(null);
            CloseMoreMenu();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_16"));
        }
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_union(string funKey)
    {
        // Without a league nothing happens: there is no notice and the use is not recorded.
        if (DataMgr.Instance.LeagueData.SelfLeagueID != 0)
        {
            UIMgr.Instance.Open(EUIPage.UI_AllianceMain, DataMgr.Instance.LeagueData.SelfLeagueID); CloseMoreMenu();
        }
    }

    private void city_interior_fun_blog(string funKey)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建設中...  
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_notice(string funKey)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建設中...  
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_black_list(string funKey)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建設中...  
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_option(string funKey)
    {
        UIMgr.Instance.Open(EUIPage.UI_SysteamSet, null);
        SaveOperFunKey(funKey);
        CloseMoreMenu();
    }

    /// <summary>
    /// The "Interface" column must give this exact name, which has no "fun_" part.
    /// </summary>
    private void city_interior_push_messages(string funKey)
    {
        UIMgr.Instance.Open(EUIPage.UI_Push_Message, null);
        SaveOperFunKey(funKey);
        CloseMoreMenu();
    }

    //打开任务界面
    private void city_interior_fun_task(string funKey)
    {
        SaveOperFunKey(funKey);
        UIMgr.Instance.Open(EUIPage.UI_TaskEnter, null);
        CloseMoreMenu();
    }

    private void city_interior_fun_warehouse(string funKey)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2")); SaveOperFunKey(funKey);
    }

    private void city_interior_fun_ranking(string funKey)
    {
        UIMgr.Instance.Open(EUIPage.UI_Ranking_Main, null);
        CloseMoreMenu();
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_search(string funKey)
    {
        UIMgr.Instance.Open(EUIPage.UI_Search, null);
        CloseMoreMenu();
        SaveOperFunKey(funKey);
    }

    private void city_interior_fun_makegoods(string funKey)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));//建設中...  
        SaveOperFunKey(funKey);
    }

    private void city_interior_restart(string funKey)
    {
        //提示是否重新进入游戏
        UIMgr.Instance.PopupDialog(this.Reset, new string[]
            {
                I18N.T("alliance_administration_11_1"),  //是否重新开始?
                I18N.T("research_17"),    //取消
                I18N.T("research_16"),    //是
                I18N.T("error_player_info_2")});//确定重新开始游戏，并清除本地数据文件？
    }

    /// <summary>
    /// 重置城堡
    /// </summary>
    /// <param name="ret"></param>
    void Reset(int ret)
    {
        // Only the result 1 sends the recreate-role request. Any other value just logs.
        if (ret == 1)
        {
            Log.W("tester UIMoreMenu 向服务器发送切换剧情引导状态的消息");
            NetMgr.Instance.Recreate_Role_Request();

        }
        else
        {
            Log.W("不重置");
        }
    }


    /// <summary>
    /// 保存功能使用的key，已使用的功能按时间新旧显示
    /// </summary>
    private void SaveOperFunKey(string key)
    {
        // The key joins the feature key and the user ID with no separator. Example: key "9" and
        // user 1001 give "funKey_91001".
        string saveKey = string.Format("funKey_{0}{1}", key, DataMgr.Instance.UserData.UserID);
        // Current time is the last server time plus the whole seconds of Time.time since
        // ServerTimeTick.
        ulong curTime = NetMgr.Instance.ServerTime + (ulong)(Time.time - NetMgr.Instance.ServerTimeTick);
        // A feature already stored only gets a new timestamp, so the number of stored features
        // does not change.
        if (PlayerPrefs.HasKey(saveKey))
        {
            PlayerPrefs.SetString(saveKey, curTime.ToString());
        }
        else
        {
            string valueKey = string.Empty;
            Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("city_interior");
            List<string> keys = new List<string>(table.Keys);
            int count = 0;
            // Counts how many features this user has stored, checking every key of the table.
            for (int i = 0; i < keys.Count; i++)
            {
                valueKey = string.Format("funKey_{0}{1}", keys[i], DataMgr.Instance.UserData.UserID);
                if (PlayerPrefs.HasKey(valueKey))
                {
                    count++;
                }
            }
            // Keeps at most four stored features. With four already stored, the entry with the
            // oldest timestamp is deleted before the new one is added.
            if (count < 4)
            {
                PlayerPrefs.SetString(saveKey, curTime.ToString());
            }
            else
            {
                ulong minValue = 0;
                string minKey = string.Empty;
                for (int i = 0; i < keys.Count; i++)
                {
                    valueKey = string.Format("funKey_{0}{1}", keys[i], DataMgr.Instance.UserData.UserID);
                    if (PlayerPrefs.HasKey(valueKey))
                    {
                        ulong temp = ulong.Parse(PlayerPrefs.GetString(valueKey));
                        // A minValue of 0 means no entry has been seen yet. Example: stored times
                        // 100, 250, 180 and 300 make the entry with 100 the one deleted.
                        if (minValue == 0 || temp < minValue)
                        {
                            minValue = temp;
                            minKey = valueKey;
                        }
                    }
                }
                PlayerPrefs.DeleteKey(minKey);
                PlayerPrefs.SetString(saveKey, curTime.ToString());
            }
        }
    }


    /// <summary>
    /// 常用功能
    /// </summary>
    private void SetComPanel()
    {
        Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("city_interior");
        List<string> keys = new List<string>(table.Keys);
        string saveKey = string.Empty;
        Dictionary<int, ulong> btnDic = new Dictionary<int, ulong>(); //获取常用功能按钮的key和value
        for (int i = 0; i < keys.Count; i++)
        {
            saveKey = string.Format("funKey_{0}{1}", keys[i], DataMgr.Instance.UserData.UserID);
            if (PlayerPrefs.HasKey(saveKey))
            {
                Log.W(string.Format("Key:{0}    Value:{1}", saveKey, PlayerPrefs.GetString(saveKey)));
                // The table keys are parsed as int here and turned back into strings below to
                // index the table, so stored keys must be numeric.
                btnDic.Add(int.Parse(keys[i]), ulong.Parse(PlayerPrefs.GetString(saveKey)));
            }
        }
        // Puts the stored features in order, newest use first.
        List<int> temp = DictonarySort(btnDic);

        Dictionary<string, string> funline = null;
        for (int i = 0; i < temp.Count; i++)
        {
            funline = table[temp[i].ToString()];
            GameObject func = Instantiate(FunBtnItem) as GameObject;
            func.name = temp[i].ToString();
            var numTr = func.transform.Find("sprNum");
            // These badges are registered too, so task and magic counts also show on the common
            // row.
            sprDictionary.Add(numTr);
            numTr.gameObject.SetActive(false);
            SetFunBtnInfo(func, I18N.T(funline["key_name"]), funline["icon"], funline["Interface"], temp[i].ToString());
            UIUsefulTool.SetGridChild(func, ComBtnGrid.transform);
        }
        ComBtnGrid.Reposition();
        // The scroll view is reset after the grid is laid out, so the list starts at its first
        // item.
        ComBtnView.ResetPosition();
    }

    /// <summary>
    /// A selection sort by descending timestamp. Each pass picks the largest remaining value, adds
    /// its key and removes it from btnDic, so the passed dictionary ends up empty. Example: {3:100,
    /// 7:300, 5:200} gives [7, 5, 3].
    /// </summary>
    private List<int> DictonarySort(Dictionary<int, ulong> btnDic)
    {
        List<int> list = new List<int>();
        ulong tempTime = 0;
        int tempKey = 0;
        List<int> tempList = new List<int>(btnDic.Keys);
        while (tempList.Count > 0)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                // tempTime of 0 marks the first key of a pass. It is reset after each pick so the
                // next pass starts fresh.
                if (tempTime == 0)
                {
                    tempTime = btnDic[tempList[i]];
                    tempKey = tempList[i];
                }
                if (btnDic[tempList[i]] > tempTime)
                {
                    tempTime = btnDic[tempList[i]];
                    tempKey = tempList[i];
                }
            }
            tempTime = 0;
            list.Add(tempKey);
            btnDic.Remove(tempKey);
            tempList = new List<int>(btnDic.Keys);
        }
        return list;
    }
    /// <summary>
    /// 检查玩家是否适合显示该功能按钮
    /// </summary>
    private bool CheckCondition(Dictionary<string, string> funline)
    {
        int buildType;
        // A non-empty "build" column needs at least one building of that type in the current
        // castle. If "build_id" is also set, one of them must have a BuildID at least that large.
        if (funline["build"] != string.Empty)
        {
            buildType = int.Parse(funline["build"]);
            int num = DataMgr.Instance.GetCityBuildCountByType(DataMgr.CCastleGuid, (BuildingType)buildType);
            if (num == 0)
                return false;
            if (!string.IsNullOrEmpty(funline["build_id"]))
            {
                int buildId = int.Parse(funline["build_id"]);
                List<CityBuildInfo> listbuild = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, (BuildingType)buildType);
                CityBuildInfo buildInfo = listbuild.Find(new System.Predicate<CityBuildInfo>(delegate(CityBuildInfo x)
                {
                    return x.BuildID >= buildId;
                }));
                if (buildInfo == null)
                    return false;
            }
        }
        int level;
        // Example: a player_level of "10" hides the button for a level 8 player.
        if (!string.IsNullOrEmpty(funline["player_level"]))
        {
            level = int.Parse(funline["player_level"]);
            if (level > DataMgr.Instance.UserData.Level)
                return false;
        }
        // A union_level requires league membership and a league level at least that high.
        if (!string.IsNullOrEmpty(funline["union_level"]))
        {
            if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0)
                return false;
            level = int.Parse(funline["union_level"]);
            if (level > DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel)
                return false;
        }
        return true;
    }

    private void CloseMoreMenu()
    {
        this.Close();
        // Closes this menu and then raises the same main-button event that ChangeCity raises.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 3));////打开更多界面关闭引导
    }
}
