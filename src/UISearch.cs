/*
 * A search page with two tabs: players (CurTab 1) and leagues (CurTab 2). Open loads the
 * "SearchUI" asset, and fillContent binds widgets and localized text through InitPage. Typing
 * enables the search button. Pressing it resets the paging state in CommonMgr, clears that tab's
 * list and sends a request starting at index 0. Each reply raises EventSysteam.SearchInfo, and
 * SearchInfoFunc appends the page to the tab named by m_RequestTab. It then builds up to nine
 * pooled rows that a UIWrapContent recycles. When the last loaded row is initialized, the next
 * page is requested after one second, with a loading placeholder shown meanwhile.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;
using System.Text;
public class UISearch : UIBase
{
    private UIButton Btn_return;

    private UIInput SearchInput;

    private UIButton SearchButton;

    private UIToggle Tab_a;

    private UIToggle Tab_b;

    private GameObject Tab_Player;

    private GameObject Tab_Alliance;
    private UIGrid Tab_Player_grid;
    private UIGrid Tab_Alliance_grid;

    /// <summary>
    /// Template row for player results. InitPage gives it a SearchUIItem component, and every clone
    /// made from it carries that component, which ShowPlayerInfo fetches with GetComponent.
    /// </summary>
    private SearchUIItem PlayerItem;

    private SearchUIItem AllianceItem;
    private LeagueFlag_Item m_flag_icon;

    /// <summary>
    /// Template for the loading placeholder. InitPage hides it, and addLoadingUI clones it under
    /// the active grid.
    /// </summary>
    private GameObject LoadingUI;
    private UIPanel panel_left;
    private UIPanel panel_right;
    private GameObject Tab_a_Drag;
    private GameObject Tab_b_Drag;
    /// <summary>
    /// Bound to the same "Grid" object as Tab_Player_grid, so the wrap content recycles the rows
    /// that CreatPlayerEle parents to that grid.
    /// </summary>
    private UIWrapContent m_UIWrap_tab_1;
    private UIWrapContent m_UIWrap_tab_2;

    private UILabel _tip;

    /// <summary>
    /// All player results for the current query, across every page received. Cleared only when a
    /// new player search starts. Wrap-content indices are used to index into it.
    /// </summary>
    private List<SearchPlayerInfo> SearchPlayerInfoGroup = new List<SearchPlayerInfo>();

    private List<SearchLeagueInfo> SearchLeagueInfoGroup = new List<SearchLeagueInfo>();

    /// <summary>
    /// The visible tab: 1 means players and 2 means leagues. Only the tab click handlers change it.
    /// </summary>
    private int CurTab = 1;

    /// <summary>
    /// The query captured when search is pressed, so page requests keep using it even if the input
    /// field is edited later.
    /// </summary>
    private string saveStr = string.Empty;

    private readonly string UIAssetName = "SearchUI";

    #region
    private UILabel TopTitle;

    private UILabel Tab_Left;
    private UILabel Tab_Left_en;

    private UILabel Tab_right;
    private UILabel Tab_right_en;

    private UILabel search_Lable;

    private UILabel Loading;
    #endregion

    public UISearch()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the "SearchUI" prefab from the "ui.ab" bundle, with onLoadRes as the callback
        // for the loaded objects.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Must stay paired with the removal in removeEventListener, or search replies would keep
        // reaching this page after it closes.
        EventSysteam.SearchInfo += SearchInfoFunc;
    }

    protected override void fillContent()
    {
        InitPage();
    }
    protected override void handleLanguage()
    { }

    protected override void removeEventListener()
    {
        EventSysteam.SearchInfo -= SearchInfoFunc;
    }

    protected override void afterFillContent()
    { }

    public override void Dispose()
    {
        base.Dispose();
        TopTitle = null;
        Btn_return = null;
        SearchInput = null;
        SearchButton = null;
        Tab_a = null;
        Tab_b = null;
        Tab_Player = null;
        Tab_Alliance = null;
        Tab_Player_grid = null;
        Tab_Alliance_grid = null;
        PlayerItem = null;
        AllianceItem = null;
        TopTitle = null;
        Tab_Left = null;
        Tab_Left_en = null;
        Tab_right = null;
        Tab_right_en = null;
        search_Lable = null;
        Loading = null;
        m_flag_icon = null;
        LoadingUI = null;
        panel_left = null;
        panel_right = null;
        Tab_a_Drag = null;
        Tab_b_Drag = null;
        m_UIWrap_tab_1 = null;
        m_UIWrap_tab_2 = null;
    }

    void Btn_returnFunc(GameObject ob)
    {
        // Besides closing this page, also calls DataMgr's CloseSpacePage, which each tab click
        // calls as well.
        Close();
        DataMgr.Instance.CloseSpacePage();
    }

    //添加的页面初始化
    void InitPage()
    {
        // The "Tab_1/Tab_2 .../Grid" paths are looked up again below as UIGrid, so each tab's grid
        // and wrap content sit on one object.
        Tab_a_Drag = getChild("Tab_1/Darg_panel/Drag").gameObject;
        Tab_b_Drag = getChild("Tab_2/Darg_panel/Drag").gameObject;
        m_UIWrap_tab_1 = getElement<UIWrapContent>("Tab_1/Darg_panel/Panel/Grid");
        m_UIWrap_tab_2 = getElement<UIWrapContent>("Tab_2/Darg_panel/Panel/Grid");

        _tip = getElement<UILabel>("Search_Top/tip");
        TopTitle = getElement<UILabel>("Top/TopBg/Label");

        Tab_Left = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_1");
        Tab_Left_en = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_1");

        Tab_right = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_2");
        Tab_right_en = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite/Lbl_2");

        search_Lable = getElement<UILabel>("Search_Top/Icon_Box/Lbl_name");
        Loading = getElement<UILabel>("loading/lable");

        TopTitle.text = I18N.T("alliance_2_1");
        Tab_Left.text = I18N.T("union_129");
        Tab_Left_en.text = I18N.T("union_129");

        Tab_right.text = I18N.T("union_130");
        Tab_right_en.text = I18N.T("union_130");

        search_Lable.text = I18N.T("union_info_1");
        Loading.text = I18N.T("lookup_1");

        Btn_return = getElement<UIButton>("Top/Btn_Return");

        SearchInput = getElement<UIInput>("Search_Top/Icon_Box");

        SearchButton = getElement<UIButton>("Search_Top/Btn_search");

        Tab_a = getElement<UIToggle>("Top_Group/Btn_all/Btn_1");

        Tab_b = getElement<UIToggle>("Top_Group/Btn_all/Btn_2");

        Tab_Player_grid = getElement<UIGrid>("Tab_1/Darg_panel/Panel/Grid");

        Tab_Alliance_grid = getElement<UIGrid>("Tab_2/Darg_panel/Panel/Grid");

        Tab_Player = getChild("Tab_1").gameObject;

        Tab_Alliance = getChild("Tab_2").gameObject;

        UIEventListener.Get(Tab_a.gameObject).onClick = Tab_aFunc;

        UIEventListener.Get(Tab_b.gameObject).onClick = Tab_bFunc;

        LoadingUI = getChild("loading").gameObject;

        LoadingUI.SetActive(false);

        // Adding the component to the templates before any Instantiate call is what lets every
        // clone expose SearchUIItem.
        PlayerItem = getChild("PlayItem").gameObject.AddComponent<SearchUIItem>();

        AllianceItem = getChild("AllicItem").gameObject.AddComponent<SearchUIItem>();

        panel_left = getElement<UIPanel>("Tab_1/Darg_panel/Panel");
        panel_right = getElement<UIPanel>("Tab_2/Darg_panel/Panel");

        //Button

        UILabel uilable = this.getElement<UILabel>(PlayerItem.transform, "Btn_view/Label");
        // Setting the button text on the templates means every clone inherits it, so
        // ShowPlayerInfo and ShowLeagueInfo never set it.
        uilable.text = I18N.T("29");

        uilable = this.getElement<UILabel>(AllianceItem.transform, "Btn_view/Label");
        uilable.text = I18N.T("29");

        UIEventListener.Get(SearchButton.gameObject).onClick = SearchButtonFunc;

        UIEventListener.Get(Btn_return.gameObject).onClick = Btn_returnFunc;

        // SearchFunc runs on every edit of the input, and the search button's enabled state is
        // updated only there.
        SearchInput.onChange.Add(new EventDelegate(SearchFunc));


        _tip.text = I18N.T("lookup_2");
    }

    void SearchFunc()
    {
        // Counts UTF-8 bytes, not characters. "ab" is 2 bytes and keeps the button disabled, "abc"
        // is 3 bytes and enables it, and a single CJK character is also 3 bytes, so it enables
        // search too.
        int StringBorder = UTF8Encoding.UTF8.GetBytes(SearchInput.value).Length;

        if (StringBorder < 3)
        {
            SearchButton.isEnabled = false;
        }
        else
        {
            SearchButton.isEnabled = true;
        }
    }

    //指挥官页签
    void Tab_aFunc(GameObject ob)
    {
        // Switching tabs only changes CurTab and the tip. Rows already built for both tabs stay in
        // place.
        CurTab = 1;
        DataMgr.Instance.CloseSpacePage();

        // The tip shows only while this tab has no results.
        _tip.gameObject.SetActive(true);
        if (SearchPlayerInfoGroup.Count > 0)
        {
            _tip.gameObject.SetActive(false);
        }
    }

    //联盟页签
    void Tab_bFunc(GameObject ob)
    {
        CurTab = 2;
        DataMgr.Instance.CloseSpacePage();

        _tip.gameObject.SetActive(true);
        if (SearchLeagueInfoGroup.Count > 0)
        {
            _tip.gameObject.SetActive(false);
        }
    }

    //开始搜索按钮事件
    void SearchButtonFunc(GameObject ob)
    {
        // Resets CommonMgr's end-of-results flag and next-page cursor for the tab being searched,
        // so paging starts again from the beginning.
        if (CurTab == 1)
        {
            CommonMgr.Instance.IsLast_player = false;
            CommonMgr.Instance.Next_playerIndex = 0;
        }
        if (CurTab == 2)
        {
            CommonMgr.Instance.IsLast_Allice = false;
            CommonMgr.Instance.Next_AlliceIndex = 0;
        }
        
        saveStr = SearchInput.value;
        // Marks the next reply as a fresh search, so SearchInfoFunc destroys the old rows before
        // rebuilding.
        IsSearchButtonSend = true;
        if (CurTab == 2)
        {
            SearchLeagueInfoGroup.Clear();
        }
        if (CurTab == 1)
        {
            SearchPlayerInfoGroup.Clear();
        }
        // Records which tab this request belongs to. SearchInfoFunc routes the reply by this value
        // rather than by CurTab.
        m_RequestTab = CurTab;
        // The third argument is the start index, 0 for a new search. Page requests later pass
        // CommonMgr's next index instead.
        CommonMgr.Instance.c2s_search_player_or_league_requestEx(CurTab, SearchInput.value, 0, true);
    }

    void SearchInfoFunc()
    {
        // Removes the placeholder and clears the pending flag. This reopens the guard in the wrap
        // callbacks, so the next page can be requested.
        DestroyLoadingUI();
        m_PageRequestPending = false;

        _tip.gameObject.SetActive(true);
        // Here the tip is hidden only when both lists have entries. The branches below hide it
        // whenever the reply brought rows for the requested tab.
        if (SearchPlayerInfoGroup.Count > 0 && SearchLeagueInfoGroup.Count > 0)
        {
            _tip.gameObject.SetActive(false);
        }

        // Responses are routed by the tab the request was sent for. A reply that arrives after the
        // player has switched tabs is applied to the tab that requested it.
        if (m_RequestTab == 1)
        {
            if (IsSearchButtonSend)
            {
                IsSearchButtonSend = false;
                // Destroying the pooled clones leaves PlayerItemGroup empty, which makes
                // CreatPlayerEle rebuild the pool and rebind the wrap callback.
                for (int i = 0; i < PlayerItemGroup.Count; i++)
                {
                    DestroyImmediate(PlayerItemGroup[i]);
                }
                PlayerItemGroup.Clear();
            }
            // CommonMgr's list is appended to the local list, which grows with each page until the
            // next search clears it. A reply with no entries leaves the rows untouched.
            if (CommonMgr.Instance.SearchPlayerInfoGroup.Count > 0)
            {
                _tip.gameObject.SetActive(false);

                SearchPlayerInfoGroup.AddRange(CommonMgr.Instance.SearchPlayerInfoGroup);

                CreatPlayerEle();
            }
        }
        if (m_RequestTab == 2)
        {
            if (IsSearchButtonSend)
            {
                IsSearchButtonSend = false;
                for (int i = 0; i < LeagueItemGroup.Count; i++)
                {
                    DestroyImmediate(LeagueItemGroup[i]);
                }
                LeagueItemGroup.Clear();
            }
            if (CommonMgr.Instance.SearchLeagueInfoGroup.Count > 0)
            {
                _tip.gameObject.SetActive(false);

                SearchLeagueInfoGroup.AddRange(CommonMgr.Instance.SearchLeagueInfoGroup);

                CreatLeagueEle();
            }
        }

    }
    #region
    /// <summary>
    /// Pool of player row clones, at most nine, recycled by m_UIWrap_tab_1.
    /// </summary>
    List<GameObject> PlayerItemGroup = new List<GameObject>();
    /// <summary>
    /// 创建并显示指挥官克隆体
    /// </summary>
    void CreatPlayerEle()
    {
        // The pool is built only once per search. Later pages skip this block and only raise
        // maxIndex below.
        if (PlayerItemGroup.Count <= 0)
        {
            // Caps the pool at nine rows. With 25 results, 9 clones are made; with 4 results, 4
            // are made.
            int showcount = SearchPlayerInfoGroup.Count <= 9 ? SearchPlayerInfoGroup.Count : 9;
            for (int i = 0; i < showcount; i++)
            {
                GameObject temp = Instantiate(PlayerItem.gameObject) as GameObject;
                temp.transform.parent = Tab_Player_grid.gameObject.transform;
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localScale = Vector3.one;
                PlayerItemGroup.Add(temp);
                ShowPlayerInfo(temp, i);
            }
            Tab_Player_grid.Reposition();
            // The wrap content calls this with a recycled row and an index, and the row is
            // refilled from SearchPlayerInfoGroup at that index.
            m_UIWrap_tab_1.onInitializeItem = (go, index, realIndex) =>
            {
                ShowPlayerInfo(go, index);
                //到达最后一个则进行下次拉取
                if (index == CommonMgr.Instance.Next_playerIndex - 1)
                {
                    // Stops when the server has no more players, or when a page request is already
                    // waiting for its reply.
                    if (CommonMgr.Instance.IsLast_player || m_PageRequestPending)
                        return;
                    m_PageRequestPending = true;
                    addLoadingUI();
                    // Sends the page request after a one-second delay. m_RequestTab is set inside
                    // the timer, right before sending, so the reply is applied to the player tab.
                    TimerMgr.Instance.AddTimer(() =>
                    {
                        m_RequestTab = 1;
                        CommonMgr.Instance.c2s_search_player_or_league_requestEx(1, saveStr, CommonMgr.Instance.Next_playerIndex, true);
                        return false;
                    }, 1f, 0, 0);
                    
                }
            };
            m_UIWrap_tab_1.ReStart();
        }
        // Updated on every reply, so scrolling is limited to the results loaded so far.
        m_UIWrap_tab_1.maxIndex = SearchPlayerInfoGroup.Count;
    }
    /// <summary>
    /// 显示指挥官克隆体
    /// </summary>
    /// <param name="m_item"></param>
    /// <param name="index"></param>
    void ShowPlayerInfo(GameObject m_item, int index)
    {
        // Every child lookup is redone on each call because a recycled row may show a different
        // player each time.
        SearchUIItem m_SearchItem = m_item.GetComponent<SearchUIItem>();
        m_SearchItem.Icon = m_item.transform.Find("Icon_picture").gameObject;
        m_SearchItem.IconLv = m_item.transform.Find("Icon_picture/Lbl_level").gameObject.GetComponent<UILabel>();
        m_SearchItem.Info_a = m_item.transform.Find("Lbl_name").gameObject.GetComponent<UILabel>();
        m_SearchItem.Info_b = m_item.transform.Find("Lbl_alliance").gameObject.GetComponent<UILabel>();
        m_SearchItem.Info_c = m_item.transform.Find("Icon_Combat/lbl_num").gameObject.GetComponent<UILabel>();
        m_SearchItem.markIcon = m_item.transform.Find("Icon_Combat").gameObject.GetComponent<UISprite>();
        m_SearchItem.Button = m_item.transform.Find("Btn_view").gameObject.GetComponent<UIButton>();
        ulong pid = SearchPlayerInfoGroup[index].player_id;
        // Naming the row after the player id identifies which player the recycled row currently
        // shows.
        m_item.name = pid.ToString();
        // Assigning onClick replaces the previous handler, so a reused row opens the player it
        // shows now. pid is captured per call.
        UIEventListener.Get(m_SearchItem.Button.gameObject).onClick = (go) =>
        {
            UIMgr.Instance.Open(EUIPage.UI_PlayerInfo, pid);
        };
        m_SearchItem.ButtonLable = m_item.transform.Find("Btn_view/Label").gameObject.GetComponent<UILabel>();

        SearchPlayerInfo mSearchPlayerInfo = SearchPlayerInfoGroup[index];

        m_SearchItem.Inst();

        string playerInfo = string.Empty;
        string playerInfou = string.Empty;
        string power = string.Empty;

        // An empty league_name means the player has no alliance. For name "Bob" with tag "ABC",
        // the row shows "(ABC)Bob", and the second line is "union_144" text, ":", then the league
        // name.
        if (mSearchPlayerInfo.league_name == string.Empty)
        {
            playerInfo = mSearchPlayerInfo.player_name;
            playerInfou = string.Format("{0}{1}{2}", I18N.T("union_144"), ":", I18N.T("player_guide_10"));
        }
        else
        {
            playerInfo = string.Format("{0}{1}{2}{3}", "(", mSearchPlayerInfo.league_tag, ")", mSearchPlayerInfo.player_name);
            playerInfou = string.Format("{0}{1}{2}", I18N.T("union_144"), ":", mSearchPlayerInfo.league_name);
        }
        int powernum = mSearchPlayerInfo.player_power;
        power = powernum.ToString();
        m_SearchItem.SetInfoShow(playerInfo, playerInfou, power);

        // The avatar sprite name comes from the "player_avatar" table, keyed by the icon id as a
        // string, in its "icon" column.
        m_SearchItem.Icon.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getTable("player_avatar")[mSearchPlayerInfo.player_icon.ToString()]["icon"];
        m_SearchItem.IconLv.text = mSearchPlayerInfo.player_level.ToString();
    }

    /// <summary>
    /// 创建并显示联盟克隆体
    /// </summary>
    List<GameObject> LeagueItemGroup = new List<GameObject>();
    /// <summary>
    /// Mirrors CreatPlayerEle for leagues: a pool of up to nine clones, a wrap callback on
    /// m_UIWrap_tab_2, and paging through Next_AlliceIndex and IsLast_Allice.
    /// </summary>
    void CreatLeagueEle()
    {
        if (LeagueItemGroup.Count <= 0)
        {
            int showcount = SearchLeagueInfoGroup.Count <= 9 ? SearchLeagueInfoGroup.Count : 9;
            for (int i = 0; i < showcount; i++)
            {
                GameObject temp = Instantiate(AllianceItem.gameObject) as GameObject;
                temp.transform.parent = Tab_Alliance_grid.gameObject.transform;
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localScale = Vector3.one;
                LeagueItemGroup.Add(temp);
                ShowLeagueInfo(temp, i);
            }
            Tab_Alliance_grid.Reposition();
            m_UIWrap_tab_2.onInitializeItem = (go, index, realIndex) =>
            {
                ShowLeagueInfo(go, index);
                //到达最后一个则进行下次拉取
                if (index == CommonMgr.Instance.Next_AlliceIndex - 1)
                {
                    if (CommonMgr.Instance.IsLast_Allice || m_PageRequestPending)
                        return;
                    m_PageRequestPending = true;
                    addLoadingUI();
                    TimerMgr.Instance.AddTimer(() =>
                    {
                        m_RequestTab = 2;
                        CommonMgr.Instance.c2s_search_player_or_league_requestEx(2, saveStr, CommonMgr.Instance.Next_AlliceIndex, true);
                        return false;
                    }, 1f, 0, 0);

                }
            };
            m_UIWrap_tab_2.ReStart();
        }
        m_UIWrap_tab_2.maxIndex = SearchLeagueInfoGroup.Count;
    }

    void ShowLeagueInfo(GameObject m_item, int index)
    {
        SearchUIItem m_SearchItem = m_item.GetComponent<SearchUIItem>();
        m_SearchItem.Icon = m_item.transform.Find("FlagItem").gameObject;
        m_SearchItem.Info_a = m_item.transform.Find("Lbl_name").gameObject.GetComponent<UILabel>();
        m_SearchItem.Info_b = m_item.transform.Find("Lbl_alliance").gameObject.GetComponent<UILabel>();
        m_SearchItem.Info_c = m_item.transform.Find("Icon_Combat/lbl_num").gameObject.GetComponent<UILabel>();
        m_SearchItem.markIcon = m_item.transform.Find("Icon_Combat").gameObject.GetComponent<UISprite>();
        m_SearchItem.Button = m_item.transform.Find("Btn_view").gameObject.GetComponent<UIButton>();
        // Captured per call, so the view button of a recycled row opens the league it currently
        // shows.
        uint leagueId = SearchLeagueInfoGroup[index].league_id;

        UIEventListener.Get(m_SearchItem.Button.gameObject).onClick = (go) =>
        {
            UIMgr.Instance.Open(EUIPage.UI_AllianceMain, leagueId);
        };
        m_SearchItem.ButtonLable = m_item.transform.Find("Btn_view/Label").gameObject.GetComponent<UILabel>();

        SearchLeagueInfo msearchleagueinfo = SearchLeagueInfoGroup[index];

        m_SearchItem.Inst();

        string leaguename = string.Format("{0}{1}{2}{3}", "(", msearchleagueinfo.league_tag, ")", msearchleagueinfo.league_name);
        // The localized "alliance_11" text is used as a format string, with the leader name at
        // {0}.
        string leaguechief = string.Format(I18N.T("alliance_11"), msearchleagueinfo.leader_name);
        string leaguepower = msearchleagueinfo.league_power.ToString();
        m_SearchItem.SetInfoShow(leaguename, leaguechief, leaguepower);
        // The flag is drawn by a LeagueFlag_Item added to the "FlagItem" child and built from
        // league_flag.
        m_SearchItem.Icon.AddComponent<LeagueFlag_Item>().InitFields(new LeagueFlagInfo(msearchleagueinfo.league_flag), 3300);
    }

    /// <summary>
    /// The single live placeholder instance, or null when none is shown.
    /// </summary>
    GameObject m_LoadingUI;
    bool IsSearchButtonSend = false;
    /// <summary>
    /// The tab the latest request was sent for, set just before each send.
    /// </summary>
    int m_RequestTab = 1;
    /// <summary>
    /// True from the scheduling of a page request until its reply arrives. Wrap callbacks check it
    /// so a page is not requested twice.
    /// </summary>
    bool m_PageRequestPending = false;
    /// <summary>
    /// 添加拉取UI
    /// </summary>
    void addLoadingUI()
    {
        // Only one placeholder exists at a time, and later calls do nothing until DestroyLoadingUI
        // clears it.
        if (m_LoadingUI != null)
            return;
        GameObject obj = Instantiate(LoadingUI) as GameObject;
        if (!obj)
            return;
        obj.SetActive(false);
        // Places the placeholder one cell below the last loaded row. With cellHeight 100 and next
        // index 20, it sits at y = -2000 under the grid.
        float _y = 0;
        if (CurTab == 1)
        {
            obj.transform.SetParent(Tab_Player_grid.transform, false);
            _y = -Tab_Player_grid.cellHeight * CommonMgr.Instance.Next_playerIndex;
        }
        if (CurTab == 2)
        {
            obj.transform.SetParent(Tab_Alliance_grid.transform, false);
            _y = -Tab_Alliance_grid.cellHeight * CommonMgr.Instance.Next_AlliceIndex;
        }
        m_LoadingUI = obj;
        obj.transform.localPosition = new Vector3(0, _y, 0);
        obj.SetActive(true);
    }
    void DestroyLoadingUI()
    {
        if (m_LoadingUI != null)
        {
            DestroyImmediate(m_LoadingUI);
            m_LoadingUI = null;
        }
    }
    /// <summary>
    /// Shows the placeholder when more results may exist and either panel has moved above its
    /// resting position (local y &gt; 0).
    /// </summary>
    void onDragStartFunc(GameObject OB)
    {
        if (CurTab == 1 && CommonMgr.Instance.IsLast_player)
        {
            return;
        }
        if (CurTab == 2 && CommonMgr.Instance.IsLast_Allice)
        {
            return;
        }
        Vector3 _pos = panel_right.transform.localPosition;
        if (_pos.y > 0 || panel_left.transform.localPosition.y > 0)
        {
            addLoadingUI();
        }
    }
    /// <summary>
    /// Removes the placeholder. It requests the next page when the last pooled row is active and
    /// the current tab's panel has moved upward.
    /// </summary>
    void onDragEndFunc(GameObject OB)
    {
        DestroyLoadingUI();
        //向上
        if (CurTab == 1 && PlayerItemGroup.Count>0 && PlayerItemGroup[PlayerItemGroup.Count-1].activeSelf)
        {
            Vector3 _pos = panel_left.transform.localPosition;
            if (_pos.y > 0)
            {
                m_RequestTab = CurTab;
                CommonMgr.Instance.c2s_search_player_or_league_requestEx(CurTab, saveStr, CommonMgr.Instance.Next_playerIndex, true);
            }
        }
        if (CurTab == 2 && LeagueItemGroup.Count > 0 && LeagueItemGroup[LeagueItemGroup.Count-1].activeSelf)
        {
            if (panel_right.transform.localPosition.y > 0)
            {
                m_RequestTab = CurTab;
                CommonMgr.Instance.c2s_search_player_or_league_requestEx(CurTab, saveStr, CommonMgr.Instance.Next_AlliceIndex, true);
            }
        }
    }
    #endregion
}
