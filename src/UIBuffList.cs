/*
 * Drives an NGUI buff screen with three levels, tracked in CurPanelIndex: a main list, a sliding
 * second list of sub-categories, and an item-use panel. In city mode (m_Data 0), SetMainInfo
 * groups the "buff_effect" config rows into categories and sub-categories, then sends a buff info
 * request. When EID_SetBuffList is raised with 0, rows and progress bars are built or refreshed
 * from DataMgr.Instance.Cur_City_Buffinfo. When it is raised with 1, the magic rows are built from
 * the same dictionary instead. Each EID_UpdateMagicBuff event then replaces or removes a single
 * magic row, found by its GameObject name, which is the buff id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using DG.Tweening;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class UIBuffList : UIBase
{
    private UILabel goldLabel;
    private UIButton m_Btn_Charge;
    /// <summary>
    /// One group of buff_effect rows sharing a groupid; bList holds its sub-categories and cObj its
    /// row in grid_main, created on first fill and reused after that.
    /// </summary>
    private class UIBuffCategory
    {
        public int cID;
        public string cNameKey;
        public string cExplKey;
        public string cIconKey;
        public string cQuality;
        public List<UIBuffInfo> bList;
        public GameObject cObj;

        //function:返回指定分类里的ID列表里是否存在参数对应的状态ID
        public bool ExistsEfID(int eID)
        {
            bool findID = false;
            for (int j = 0; j < bList.Count; j++)
            {
                if (bList[j].bEfID.Contains(eID))
                {
                    findID = true;
                    break;
                }
            }

            return findID;
        }
    }

    /// <summary>
    /// One sub-category inside a group: all buff_effect rows with the same groupid and categoryid
    /// share one instance, and bEfID collects their row keys.
    /// </summary>
    private class UIBuffInfo
    {
        public int bEfType;
        public string bNameKey;
        public string bIconKey;
        public string bExplKey;
        public string bFunType;
        public string cQuality;
        /// <summary>
        /// Ids are kept in config table enumeration order, and the first one found in the current
        /// buff dictionary decides which timer a row shows.
        /// </summary>
        public List<int> bEfID;
        public GameObject bObj;
    }



    private readonly string UIAssetName = "BuffListUI";
    private UILabel lbl_mainTitle;
    private UIButton btn_return;
    private UIButton btnRecord;
    private UILabel lblRecord;
    private UITable grid_main;
    private UITable grid_second;
    private GameObject itemPanel;
    private UIGrid grid_Item;
    private UISprite itemPan_Bg;
    private UIPanel itemPan_Pan;

    private List<UIBuffCategory> BuffCateList;
    private GameObject item_CBuffView;
    private GameObject item_MBuffView;
    private GameObject item_Split;
    /// <summary>
    /// Set while the second list is shown so that a refresh event can rebuild it; cleared when
    /// returning to the main list.
    /// </summary>
    private UIBuffCategory CurSelBuffCate;
    /// <summary>
    /// Set while the item panel is open so that a refresh can reopen it with new data;
    /// CloseItemPanel clears it.
    /// </summary>
    private UIBuffInfo Curbuff;
    private UISprite mainList;
    private UISprite soundList;
    private Transform gainMagic;
    private Transform debuffMagic;

    private int CurPanelIndex = 1; //1为主界面 2为城市具体分类状态 3为物品使用界面
    /// <summary>
    /// Read by ReSetGridMain, which lifts the split line by this amount and the rows after it by
    /// twice this amount.
    /// </summary>
    private int offSet = 64;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The prefab named by UIAssetName is loaded from the "ui.ab" bundle, and onLoadRes is
        // passed as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab",UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // The int payload selects which list to fill: 0 for city, 1 for magic. Every subscription
        // here has a matching removal in removeEventListener.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_SetBuffList, OnSetCityBuffCateItem);
        EventMgr.Instance.AddEventListener<Buffinfo>(ECoreEventType.EID_UpdateMagicBuff, OnUpdateMagicItem);
        EventSysteam.UpdateUserGold += ShowGold;
        EventSysteam.OnUpdateBuffList += OnUpdateBuffList;
    }

    protected override void fillContent()
    {
        // InitFields must run first, because SetMainInfo writes lbl_mainTitle. m_Data is unboxed
        // as int, so the caller has to pass an int.
        InitFields();
        SetMainInfo((int)m_Data);
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_SetBuffList, OnSetCityBuffCateItem);
        EventMgr.Instance.RemoveEventListener<Buffinfo>(ECoreEventType.EID_UpdateMagicBuff, OnUpdateMagicItem);
        EventSysteam.UpdateUserGold -= ShowGold;
        EventSysteam.OnUpdateBuffList -= OnUpdateBuffList;
    }

    protected override void afterFillContent()
    {

    }

    /// <summary>
    /// Drops the element references and empties BuffCateList, so a later fill rebuilds the
    /// categories from config because InitBuffTable_City recreates the list when it is null.
    /// </summary>
    public override void Dispose()
    {
        lbl_mainTitle = null;
        btn_return = null;
        grid_main = null;
        grid_second = null;
        itemPanel = null;
        grid_Item = null;
        itemPan_Bg = null;
        itemPan_Pan = null;
        item_CBuffView = null;
        item_MBuffView = null;
        item_Split = null;

        if (BuffCateList != null)
        {
            BuffCateList.Clear();
        }
        BuffCateList = null;
        base.Dispose();
    }

    #region 初始化

    /// <summary>
    /// Looks up every widget by its path under this UI's root, and wires the buttons to handler
    /// methods given by name.
    /// </summary>
    private void InitFields()
    {
        m_Btn_Charge = getElement<UIButton>("Top/Btn_Charge");
        goldLabel = getElement<UILabel>(m_Btn_Charge.transform, "Label");
        setButtonClickEvent(m_Btn_Charge, this, "BtnGold_View");
        // Gives the gold label its first text; the charge button then stays hidden until the item
        // panel opens.
        ShowGold(0);
        m_Btn_Charge.gameObject.SetActive(false);

        lbl_mainTitle = getElement<UILabel>("Top/TopBg/Label");
        btn_return = getElement<UIButton>("Top/Btn_Return");

        btnRecord = getElement<UIButton>("Record/Btn");
        lblRecord = getElement<UILabel>(btnRecord.transform, "Lbl");
        lblRecord.text = I18N.T("buff_5");

        //大类列表
        grid_main = getElement<UITable>("Mid/List/BuffPanel/Grid");
        mainList = getElement<UISprite>("Mid/List");
        //子分类列表
        soundList = getElement<UISprite>("Mid/Second");
        grid_second = getElement<UITable>("Mid/Second/BuffPanel/Grid");
        //物品使用界面
        itemPanel = getChild("UseItem").gameObject;
        grid_Item = getElement<UIGrid>(itemPanel.transform, "ItemPanel/Grid");
        itemPan_Bg = getElement<UISprite>(itemPanel.transform, "bg_Item");
        itemPan_Pan = getElement<UIPanel>(itemPanel.transform, "ItemPanel");

        // These two header objects act as templates that SetMagicBuffItem clones above the gain
        // group and the debuff group.
        gainMagic = getElement<Transform>("top_info");
        debuffMagic = getElement<Transform>("top_info2");

        //item用来复制用的prefab
        item_CBuffView = getChild("View_City").gameObject;
        item_MBuffView = getChild("View_Magic").gameObject;
        item_Split = getChild("SplitLine").gameObject;
        getElement<UILabel>(gainMagic, "Lbl_title").text = I18N.T("buff_1");
        getElement<UILabel>(debuffMagic, "Lbl_title").text = I18N.T("buff_2");


        // Handlers are bound by method name as a string, so renaming BtnEvent_Return or
        // BtnEvent_Record also needs these strings changed.
        setButtonClickEvent(btn_return, this, "BtnEvent_Return");
        setButtonClickEvent(btnRecord, this, "BtnEvent_Record");
    }
    #endregion

    #region 基础显示
    /// <summary>
    /// The shown amount always comes from DataMgr's user data, so the argument only satisfies the
    /// event signature. "{0:N0}" adds group separators with no decimals, for example 1234567
    /// becomes "1,234,567" under an English culture.
    /// </summary>
    void ShowGold(int gold)
    {
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }
    #endregion

    #region 数据列表更新
    /// <summary>
    /// Clears grid_main and rebuilds it through SetMainInfo, which also sends a new request.
    /// </summary>
    private void OnUpdateBuffList()
    {
        //1.主要是为了按类型显示后，使用完buff后直接刷新
        //2.为了显示到期自动关闭的buff
        for (int i = grid_main.transform.childCount - 1; i >= 0; i--)
        {
            // A destroyed row compares equal to null in Unity, so the cObj references left in
            // BuffCateList test as null and SetCityBuffCateItem creates fresh rows.
            UnityEngine.Object.DestroyImmediate(grid_main.transform.GetChild(i).gameObject);
        }


        SetMainInfo((int)m_Data);
    }
    #endregion

    #region 加成状态界面 主页表格 分类列表

    //魔法部分表格信息  2016-3-24
    //设置魔法部分的buff信息
    private void InitMagicGrid()
    {
    }

    /// <summary>
    /// Builds the category tree from every buff_effect row keyed by effect id. Rows with groupid 0
    /// are skipped. For example, rows 101 and 102 with groupid 3 and categoryid "atk", plus row 103
    /// with groupid 3 and "def", give one category with cID 3 holding "atk" [101,102] and "def"
    /// [103]. The name, icon and description of a category come from the first row seen for that
    /// group.
    /// </summary>
    private void InitBuffTable_City()
    {
        Dictionary<string, Dictionary<string, string>> tab = ConfigMgr.Instance.getTable("buff_effect");
        if (tab == null)
        {
            return;
        }
        Dictionary<string, string> curItem = null;
        // Keys are copied so they can be indexed; their order sets the order of categories on
        // screen.
        List<string> bef_ID = new List<string>(tab.Keys);
        int bef_GID = 0;
        bool findThesame = false;
        bool find_categoryid = false;
        for (int i = 0; i < bef_ID.Count; i++)
        {
            curItem = tab[bef_ID[i]];
            // int.Parse throws on a missing or non-numeric groupid, which stops the whole build.
            bef_GID = int.Parse(curItem["groupid"]);
            if (bef_GID == 0)
            {
                continue;
            }

            if (BuffCateList == null)
            {
                BuffCateList = new List<UIBuffCategory>();
            }

            findThesame = false;
            //如果已经有同样groupID的类别 则要在该类别下的Buffinfo list后附加新的buff
            for (int j = 0; j < BuffCateList.Count; j++)
            {
                if (BuffCateList[j].cID == bef_GID)
                {
                    findThesame = true;
                    // Reset for each matching category so that a categoryid found in an earlier
                    // group cannot count here.
                    find_categoryid = false;
                    //同路分类下的 如果有相同的BuffType的 只在Bef_ID后增加ID
                    for (int k = 0; k < BuffCateList[j].bList.Count; k++)
                    {
                        if (BuffCateList[j].bList[k].bFunType == curItem["categoryid"])
                        {
                            find_categoryid = true;
                            BuffCateList[j].bList[k].bEfID.Add(int.Parse(bef_ID[i]));
                            break;
                        }
                    }

                    //同样大类下 不存在该功能分类ID 则添加这个Buff到该大类
                    if (!find_categoryid)
                    {
                        UIBuffInfo buff = new UIBuffInfo();
                        buff.bEfType = int.Parse(curItem["type"]);
                        buff.bNameKey = curItem["categoryname"];
                        buff.bExplKey = curItem["categorydescription"];
                        buff.bIconKey = curItem["categoryicon"];
                        buff.cQuality = curItem["color"];
                        buff.bFunType = curItem["categoryid"];//用于判断是否是瞬间类型
                        buff.bEfID = new List<int>();
                        buff.bEfID.Add(int.Parse(bef_ID[i]));
                        BuffCateList[j].bList.Add(buff);
                    }
                    // Groupids are unique in BuffCateList, so the search ends after the first
                    // matching category.
                    break;
                }
            }



            //不存在相同cateid的 新添加一大种类
            if (!findThesame)
            {
                UIBuffCategory cate = new UIBuffCategory();
                cate.cID = int.Parse(curItem["groupid"]);
                cate.cNameKey = curItem["grouidname"];
                cate.cExplKey = curItem["grouiddescription"];
                cate.cQuality = curItem["color"];
                cate.cIconKey = curItem["grouidicon"];
                cate.bList = new List<UIBuffInfo>();
                UIBuffInfo buff = new UIBuffInfo();
                buff.bEfType = int.Parse(curItem["type"]);
                buff.bNameKey = curItem["categoryname"];
                buff.bExplKey = curItem["categorydescription"];
                buff.bIconKey = curItem["categoryicon"];
                buff.bFunType = curItem["categoryid"];
                buff.cQuality = curItem["color"];
                buff.bEfID = new List<int>();
                buff.bEfID.Add(int.Parse(bef_ID[i]));
                cate.bList.Add(buff);
                BuffCateList.Add(cate);
            }
        }
    }
    #endregion

    #region 加成状态界面 主页按钮响应 分类响应
    /// <summary>
    /// Type 0 builds the city categories and type 1 the magic list, then sends the request with the
    /// same type. The rows themselves are built in OnSetCityBuffCateItem when EID_SetBuffList is
    /// raised with the matching value. Any other type leaves the title unchanged and sends nothing.
    /// </summary>
    private void SetMainInfo(int type)
    {
        if (type == 0)
        {
            lbl_mainTitle.text = I18N.T("btn_city_24");
            InitBuffTable_City();
            NetMgr.Instance.UINetCastleMsg.Send_Get_BuffInfo_Request(DataMgr.CCastleGuid, 0, 0);//0代表城市
        }
        else if (type == 1)
        {
            lbl_mainTitle.text = I18N.T("btn_city_25");
            InitMagicGrid();
            NetMgr.Instance.UINetCastleMsg.Send_Get_BuffInfo_Request(DataMgr.CCastleGuid, 1, 0);//1代表魔法
        }
    }

    //主页按钮响应
    private void BtnEvent_Return()
    {
        // Goes back one level. At level 1 the whole UI closes, and at level 3 only the item panel
        // closes, returning to level 2.
        switch (CurPanelIndex)
        {
            case 1:
                Close();
                DataMgr.Instance.CloseSpacePage();
                break;
            case 2:
                // The main list tweens back to x 0 and the second list slides right by its own
                // width, both over 0.2 seconds.
                mainList.transform.DOLocalMoveX(0, 0.2f);
                soundList.transform.DOLocalMoveX(soundList.localSize.x, 0.2f);
                CurSelBuffCate = null;
                CurPanelIndex = 1;
                //这里主要是由于挪走soundtable要重建 所以在这里将其清理下
                grid_second.transform.RemoveAllChildImmediate();
                break;
            case 3:
                // The top timer is stopped before the panel hides, so it does not keep running
                // while hidden.
                mProgressBar bar = getElement<mProgressBar>(itemPanel.transform, "TopTips/Top/ProgressBar");
                bar.StopMoveBar();
                bar.StopCalculateTime();
                CloseItemPanel();
                break;
            default:
                Log.E("error!");
                break;
        }
    }

    void BtnEvent_Record()
    {
        UIMgr.Instance.Open(EUIPage.UI_Spell_record);
    }

    /// <summary>
    /// Fills the second list first, then places it one width to the right and slides both lists.
    /// With a width of 600, the second list moves from x 600 to 0 while the main list moves from 0
    /// to -600.
    /// </summary>
    void BtnEvent_BuffDetail(UIBuffCategory cate)
    {
        SetCitySubCateBuffItem(cate.bList);
        soundList.transform.localPosition = new Vector3(soundList.localSize.x, 0, 0);
        mainList.transform.DOLocalMoveX(-mainList.localSize.x, 0.2f);
        soundList.transform.DOLocalMoveX(0, 0.2f);
        CurPanelIndex = 2;//二级城市buff界面
        m_Btn_Charge.gameObject.SetActive(false);
        CurSelBuffCate = cate;
    }
    #endregion

    #region 加成状态界面 添加数据
    /// <summary>
    /// For city data the refresh goes down the levels: categories, then the open second list, then
    /// the open item panel, so every visible level shows the new buff dictionary.
    /// </summary>
    void OnSetCityBuffCateItem(CoreEvent<int> type)
    {
        if (type.Data == 0)
        {
            SetCityBuffCateItem();
            //如果是刷新则需要刷新第子列表
            if (CurSelBuffCate != null)
            {
                SetCitySubCateBuffItem(CurSelBuffCate.bList);
            }
            //如果打开了盾牌道具
            if (Curbuff != null)
            {
                BtnEventGetItem(Curbuff);
            }
        }
        else if (type.Data == 1)
        {
            SetMagicBuffItem();
        }
    }

    //添加城市buff分类的item  2016-3-25
    private void SetCityBuffCateItem()
    {
        Dictionary<uint, Buffinfo> curBuffInfo = DataMgr.Instance.Cur_City_Buffinfo;
        List<uint> bID = new List<uint>(curBuffInfo.Keys);
        Buffinfo curItemL = null;
        GameObject curItem = null;
        if (BuffCateList == null)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "magic_info", false, -150);
            return;
        }
        //初始化表格
        for (int i = 0; i < BuffCateList.Count; i++)
        {
            if (BuffCateList[i].cObj == null)
            {
                curItem = GameObject.Instantiate(item_CBuffView) as GameObject;
                //设置icon图切换不再用panel设置 而使用spr
                getElement<UISprite>(curItem.transform, "spr_Pic").spriteName = BuffCateList[i].cIconKey;
                getElement<UISprite>(curItem.transform, "bg_Pic").spriteName = Utils.GetQ(BuffCateList[i].cQuality);
                getElement<UILabel>(curItem.transform, "lbl_Name").text = I18N.T(BuffCateList[i].cNameKey);
                getElement<UILabel>(curItem.transform, "lbl_Exp").text = I18N.T(BuffCateList[i].cExplKey);
                // A local copy is captured so each click handler keeps its own category; capturing
                // i would give every handler the loop variable's final value.
                UIBuffList.UIBuffCategory buffInfo = BuffCateList[i];
                UIEventListener.Get(getElement<Transform>(curItem.transform, "bg").gameObject).onClick = (GameObject go) =>
                {
                    BtnEvent_BuffDetail(buffInfo);
                };
                BuffCateList[i].cObj = curItem;
                UIUsefulTool.SetGridChild(curItem, grid_main.transform);
            }
            else
            {
                curItem = BuffCateList[i].cObj;
            }
            // The bar is stopped and hidden first, so a category whose buffs have ended shows no
            // timer after a refresh.
            var bar = getElement<mProgressBar>(curItem.transform, "ProgressBar");
            bar.StopMoveBar();
            bar.StopCalculateTime();
            bar.gameObject.SetActive(false);
            //新条件下 刷新所有item显示
            for (int j = 0; j < bID.Count; j++)
            {
                if (BuffCateList[i].ExistsEfID((int)bID[j]))
                {
                    curItemL = curBuffInfo[bID[j]];
                    bar.gameObject.SetActive(true);
                    bar.CreatEffectBar(TimeBarMode.Buff, 360, curItemL);
                    break;
                }
            }
        }
        // Asks the NGUI table to lay out its children again on its next update, instead of at
        // once.
        grid_main.repositionNow = true;
    }

    /// <summary>
    /// Makes two passes over the same buff keys. Type 1 rows go under a cloned gain header, then
    /// type 0 and type 2 rows go under a cloned debuff header. The counters only make sure each
    /// header is added once, before its first row. Buffs with any other buff_Type get no row.
    /// </summary>
    private void SetMagicBuffItem()
    {
        Dictionary<uint, Buffinfo> curBuffInfo = DataMgr.Instance.Cur_City_Buffinfo;
        List<uint> bID = new List<uint>(curBuffInfo.Keys);
        if (bID == null || bID.Count <= 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(bID.Count, "magic_info", false, -150);
            return;
        }
        int giantCount = 0, debuffCount = 0;
        for (int i = 0; i < bID.Count; i++)
        {
            if (curBuffInfo[bID[i]].buff_Type == 1)
            {
                GameObject mainGO;
                if (giantCount == 0)
                {
                    mainGO = GameObject.Instantiate(gainMagic.gameObject) as GameObject;
                    UIUsefulTool.SetGridChild(mainGO, grid_main.transform);
                    giantCount++;
                }


                GameObject obj = SetMagicItem(curBuffInfo[bID[i]]);
                UIUsefulTool.SetGridChild(obj, grid_main.transform);
            }
        }
        for (int i = 0; i < bID.Count; i++)
        {
            if (curBuffInfo[bID[i]].buff_Type == 0 ||
               curBuffInfo[bID[i]].buff_Type == 2)
            {
                GameObject mainGO;
                if (debuffCount == 0)
                {
                    mainGO = GameObject.Instantiate(debuffMagic.gameObject) as GameObject;
                    UIUsefulTool.SetGridChild(mainGO, grid_main.transform);
                    debuffCount++;
                    // The tip shows while the button is held and hides on release. Its position is
                    // the button's screen point moved 25 left and 10 up.
                    UIEventListener.Get(getElement<Transform>(mainGO.transform, "Btn_Tips").gameObject).onPress = (GameObject go, bool state) =>
                    {
                        Vector2 pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                        pos.x -= 25;
                        pos.y += 10;
                        UIMgr.Instance.ExplainTips(I18N.T("buff_4"), state, pos);
                    };
                }
                GameObject obj = SetMagicItem(curBuffInfo[bID[i]]);
                UIUsefulTool.SetGridChild(obj, grid_main.transform);
            }
        }

        grid_main.repositionNow = true;
    }

    /// <summary>
    /// Waits one fixed update, then lifts the split line by offSet and every grid_main child from
    /// lineIndex onward by twice offSet. With offSet 64, a child at y -300 moves to -172.
    /// </summary>
    IEnumerator ReSetGridMain(int lineIndex)
    {
        yield return new WaitForFixedUpdate();
        Vector3 offPos = item_Split.transform.localPosition;
        item_Split.transform.localPosition = new Vector3(offPos.x, offPos.y + offSet, offPos.z);
        for (int i = lineIndex; i < grid_main.transform.childCount; ++i)
        {
            offPos = grid_main.transform.GetChild(i).localPosition;
            grid_main.transform.GetChild(i).localPosition = new Vector3(offPos.x, offPos.y + offSet * 2, offPos.z);
        }
    }

    /// <summary>
    /// Builds one magic row. It is named with the buff id so DeleteMgaicItem can find and replace
    /// it later. Texts use NGUI colour tags, and the position is also underlined. Clicking the
    /// position calls BtnEventGotoMap, by name, with the buff's K, X and Y.
    /// </summary>
    private GameObject SetMagicItem(Buffinfo buff)
    {
        Dictionary<string, Dictionary<string, string>> tab_Effect = ConfigMgr.Instance.getTable("buff_effect");
        GameObject obj = GameObject.Instantiate(item_MBuffView) as GameObject;
        obj.name = buff.buff_id.ToString();
        //设置icon图切换不再用panel设置 而使用spr
        UIUsefulTool.Set_Magic_Buff_Icon(obj.transform, buff.buff_id);
        getElement<UILabel>(obj.transform, "lbl_Name").text = I18N.T(tab_Effect[buff.buff_id.ToString()]["categoryname"]);
        string str = string.Empty;
        //新建时间buff特殊处理
        if (buff.buff_id != 10100)
        {
            // The magic_exp key combines id and level as id * 1000 + level; for example, id 12 at
            // level 3 reads key 12003.
            string bfvalue = ConfigMgr.Instance.getValue((int)buff.buff_id * 1000 + buff.buff_level, "change", "magic_exp");
            str = string.Format(I18N.T(FGetTableValue.Get_magic_skill_Str(buff.buff_id, "key_description")), GetAttribute((int)buff.buff_id, bfvalue, buff.buff_level));
        }
        else
        {
            str = I18N.T(tab_Effect[buff.buff_id.ToString()]["description"]);
        }
        getElement<UILabel>(obj.transform, "lbl_Exp").text = string.Format("[000000]{0}[-]", str);
        getElement<UILabel>(obj.transform, "lbl_Peop").text = buff.userName.ToString();
        UILabel Lbl_Pos = getElement<UILabel>(obj.transform, "lbl_Pos");
        Lbl_Pos.text = string.Format("[0a28b6][u]{0}[/u][-]", UIUsefulTool.FormatKXYPos(buff.Pos_K, buff.Pos_X, buff.Pos_Y));
        setButtonClickEvent(getElement<UIButton>(obj.transform, "lbl_Pos"), this, "BtnEventGotoMap", buff.Pos_K, buff.Pos_X, buff.Pos_Y);

        var bar = getElement<mProgressBar>(obj.transform, "ProgressBar");
        bar.gameObject.SetActive(true);
        bar.CreatEffectBar(TimeBarMode.Magic, 316, buff);
        return obj;
    }

    //添加城市buff分类的item  2016-3-25
    private void SetCitySubCateBuffItem(List<UIBuffInfo> bList)
    {
        Dictionary<uint, Buffinfo> curBuffInfo = DataMgr.Instance.Cur_City_Buffinfo;
        GameObject curItem = null;
        if (bList == null || bList.Count <= 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "magic_info", false, -150);
            return;
        }

        //初始化表格
        for (int i = 0; i < bList.Count; i++)
        {
            if (bList[i].bObj == null)
            {
                curItem = GameObject.Instantiate(item_CBuffView) as GameObject;
                //设置icon图切换不再用panel设置 而使用spr
                getElement<UISprite>(curItem.transform, "spr_Pic").spriteName = bList[i].bIconKey;
                getElement<UISprite>(curItem.transform, "bg_Pic").spriteName = Utils.GetQ(bList[i].cQuality);
                getElement<UILabel>(curItem.transform, "lbl_Name").text = I18N.T(bList[i].bNameKey);
                getElement<UILabel>(curItem.transform, "lbl_Exp").text = I18N.T(bList[i].bExplKey);
                UIBuffList.UIBuffInfo buffInfo = bList[i];
                UIEventListener.Get(getElement<Transform>(curItem.transform, "bg").gameObject).onClick = (GameObject go) =>
                {
                    BtnEventGetItem(buffInfo);
                };
                bList[i].bObj = curItem;
                //新UI下改小格子尺寸
                curItem.transform.Find("bg").GetComponent<UISprite>().SetAnchor(grid_second.transform.parent.gameObject, 15, 0, -15, 0);
                curItem.transform.Find("bg").GetComponent<UISprite>().topAnchor.target = null;
                curItem.transform.Find("bg").GetComponent<UISprite>().bottomAnchor.target = null;
                UIUsefulTool.SetGridChild(curItem, grid_second.transform);
            }
            else
            {
                curItem = bList[i].bObj;
            }
            var bar = getElement<mProgressBar>(curItem.transform, "ProgressBar");

            int efID = 0;
            for (int k = 0; k < bList[i].bEfID.Count; k++)
            {
                if (curBuffInfo.ContainsKey((uint)bList[i].bEfID[k]))
                {
                    efID = bList[i].bEfID[k];
                    break;
                }
            }
            if (efID == 0)
            {
                bar.gameObject.SetActive(false);
            }
            else
            {
                bar.gameObject.SetActive(true);
                bar.CreatEffectBar(TimeBarMode.Buff, 360, curBuffInfo[(uint)efID]);
            }

        }
        // Lays the second list out at once instead of waiting for the next update.
        grid_second.Reposition();
    }

    /// <summary>
    /// Stores the sub-category in Curbuff so a refresh can reopen this panel. It then picks one of
    /// two layouts: without an active buff, the top tips are hidden and the background grows to
    /// 1030 with the grid at y 400. With an active buff, the tips show its timer, name and
    /// description, the background is 930, and the grid sits at y 255.
    /// </summary>
    private void BtnEventGetItem(UIBuffInfo buff)
    {
        Curbuff = buff;
        int efID = 0;
        Dictionary<uint, Buffinfo> curBuffInfo = DataMgr.Instance.Cur_City_Buffinfo;
        for (int k = 0; k < buff.bEfID.Count; k++)
        {
            if (curBuffInfo.ContainsKey((uint)buff.bEfID[k]))
            {
                efID = buff.bEfID[k];
                break;
            }
        }

        if (efID == 0)
        {
            getChild(itemPanel.transform, "TopTips/Top").gameObject.SetActive(false);
            itemPan_Pan.SetAnchor(itemPanel.gameObject, 0, 15, 0, -95);
            itemPan_Bg.transform.localPosition = new Vector3(0, -40, 0);
            itemPan_Bg.height = 1030;
            grid_Item.transform.localPosition = new Vector3(0, 400, 0);
        }
        else
        {
            getChild(itemPanel.transform, "TopTips/Top").gameObject.SetActive(true);
            itemPan_Pan.SetAnchor(itemPanel.gameObject, 0, 15, 0, -110);
            itemPan_Bg.transform.localPosition = new Vector3(0, -95, 0);
            itemPan_Bg.height = 930;
            grid_Item.transform.localPosition = new Vector3(0, 255, 0);
            Buffinfo b_efect = curBuffInfo[(uint)efID];
            mProgressBar bar = getElement<mProgressBar>(itemPanel.transform, "TopTips/Top/ProgressBar");
            bar.CreatEffectBar(TimeBarMode.Buff, 300, b_efect, true);
            UILabel lbl_Name = getElement<UILabel>(itemPanel.transform, "TopTips/Top/Lbl_name");
            lbl_Name.text = I18N.T(FGetTableValue.Get_Buff_Effect_Str(b_efect.buff_id, "key_name"));
            UILabel lbl_Info = getElement<UILabel>(itemPanel.transform, "TopTips/Top/Lbl_info");
            lbl_Info.text = string.Format(I18N.T("system_4"), I18N.T(FGetTableValue.Get_Buff_Effect_Str(b_efect.buff_id, "description")));
            UIUsefulTool.Set_Magic_Buff_Icon(itemPanel.transform.FindChild("TopTips/Top"), b_efect.buff_id);
        }

        // Old item entries are removed before OpenItemPanel fills the grid again.
        grid_Item.transform.RemoveAllChildImmediate();
        // The prompt text is passed only when an effect in this sub-category is active.
        OpenItemPanel(buff.bFunType, efID > 0 ? I18N.T("buff_prompt") : string.Empty);
    }
    #endregion

    #region 添加加成状态界面 物品使用页面

    /// <summary>
    /// Switches to level 3 and shows the charge button. For "event_buff" no items are listed, and
    /// the empty page shows unless the world boss response exists with state 2 and time left. Any
    /// other function type asks ItemMgr to fill grid_Item, and a null or empty result shows the
    /// empty page.
    /// </summary>
    private void OpenItemPanel(string funType, string tips)
    {
        itemPanel.SetActive(true);
        CurPanelIndex = 3;//三级物品使用界面
        m_Btn_Charge.gameObject.SetActive(true);
        if (funType != "event_buff")
        {
            List<UIItem> items = ItemMgr.Instance.GetItemObjList (funType, grid_Item, "{}", tips);
            if (items == null || items.Count <= 0)
            {
                DataMgr.Instance.whetherOpenSpacePage(0, "btn_city_28", true, -110);
            }
        }
        else
        {
            if (TickMgr.Instance.WorldBossStateResponse == null ||
                TickMgr.Instance.WorldBossStateResponse.state != 2 ||
                TickMgr.Instance.WorldBossStateResponse.left_time <= 0)
            {
                DataMgr.Instance.whetherOpenSpacePage(0, "btn_city_42", true, -110);
            }
        }
    }

    /// <summary>
    /// Reverses OpenItemPanel and also closes any empty page it may have opened.
    /// </summary>
    private void CloseItemPanel()
    {
        Curbuff = null;
        itemPanel.SetActive(false);
        CurPanelIndex = 2;//二级城市buff界面
        m_Btn_Charge.gameObject.SetActive(false);
        DataMgr.Instance.CloseSpacePage();
    }



    #endregion
    //激活坐标
    public void BtnEventGotoMap(uint kid, int _x, int _y)
    {
        Close();
        UnityEngineExtends.Click_Btn_GotoTar(kid, _x, _y,true);//坐标点击
    }

    #region Buff状态刷新相关
    void OnUpdateMagicItem(CoreEvent<Buffinfo> buff)
    {
        UpdateMagicItem(buff.Data);
    }
    //1.魔法状态刷新
    void UpdateMagicItem(Buffinfo buff)
    {
        if ((int)m_Data == 0)
        {
            return;
        }
        if (buff.left_time > 0)
        {
            //更新
            DeleteMgaicItem(buff.buff_id.ToString());
            GameObject obj = SetMagicItem(buff);
            UIUsefulTool.SetGridChild(obj, grid_main.transform);
        }
        else
        {
            //主线格子没有buff的话 则删除这一条item
            DeleteMgaicItem(buff.buff_id.ToString());
        }
        grid_main.repositionNow = true;
    }

    //删除主list的相关
    void DeleteMgaicItem(string mID)
    {
        for (int i = 0; i < grid_main.transform.childCount; i++)
        {
            if (grid_main.transform.GetChild(i).name == mID)
            {
                GameObject.DestroyImmediate(grid_main.transform.GetChild(i).gameObject);
                break;
            }
        }
    }
    #endregion

    #region 显示属性 使用物品
    /// <summary>
    /// A change value other than "0" is returned as it is. For "0", value_1 is read from magic_exp
    /// under the same id * 1000 + level key and formatted as a time. int.Parse throws if value_1 is
    /// not numeric.
    /// </summary>
    string GetAttribute(int _id, string _change, int _level)
    {
        if (_change != "0")
        {
            return string.Format("{0}", _change);
        }
        else
        {
            return UnityEngineExtends.Convert_time(int.Parse(ConfigMgr.Instance.getValue(_id * 1000 + _level, "value_1", "magic_exp")));
        }
    }

    /// <summary>
    /// Bound by name to the charge button shown on the item panel.
    /// </summary>
    void BtnGold_View()
    {
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List);
    }
    #endregion
}

/// <summary>
/// Plain holder of a type name, a count and a value string, with no behaviour of its own.
/// </summary>
public class DetailAttrMsg
{
    public string type;
    public int attNum;
    public string value;
}
