/*
 * Runs the alliance building management screen, with one row per alliance building, each showing
 * its level, its upgrade requirements and buttons to see details or upgrade. Open requests the UI
 * asset, and fillContent then calls InitFields, which reads the player's rank authority, binds the
 * labels, prepares the hidden upgrade popup, caches league resources and clones a row for each
 * building id. A row's upgrade button encodes the building's level and index in its GameObject
 * name; Btn_Upgrade parses that name to fill the popup, and confirming sends the upgrade request.
 * The update event schedules Update_Page, which polls until league gold changes and then refreshes
 * every row in place.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIAllianceBuildMgr : UIBase
{
    private readonly string UIAssetName = "AllianceBuildMgrUI";
    #region 定义变量
    #region 顶部三样资源
    /// <summary>
    /// Snapshot of league level, gold and contract taken by Update_Res_Count; Update_Item_Info
    /// checks requirements against these cached values, and Update_Page compares m_Gold with live
    /// data to detect that the server state changed.
    /// </summary>
    private int m_Level;
    private long m_Gold;
    private long m_Contract;

    /// <summary>
    /// Becomes true only when the rank's "upgradebuilding" authority value is not "0"; nothing in
    /// this class sets it back to false.
    /// </summary>
    private bool m_Can_Upgrade_Anthority;
    /// <summary>
    /// 联盟等级
    /// </summary>
    private UILabel m_lbl_Level;
    /// <summary>
    /// 联盟金币
    /// </summary>
    private UILabel m_lbl_Gold;
    /// <summary>
    /// 联盟契约
    /// </summary>
    private UILabel m_lbl_Contract;
    #endregion
    #region 设施管理列表
    /// <summary>
    /// Grid that receives the cloned rows; it is repositioned once after all rows are added.
    /// </summary>
    private UIGrid m_Grid;
    /// <summary>
    /// item的父物体
    /// </summary>
    private Transform m_Item;
    #region item的元素单体
    /// <summary>
    /// 设施图标
    /// </summary>
    private UISprite m_Icon_Item;
    /// <summary>
    /// 设施名称
    /// </summary>
    private UILabel m_Name_Item;
    /// <summary>
    /// 设施描述
    /// </summary>
    private UILabel m_Des_Item;
    /// <summary>
    /// 按钮1 查看详情
    /// </summary>
    private UIButton m_Detials_Item;
    #endregion
    /// <summary>
    /// Id列表
    /// </summary>
    uint[] m_ids = new uint[]
   {
       6u,
       3u,
       4u,
       5u,
       9u,
       7u
   };

    /// <summary>
    /// Used in step with m_ids, so index i of both arrays describes the same building; both arrays
    /// must keep the same length and order.
    /// </summary>
    string[] m_Tables = new string[]
    {
        "union_build_academy",
        "union_build_adventure",
        "union_build_barracks",
        "union_build_shop",
        "union_build_warehouse",
        "union_build_warhall"
    };

    /// <summary>
    /// One entry per cloned row, in m_ids order, so Update_Page can use the list index to look up
    /// m_ids and m_Tables.
    /// </summary>
    List<AllianceBuildMgritem_Info> Lis_Items = new List<AllianceBuildMgritem_Info>();

    /// <summary>
    /// Maps each row's details button to the data handed to the detail page; Update_Item_Info
    /// overwrites the entry on every refresh.
    /// </summary>
    Dictionary<GameObject, League_Build_Info> leagueBuild = new Dictionary<GameObject, League_Build_Info>();
    #endregion
    #endregion
    #region 升级面板
    /// <summary>
    /// 升级面板
    /// </summary>
    Transform m_UpgradePop;

    /// <summary>
    /// 升级面板背景
    /// </summary>
    UISprite m_Spr_Bg;
    /// <summary>
    /// 契约板块
    /// </summary>
    Transform m_Info_Contract;

    /// <summary>
    /// 消耗金币 数量
    /// </summary>
    UILabel m_lbl_Gold_Num;
    /// <summary>
    /// 消耗契约 数量
    /// </summary>
    UILabel m_lbl_Contract_Num;
    /// <summary>
    /// 升级按钮
    /// </summary>
    UIButton Btn_To_Upgrade;
    /// <summary>
    /// 升级提示
    /// </summary>
    UILabel m_lbl_Up_Des;

    /// <summary>
    /// 升级时的等级
    /// </summary>
    int Upgrade_Level = 0;
    /// <summary>
    /// 升级的项标记
    /// </summary>
    int Upgrade_Tag = 0;
    #endregion


    public UIAllianceBuildMgr()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The loaded GameObjects come back through onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    #region 事件绑定
    protected override void addEventListener()
    {
        // Paired with the removal in removeEventListener so the handler does not outlive the
        // panel.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Update_AllianceBuildMgr, Update_AllianceBuildMgr);
    }
    #endregion

    protected override void fillContent()
    {
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Update_AllianceBuildMgr, Update_AllianceBuildMgr);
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
        // Authority is read once, when the content is filled, so a rank change while the panel is
        // open is not reflected.
        if (FGetTableValue.Get_Alliance_Authority_string((AllianceRank)DataMgr.Instance.UserData.LeagueRank, "upgradebuilding") != "0")
        {
            m_Can_Upgrade_Anthority = true;
        }
        getChild("Top/lbl_Title").GetComponent<UILabel>().text = I18N.T("btn_union_build_manage");
        m_lbl_Level = getChild("Upper/Resource/btn_Grade/lbl_Count").GetComponent<UILabel>();
        m_lbl_Gold = getChild("Upper/Resource/btn_supplies/lbl_Count").GetComponent<UILabel>();
        m_lbl_Contract = getChild("Upper/Resource/btn_contract/lbl_Count").GetComponent<UILabel>();

        m_Grid = getChild("Mid/DragPanel/Grid").GetComponent<UIGrid>();
        m_Item = getChild("Mid/BuildListItem");
        m_Icon_Item = m_Item.FindChild("spr_Pic").GetComponent<UISprite>();
        m_Name_Item = m_Item.FindChild("TitleBg/Name").GetComponent<UILabel>();
        m_Des_Item = m_Item.FindChild("lbl_Content").GetComponent<UILabel>();
        m_Detials_Item = m_Item.FindChild("ButtonItem/btn_Detial").GetComponent<UIButton>();
        m_Detials_Item.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("army_details");
        m_Item.FindChild("ButtonItem/btn_Up/Label").GetComponent<UILabel>().text = I18N.T("28");

        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        getElement<UILabel>("Top/Btn_Charge/Label").text = DataMgr.Instance.UserData.Gold.ToString("N0");

        m_UpgradePop = getChild("UpgradePop");
        // Init_Pop hides the popup and binds its buttons before any row can trigger
        // Open_Upgrade_Pop.
        Init_Pop();
     
        // Must run before Init_Items, because the row checks compare costs with m_Level, m_Gold
        // and m_Contract.
        Update_Res_Count();
        Init_Items();
    }
    private void Update_Res_Count()
    {
        m_Level = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel;
        m_Gold = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold;
        m_Contract = DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract;

        m_lbl_Level.text = m_Level.ToString();
        m_lbl_Gold.text = UIUsefulTool.NumberFormat(m_Gold);
        m_lbl_Contract.text = UIUsefulTool.NumberFormat(m_Contract);
    }

    /// <summary>
    /// 初始化项目
    /// </summary>
    void Init_Items()
    {
        int _Level = 0;
        // Each building's current level is read from Build_Dic using the id from m_ids.
        League_Castle_Info info = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle;
        bool can_upgrade = true;
        for (int i = 0; i < m_ids.Length; i++)
        {
            can_upgrade = true;
            _Level = info.Build_Dic[m_ids[i]];
            // The template's icon, name and description are written before Instantiate, so each
            // clone carries that building's static content while the template itself is reused.
            m_Icon_Item.spriteName = FGetTableValue.Get_Union_Building_List(m_ids[i], "icon");
            m_Name_Item.text = I18N.T(FGetTableValue.Get_Union_Building_List(m_ids[i], "name"));
            m_Des_Item.text = I18N.T(FGetTableValue.Get_Union_Building_List(m_ids[i], "comment"));

            GameObject _go = Instantiate(m_Item.gameObject) as GameObject;
            UILabel _Tips = _go.transform.FindChild("lbl_Tips").GetComponent<UILabel>();
            UILabel _Level_L = _go.transform.FindChild("TitleBg/level").GetComponent<UILabel>();
            UIButton _Upgrade = _go.transform.FindChild("ButtonItem/btn_Up").GetComponent<UIButton>();
            UIButton _Detials = _go.transform.FindChild("ButtonItem/btn_Detial").GetComponent<UIButton>();

            AllianceBuildMgritem_Info temp = new AllianceBuildMgritem_Info(_go, _Level_L, _Tips, _Upgrade, _Detials);

            // isInit is true here so the click handlers are attached exactly once per row.
            Update_Item_Info(temp, _Level, i, true);
            UIUsefulTool.SetGridChild(_go, m_Grid.transform, true);
            Lis_Items.Add(temp);
        }
        m_Grid.Reposition();
        // Re-enables the grid component after Reposition.
        m_Grid.enabled = true;
    }

    /// <summary>
    /// 更新具体item
    /// </summary>
    /// <param name="_info"></param>
    void Update_Item_Info(AllianceBuildMgritem_Info _info, int _Level, int num, bool isInit)
    {
        // Checks run in order: league level above building level, then gold, then contract. The
        // first failure writes a red condition and disables upgrading. Costs are read from the
        // building's table using the current level as the row id.
        bool can_Upgrade = true;
        _info._Level.text = _Level.ToString();
        // Encodes "level_index", for example "4_2" for a level-4 building at index 2, which
        // Btn_Upgrade splits again.
        _info._Btn_Up.gameObject.name = string.Format("{0}_{1}", _Level, num);
        _info._Btn_Detial.gameObject.name = m_ids[num].ToString();
        long gold;
        if (m_Level > _Level)
        {
            gold = long.Parse(Get_String(_Level, "funds", m_Tables[num]));
            if (m_Gold >= gold)
            {
                // gold is reused here to hold the contract cost, so the union_67 message shows the
                // contract amount.
                gold = long.Parse(Get_String(_Level, "indenture", m_Tables[num]));
                if (m_Contract >= gold)
                {
                    _info._Condition.text = I18N.T("union_68");
                }
                else
                {
                    string condit = string.Format(I18N.T("union_67"), gold);
                    _info._Condition.text = string.Format("[{0}]{1}[-]", "FF2200", condit);
                    can_Upgrade = false;
                }
            }
            else
            {
                string condit = string.Format(I18N.T("union_66"), gold);
                _info._Condition.text = string.Format("[{0}]{1}[-]", "FF2200", condit);
                can_Upgrade = false;
            }

        }
        else
        {
            // Example: building level 5 with league level 5 gives union_65 formatted with 6,
            // followed by "(5/6)".
            string condit = string.Format(I18N.T("union_65"), _Level + 1);       
            _info._Condition.text =string.Format("[{0}]{1}({2}/{3})[-]", "FF2200",condit, _Level, _Level+1);
            can_Upgrade = false;
        }
        leagueBuild[_info._Btn_Detial.gameObject] = new League_Build_Info
        {
            _Level = _Level,_Type = (int)m_ids[num],
            id=(int)m_ids[num],
        };
        // onClick is assigned, not added, and refreshes pass false so the handlers are not reset
        // on each update.
        if (isInit) {
            UIEventListener.Get(_info._Btn_Up.gameObject).onClick = Btn_Upgrade;
            UIEventListener.Get(_info._Btn_Detial.gameObject).onClick = Btn_Detials;
        }
        // At level 21 or above this overrides any earlier condition text and always disables
        // upgrading.
        if (_Level >= 21)
        {
            can_Upgrade = false;
            _info._Condition.text = string.Format("[{0}]{1}[-]", "FF2200", I18N.T("magic_name_1"));
        }
        // The button is enabled only when every requirement passes and the rank has upgrade
        // authority.
        if (!can_Upgrade || !m_Can_Upgrade_Anthority)
        {
            _info._Btn_Up.isEnabled = false;
        }
        else
        {
            _info._Btn_Up.isEnabled = true;
        }
        return;
    }
    
    /// <summary>
    /// 更新数据
    /// </summary>
    void Update_Page()
    {
        // League gold is assumed to change after an upgrade; until it does, this re-checks every
        // 0.1 seconds. If gold never changes, the polling keeps rescheduling itself.
        if (m_Gold == DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold) {
            Invoke("Update_Page", 0.1f);
            return;
        }
        Update_Res_Count();
        League_Castle_Info info = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle;
        for (int i = 0; i < Lis_Items.Count; i++)
        {
            // Refreshes the existing rows in place instead of creating new ones.
            Update_Item_Info(Lis_Items[i], (info.Build_Dic[m_ids[i]]),i,false);
        }
    }

    void Update_AllianceBuildMgr(CoreEvent<bool> e) {
        // Waits 0.3 seconds before the first refresh attempt.
        Invoke("Update_Page", 0.3f);
    }
    #region 控件方法
    void Btn_Detials(GameObject go)
    {
        Log.E("点击的id为{0}", go.name);
        DataMgr.Instance.dasType = Des_Type.UnionBind;
        // The button GameObject is the key into leagueBuild, so this lookup only works for buttons
        // registered by Update_Item_Info.
        UIMgr.Instance.Open(EUIPage.UI_DetailList, leagueBuild[go]);
    }

    void Btn_Upgrade(GameObject go)
    {
        // LastIndexOf splits on the final underscore: for "4_2", _num is 1, which gives level 4
        // and index 2.
        int _num = go.name.LastIndexOf("_");
        Upgrade_Level = int.Parse(go.name.Substring(0, _num));
        Upgrade_Tag = int.Parse(go.name.Substring(_num +1));
        // Upgrade_Tag is kept in a field because Btn_Upgrade_Build later uses it to choose the
        // building id.
        Open_Upgrade_Pop(Upgrade_Tag, Upgrade_Level);
    }

    void Btn_ClosePanel()
    {
        Close();
    }
    #endregion


    #region 升级面板
    void Init_Pop()
    {
        m_UpgradePop.FindChild("temp_BG/PosName").GetComponent<UILabel>().text = I18N.T("union_69");
        m_UpgradePop.FindChild("upgradeButton/Label").GetComponent<UILabel>().text = I18N.T("28");
        m_UpgradePop.FindChild("CancleButton/Label").GetComponent<UILabel>().text = I18N.T("research_btn_2");
        m_Spr_Bg = m_UpgradePop.FindChild("temp_BG").GetComponent<UISprite>();
        m_Info_Contract = m_UpgradePop.FindChild("Info/Contract");
        m_lbl_Contract_Num = m_Info_Contract.FindChild("lbl_num").GetComponent<UILabel>();
        m_lbl_Gold_Num = m_UpgradePop.FindChild("Info/Gold/lbl_num").GetComponent<UILabel>();
        Btn_To_Upgrade = m_UpgradePop.FindChild("upgradeButton").GetComponent<UIButton>();
        m_lbl_Up_Des = m_UpgradePop.FindChild("Info/Label_Info").GetComponent<UILabel>();

        setButtonClickEvent(Btn_To_Upgrade, this, "Btn_Upgrade_Build");
        setButtonClickEvent(m_UpgradePop.FindChild("CancleButton").GetComponent<UIButton>(), this, "Btn_Cancle");
        setButtonClickEvent(m_UpgradePop.FindChild("PopBG").GetComponent<UIButton>(), this, "Btn_Cancle");
        // The popup stays hidden until Open_Upgrade_Pop shows it.
        m_UpgradePop.gameObject.SetActive(false);
    }

    void Open_Upgrade_Pop(int _Num, int _level)
    {
        // The message shows the target level, which is one above the current level.
        m_lbl_Up_Des.text = string.Format(I18N.T("union_70"), I18N.T(FGetTableValue.Get_Union_Building_List(m_ids[_Num], "name")), _level + 1);
        bool can_Up = true;
        // Costs are read again from the table and compared with live league data, not the cached
        // snapshot.
        long gold = long.Parse(Get_String(_level, "funds", m_Tables[_Num]));
        m_lbl_Gold_Num.text = string.Format("{0:N0}/{1:N0}", gold, DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_lbl_Gold_Num.color = Color.green;
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold < gold)
        {
            can_Up = false;
            m_lbl_Gold_Num.color = Color.red;
        }
        long contract = long.Parse(Get_String(_level, "indenture", m_Tables[_Num]));
        // A contract shortfall disables the button here; its label colour is set further down, and
        // only when the contract section is shown.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract < contract)
        {
            can_Up = false;
        }
        if (can_Up && m_Can_Upgrade_Anthority)
        {
            setButtonEnable(Btn_To_Upgrade, I18N.T("28"));
        }
        else
        {
            setButtonDisable(Btn_To_Upgrade, I18N.T("28"));
        }
        // A zero contract cost hides the contract section and shrinks the background from 427 to
        // 366 so the layout closes up.
        if (contract == 0)
        {
            m_Info_Contract.gameObject.SetActive(false);
            m_Spr_Bg.height = 366;
        }
        else {
            m_lbl_Contract_Num.color = (contract > DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract) ? Color.red : Color.green;
            m_lbl_Contract_Num.text = string.Format("{0:N0}/{1:N0}", contract, DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract);
            m_Info_Contract.gameObject.SetActive(true);
            m_Spr_Bg.height = 427;
        }
        m_UpgradePop.gameObject.SetActive(true);
    }

    void Btn_Cancle(GameObject go)
    {
        m_UpgradePop.gameObject.SetActive(false);
    }
    void Btn_Upgrade_Build(GameObject go)
    {
        // Sends the request for the building chosen by the last Btn_Upgrade click; the rows
        // refresh later through the update event, not here.
        NetMgr.Instance.NetMsgAllianceCastle.League_Building_Upgrade_Request(m_ids[Upgrade_Tag]);
        m_UpgradePop.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// 获得属性
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="key"></param>
    /// <param name="_Tabel"></param>
    /// <returns></returns>
    private string Get_String(int _id, string key, string _Tabel)
    {
        // The first argument is used as the table row id; the callers in this class pass a
        // building level.
        return ConfigMgr.Instance.getValue(_id, key, _Tabel);
    }
}

/// <summary>
/// Holds references to the widgets inside one cloned row so refreshes can update them without
/// searching the hierarchy again.
/// </summary>
public class AllianceBuildMgritem_Info
{
    public GameObject _Go;
    public UILabel _Level;
    /// <summary>
    /// Set from the row's lbl_Tips label and holds the requirement or status text.
    /// </summary>
    public UILabel _Condition;
    public UIButton _Btn_Up;
    public UIButton _Btn_Detial;
    public AllianceBuildMgritem_Info(GameObject g, UILabel l, UILabel c, UIButton b0, UIButton b1)
    {
        _Go = g;
        _Level = l;
        _Condition = c;
        _Btn_Up = b0;
        _Btn_Detial = b1;
    }
}
