/*
 * Runs the alliance invitation screen, whose three toggle tabs set CurSelType to 1, 2 or 3, clear
 * the shared grid and show the search bar only on tab 1. Member rows are cloned from
 * m_Invitor_Item when EID_OnRefreshInvitorPanel delivers a list, cached by userId in
 * Temp_PlayerData. Search rows are cloned from playItem when EventSysteam.SearchInfo fires while
 * tab 1 is on. Member rows are named by userId so EID_DeleteInvitorItem can find and remove one,
 * and listeners are added and removed in pairs.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

using System;


public class UIAllianceInvitMgr:UIBase
{
    public UIAllianceInvitMgr()
    {
    }
    private readonly string UIAssetName = "AllianceInvitMgrUI";
    //临时缓存联盟成员数据
    Dictionary<ulong, league_member_data> Temp_PlayerData = new Dictionary<ulong, league_member_data>();
    private GameObject InputPanel;
    private GameObject m_Invitor_Item;
    GameObject InfoPanel;
    UIGrid m_Invitor_Grid;
    UILabel Input_Label;
    UILabel searchButtonLable;
    /// <summary>
    /// Selected tab; it stays 0 until a tab turns on, and no switch case in SetPlayerInfoPanel
    /// matches 0, so SetBtnView is not called for rows built then.
    /// </summary>
    Int32 CurSelType = 0;
    Transform playItem;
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
        // Each subscription has a matching removal with the same handler in removeEventListener;
        // adding one without the other leaves a handler attached after close.
        EventMgr.Instance.AddEventListener<List<league_member_data>>(ECoreEventType.EID_OnRefreshInvitorPanel, OnRefreshPlayerInfo);
        EventMgr.Instance.AddEventListener<UInt64>(ECoreEventType.EID_DeleteInvitorItem, DeleteInvitorItem);
        EventSysteam.SearchInfo += SelectPlayer;
    }

    protected override void fillContent()
    {
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<league_member_data>>(ECoreEventType.EID_OnRefreshInvitorPanel, OnRefreshPlayerInfo);
        EventMgr.Instance.RemoveEventListener<UInt64>(ECoreEventType.EID_DeleteInvitorItem, DeleteInvitorItem);
        EventSysteam.SearchInfo -= SelectPlayer;
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void InitFields()
    {
        // InputPanel is the search bar, shown only on the send-invite tab; m_Invitor_Item and
        // playItem below are templates cloned per row.
        InputPanel = getChild("TotalPanel/Ipt_Search").gameObject;
        InfoPanel = getChild("TotalPanel/InfoPanel").gameObject;
        m_Invitor_Grid = getElement<UIGrid>(InfoPanel.transform, "ScrollView/Grid");
        m_Invitor_Item = getChild("TotalPanel/Item").gameObject;

        getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("alliance_administration_name_1");
        getElement<UILabel>("TotalPanel/Send_Invit/Label").text = I18N.T("alliance_administration_1_1");
        getElement<UILabel>("TotalPanel/Invitor/Label").text = I18N.T("alliance_administration_1_2");
        getElement<UILabel>("TotalPanel/Invit_record/Label").text = I18N.T("alliance_administration_1_3");

        getElement<UILabel>("TotalPanel/Send_Invit/Btn_send_Invit/Label").text = I18N.T("alliance_administration_1_1");
        getElement<UILabel>("TotalPanel/Invitor/Btn_Invitor/Label").text = I18N.T("alliance_administration_1_2");
        getElement<UILabel>("TotalPanel/Invit_record/Btn_record/Label").text = I18N.T("alliance_administration_1_3");

        // Handlers are given as strings matching the private method names below, so renaming a
        // method means updating its string.
        setButtonClickEvent(getElement<UIButton>("Top/BuildFin/Btn_Return"), this,"BtnClose");
        setButtonClickEvent(getElement<UIButton>("TotalPanel/Invit_Block"), this, "BtnBlock");

        UIToggle _Toggle = null;
        _Toggle = getElement<UIToggle>("TotalPanel/Send_Invit");
        // Each toggle passes its own GameObject so the handler can read that toggle's value.
        setToggleValueChangeEvent(_Toggle,this,  "SendInvitChangeEvent", _Toggle.gameObject);
        _Toggle = getElement<UIToggle>("TotalPanel/Invitor");
        setToggleValueChangeEvent(_Toggle,this,  "InvitorChangeEvent", _Toggle.gameObject);
        _Toggle = getElement<UIToggle>("TotalPanel/Invit_record");
        setToggleValueChangeEvent(_Toggle, this, "RecordChangeEvent", _Toggle.gameObject);
        Input_Label = getElement<UILabel>("TotalPanel/Ipt_Search/Label");
        searchButtonLable= getElement<UILabel>("TotalPanel/Ipt_Search/Btn_Search/Label");
        // Sends a player search with the input label's text; SelectPlayer later reads
        // CommonMgr.SearchPlayerInfoGroup to build rows.
        getElement<UIButton>("TotalPanel/Ipt_Search/Btn_Search").onClick.Add(new EventDelegate(()=> {
            CommonMgr.Instance.c2s_search_player_or_league_requestEx((Int32)search_ulg_type.search_ulg_type_player, Input_Label.text, 0, false);
        }));
        playItem = getElement<Transform>("PlayItem");
        Input_Label.text = I18N.T("union_info_1");
        searchButtonLable.text = I18N.T("alliance_2_1");
    }

    //生成联盟成员数据列表
    private void SetPlayerInfoPanel()
    {
        // Appends a row for each cached member without removing existing grid children; the tab
        // handlers are what clear the grid.
        foreach (var item in Temp_PlayerData.Values)
        {
            GameObject Child = Instantiate(m_Invitor_Item) as GameObject;
            // This userId name is how DeleteInvitorItem finds the row later.
            Child.name = item.userId.ToString();
            //头像
            getElement<UISprite>(Child.transform, "spr_icon").spriteName = "Spr_Zhanbao_Wanjia01";
            //名字
            getElement<UILabel>(Child.transform, "lbl_name").text = item.name;
            //宣言
            getElement<UILabel>(Child.transform, "lbl_sign").text = item.sign;
            //击杀数
            getElement<UILabel>(Child.transform, "lbl_kill_count").text = string.Format( I18N.T("alliance_administration_1_1_4"), item.killNum);
            //战斗力           
            getElement<UILabel>(Child.transform, "lbl_Power").text = string.Format(I18N.T("alliance_administration_1_1_3"), item.fighting); ;
            //按钮类型
            switch (CurSelType)
            {
                // Tab 1 gets an invite button, tab 2 permit and refuse buttons, tab 3 a text-only
                // button; each action button carries the userId string, which its handler parses
                // back with ulong.Parse.
                case 1:
                    SetBtnView(Child, "Btn_invite", "邀请", "BtnEvent_InvitePlayer", item.userId.ToString());
                    break;
                case 2:
                    SetBtnView(Child, "Btn_permit", I18N.T("alliance_5"), "BtnEvent_Permit_Jion", item.userId.ToString());
                    SetBtnView(Child, "Btn_refuse", I18N.T("alliance_6"), "BtnEvent_Refuse_Jion", item.userId.ToString());
                    break;
                case 3:
                    // An empty method name makes SetBtnView skip wiring a click, so this button
                    // only shows text.
                    SetBtnView(Child, "Btn_invited", "已邀请", string.Empty, string.Empty);
                    break;
            }
            UIUsefulTool.SetGridChild(Child, m_Invitor_Grid.transform, true);
        }
        m_Invitor_Grid.Reposition();
    }
    //设置按钮显示
    private void SetBtnView(GameObject parent, String path, String btnStr, String method, String param)
    {
        UIButton _Btn = getElement<UIButton>(parent.transform, path);
        _Btn.gameObject.SetActive(true);
        getElement<UILabel>(_Btn.transform, "Label").text = btnStr;
        // A click is wired only when a handler name is given, and param is handed to that handler.
        if (method != string.Empty)
        {
            setButtonClickEvent(_Btn, this, method, param);
        }
    }
    #region Update Infomation
    //刷新 联盟未通过者
    private void OnRefreshPlayerInfo(CoreEvent<List<league_member_data>> e)
    {
        Temp_PlayerData.Clear();
        // A null list still clears the cache but leaves the grid untouched.
        if ((null != e.Data))
        {
            for (int i = 0; i < e.Data.Count; ++i)
            {
                Temp_PlayerData.Add(e.Data[i].userId, e.Data[i]);
            }
            SetPlayerInfoPanel();
        }
    }

    private void DeleteInvitorItem(CoreEvent<UInt64> e)
    {
        // Looks the row up by its userId name; when no such row exists, e.g. on another tab,
        // nothing happens.
        Transform _Child =  getChild(m_Invitor_Grid.transform, e.Data.ToString());
        if(_Child != null)
        {
            // DestroyImmediate removes the row now rather than at frame end, so the following
            // Reposition lays out only the remaining rows.
            DestroyImmediate(_Child.gameObject);
            m_Invitor_Grid.Reposition();            
        }
    }

    //搜索玩家信息显示
    private void SelectPlayer()
    {
        UIToggle _Toggle = null;
        _Toggle = getElement<UIToggle>("TotalPanel/Send_Invit");
        // Rows are built only while the send-invite tab is on; on other tabs only Reposition runs.
        if (_Toggle.value)
        {
            List<SearchPlayerInfo> infoList = CommonMgr.Instance.SearchPlayerInfoGroup;
            // Removes every row, member rows included, before building search rows.
            m_Invitor_Grid.transform.RemoveAllChildImmediate();
            for (Int32 i = 0; i < infoList.Count; i++)
            {
                GameObject child = Instantiate(playItem.gameObject) as GameObject;
                if (!child)
                    continue;
                // Passing false keeps the clone's local position, rotation and scale relative to
                // the grid instead of its world placement.
                child.transform.SetParent(m_Invitor_Grid.transform, false);
                SearchUIItem temp = child.AddComponent<SearchUIItem>();
                temp.Icon = child.transform.Find("Icon_picture").gameObject;
                temp.IconLv = child.transform.Find("Icon_picture/Lbl_level").gameObject.GetComponent<UILabel>();
                temp.Info_a = child.transform.Find("Lbl_name").gameObject.GetComponent<UILabel>();
                temp.Info_b = child.transform.Find("Lbl_alliance").gameObject.GetComponent<UILabel>();
                temp.Info_c = child.transform.Find("Icon_Combat/lbl_num").gameObject.GetComponent<UILabel>();
                temp.markIcon = child.transform.Find("Icon_Combat").gameObject.GetComponent<UISprite>();
                temp.Button = child.transform.Find("Btn_view").gameObject.GetComponent<UIButton>();
                temp.ButtonLable = child.transform.Find("Btn_view/Label").gameObject.GetComponent<UILabel>();
                SearchPlayerInfo player = infoList[i];
                temp.Inst();
                getElement<UILabel>(temp.Button.transform, "Label").text = I18N.T("alliance_administration_1_1_1");
                // NGUI delegates are cleared and the listener assigned, so a click only switches
                // the label to the second localized text and disables the button, making it a
                // one-time press for that row.
                temp.Button.onClick.Clear();
                UIEventListener.Get(temp.Button.gameObject).onClick = (s) => 
                {
                    getElement<UILabel>(temp.Button.transform, "Label").text = I18N.T("alliance_administration_1_1_2");
                    temp.Button.isEnabled = false;
                };

                string Info_a = string.Empty;
                string Info_b = string.Empty;
                string Info_c = string.Empty;
                // Without a league, the name stands alone and a localized placeholder follows the
                // league caption; otherwise the tag precedes the name in brackets, e.g. tag XY
                // gives (XY)Name, and the league name follows the caption.
                if (player.league_name == string.Empty)
                {
                    Info_a = player.player_name;
                    Info_b = string.Format("{0}{1}{2}",I18N.T("union_144"),":",I18N.T("player_guide_10"));
                }
                else
                {
                    Info_a = string.Format("{0}{1}{2}{3}", "(", player.league_tag, ")", player.player_name);
                    Info_b = string.Format("{0}{1}{2}", I18N.T("union_144"), ":", player.league_name);
                }
                Info_c = player.player_power.ToString();
                temp.SetInfoShow(Info_a, Info_b, Info_c);
                // The avatar sprite comes from the player_avatar config table row keyed by the
                // icon id as a string.
                temp.Icon.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getTable("player_avatar")[player.player_icon.ToString()]["icon"];
                temp.IconLv.text = player.player_level.ToString();
            }
        }
        m_Invitor_Grid.Reposition();
    }
    #endregion


    #region 按钮事件   
    private void SendInvitChangeEvent(GameObject btn)
    {
        UIToggle _Toggle = btn.GetComponent<UIToggle>();
        if (_Toggle.value)
        {
            // Tab handlers act only on the toggle that turned on and ignore the one turning off.
            CurSelType = 1;
            InputPanel.SetActive(true);
            m_Invitor_Grid.transform.RemoveAllChildImmediate();
        }
    }
    private void InvitorChangeEvent(GameObject btn)
    {
        UIToggle _Toggle = btn.GetComponent<UIToggle>();
        if (_Toggle.value)
        {
            CurSelType = 2;
            InputPanel.SetActive(false);
            m_Invitor_Grid.transform.RemoveAllChildImmediate();
            // Requests join applicants for the player's own league; rows for them are built when
            // OnRefreshPlayerInfo receives a list.
            NetMgr.Instance.UINetAlliaceMsg.Send_Get_JionPlayer_Info_Request(DataMgr.Instance.LeagueData.SelfLeagueID);
        }
    }
    private void RecordChangeEvent(GameObject btn)
    {
        UIToggle _Toggle = btn.GetComponent<UIToggle>();
        if (_Toggle.value)
        {
            CurSelType = 3;
            InputPanel.SetActive(false);
            m_Invitor_Grid.transform.RemoveAllChildImmediate();
        }
    }

    private void BtnEvent_InvitePlayer(String playerID)
    {
    }
    private void BtnEvent_Permit_Jion(String playerID)
    {
        // Same request as refusal, with flag 1 here and 0 in BtnEvent_Refuse_Jion.
        NetMgr.Instance.UINetAlliaceMsg.Permit_Jion_Request(ulong.Parse(playerID), DataMgr.Instance.LeagueData.SelfLeagueID, 1);
    }
    private void BtnEvent_Refuse_Jion(String playerID)
    {
        NetMgr.Instance.UINetAlliaceMsg.Permit_Jion_Request(ulong.Parse(playerID), DataMgr.Instance.LeagueData.SelfLeagueID, 0);
    }
    private void BtnClose(GameObject go)
    {
        Temp_PlayerData.Clear();
        Close();
    }
    private void BtnBlock(GameObject go)
    {
        // Blocking only posts a notice with the city_interior_error text.
        UIMgr.Instance.AddMainUINotify(I18N.T("city_interior_error"));
    }
    #endregion


}
