/*
 * Builds a march-management screen with one collapsible section per castle, each listing a card
 * for every bar in that castle's march time queue. Open loads the "marchListUI" asset. fillContent
 * runs InitPage, which caches the templates and sets static texts, and then InitParentItem, which
 * clones one section per castle; afterFillContent then fills the sections through SetParentItem
 * and SetMarchItem. mItemList links each march ID to its card and BarInfo, so button handlers and
 * the add and delete events can find a card again. Buttons are bound to handler methods by their
 * string names, so renaming a BtnEvent_ method silently breaks its button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Screen class; the overridden hooks below are called by UIBase.
/// </summary>
public class UImarchList : UIBase
{
    /// <summary>
    /// Record for one rendered card. SetMarchItem adds it, DeleteMarchItem removes it, and
    /// GetItemInfo searches for it by marchID.
    /// </summary>
    class MarItem
    {
        public ulong marchID;
        public BarInfo marchBar;
        public GameObject marchItem;
    }
    /// <summary>
    /// Header height of a castle section; RefreshParentHeight adds it to the stacked card heights.
    /// </summary>
    private const int PareHeight = 60;
    /// <summary>
    /// Width passed to every time and number progress bar on a card.
    /// </summary>
    private const int BarLenght = 498;
    /// <summary>
    /// Template card cloned once per march by SetMarchItem.
    /// </summary>
    private GameObject MarchItem = null;
    /// <summary>
    /// Template section cloned once per castle by InitParentItem.
    /// </summary>
    private GameObject ParentItem = null;
    /// <summary>
    /// Holds one child per castle, named by the castle GUID. SetParentItem and UpdateParentTitleNum
    /// read those names back with uint.Parse, so a child with a non-numeric name would throw there.
    /// </summary>
    private UITable ParentGrid = null;

    private GameObject DetailPanel = null;
    /// <summary>
    /// Row template for the army detail list. lbl_Name and lbl_Num live on this template, so
    /// InitDetailInfo writes into them before each clone.
    /// </summary>
    private GameObject DetailItem = null;
    private UILabel lbl_Name = null;
    private UILabel lbl_Num = null;
    private Transform DetailGrid = null;

    private readonly string UIAssetName = "marchListUI";
    /// <summary>
    /// Section name to computed pixel height; only RefreshParentHeight writes it.
    /// </summary>
    private Dictionary<string, int> ParentHeight = new Dictionary<string, int>();

    /// <summary>
    /// Every card currently built, in creation order.
    /// </summary>
    private List<MarItem> mItemList = new List<MarItem>();
    /// <summary>
    /// Opens the base UI, then requests the screen asset from the "ui.ab" bundle with onLoadRes as
    /// the callback.
    /// </summary>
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
        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_MarchListDelete, OnDeleteMarchItem);
        EventMgr.Instance.AddEventListener<BarInfo>(ECoreEventType.EID_MarchListAdd, OnAddMarchItem);
    }
    /// <summary>
    /// InitPage must run first, because InitParentItem clones the ParentItem template and fills
    /// ParentGrid, both of which InitPage looks up.
    /// </summary>
    protected override void fillContent()
    {
         InitPage();
         InitParentItem();
    }
    /// <summary>
    /// Localized texts are assigned in InitPage instead.
    /// </summary>
    protected override void handleLanguage()
    {
        
    }
    /// <summary>
    /// Unregisters the same two handlers that addEventListener registered, with matching payload
    /// types.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_MarchListDelete, OnDeleteMarchItem);
        EventMgr.Instance.RemoveEventListener<BarInfo>(ECoreEventType.EID_MarchListAdd, OnAddMarchItem);
    }
    /// <summary>
    /// Runs after fillContent, so the castle sections already exist when their cards are built.
    /// </summary>
    protected override void afterFillContent()
    {
        SetParentItem();
    }
    /// <summary>
    /// Drops the cached scene references and both collections before base disposal.
    /// </summary>
    public override void Dispose()
    {
        MarchItem = null;
        ParentItem = null;
        ParentGrid = null;
        DetailPanel = null;
        DetailItem = null;
        DetailGrid = null;

        ParentHeight.Clear();
        ParentHeight = null;
        mItemList.Clear();
        mItemList = null;
        base.Dispose();
    }
    /// <summary>
    /// Looks up nodes by path under the loaded UI. Each path must match the prefab hierarchy, or
    /// getChild and FindChild give nothing and the following member access fails.
    /// </summary>
    public void InitPage()
    {
        MarchItem = getChild("ListBg/MarchItem").gameObject;
        ParentItem = getChild("ListBg/Tab").gameObject;
        ParentGrid = getElement<UITable>("ListBg/ItemPanel/Grid");
        DetailPanel = getChild("ArmyDetail").gameObject;
        DetailItem = DetailPanel.transform.FindChild("InfoItem").gameObject;
        lbl_Name = DetailItem.transform.FindChild("lbl_name").GetComponent<UILabel>();
        lbl_Num = DetailItem.transform.FindChild("lbl_num").GetComponent<UILabel>();
        DetailGrid = DetailPanel.transform.FindChild("Panel/Info/Grid");
        DetailPanel.transform.FindChild("Panel/InfoTitle/lbl_num").GetComponent<UILabel>().text = I18N.T("mail_6_3");//数量
        DetailPanel.transform.FindChild("Panel/InfoTitle/lbl_name").GetComponent<UILabel>().text = I18N.T("March_Army_Detail_1");//兵种
        DetailPanel.transform.FindChild("Panel/temp_BG/PosName").GetComponent<UILabel>().text = I18N.T("March_Army_Detail_0");//军队详情
        // Clicking the detail panel background hides the panel through CloseArmyDetPanel.
        setButtonClickEvent(getElement<UIButton>(DetailPanel.transform, "bg"), this, "CloseArmyDetPanel");

        UILabel mLable3 = getElement<UILabel>("ListBg/Tips/Label");
        mLable3.text = I18N.T("march_management_info");   

        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "OnReturn");
        getElement<UILabel>("Top/TopBg/Label").text = I18N.T("march_management_1");
    }
    /// <summary>
    /// Creates nothing unless GetCastleCount(0) is above zero. Each castle becomes one section,
    /// named by its GUID and showing its name in angle brackets and its march count against the
    /// queue maximum.
    /// </summary>
    private void InitParentItem()
    {
        if(DataMgr.Instance.GetCastleCount(0)>0)
        {
            List<UserCastleInfo> mCastles = DataMgr.Instance.CastlesInfo;
            TimeQueueData mTimeQueue = null;
            UIToggle mToggle = null;
            for (int i = 0; i < mCastles.Count; i++)
            {
                GameObject mItem = GameObject.Instantiate(ParentItem) as GameObject;
                mItem.name = mCastles[i].GUID.ToString();
                getElement<UILabel>(mItem.transform, "lbl_cityName").text = string.Format("<{0}>", mCastles[i].Name);
                mTimeQueue = mCastles[i].GetTimeQueue(TimeQueueType.March);
                // The format receives two values: the bars now in the march queue and the queue's
                // MaxNum.
                getElement<UILabel>(mItem.transform, "lbl_troopNum").text = string.Format(I18N.T("march_management_2"), mTimeQueue.UIBars.Count, mTimeQueue.MaxNum);
                mToggle = getElement<UIToggle>(mItem.transform, "btn_fold");
                // The toggle's own GameObject is passed, so BtnFoldEvent can reach its sibling
                // ItemGrid through the parent.
                setToggleValueChangeEvent(mToggle, this, "BtnFoldEvent", mToggle.gameObject);
                // mToggle is declared outside the loop and reassigned on every pass, so the lambda
                // needs its own copy. Without it, every section background would flip the last
                // toggle created.
                UIToggle mBtn = mToggle;                
                // Clicking the section background flips its fold toggle, which in turn fires
                // BtnFoldEvent.
                UIEventListener.Get(getElement<Transform>(mItem.transform,"bg").gameObject).onClick = (obj => { mBtn.value = !(mBtn.value); });
                UIUsefulTool.SetGridChild(mItem, ParentGrid.transform, true);
            }             
            // Expands the section of the current castle, found by the DataMgr.CCastleGuid name.
            // Setting the value raises the toggle's change event, so the section unfolds the same
            // way a click would.
            mToggle = getElement<UIToggle>(ParentGrid.transform,DataMgr.CCastleGuid+"/btn_fold");
            mToggle.value = true;
            ParentGrid.Reposition();
        }
    }

    /// <summary>
    /// Shows the detail panel and rebuilds its rows from _info.Alist. With a null or empty list,
    /// the panel is still shown, with its old rows removed and none added.
    /// </summary>
    private void InitDetailInfo(marchinfo _info)
    {
        DetailPanel.SetActive(true);
        if(DetailGrid.childCount>0)
        {
            // Walks from the last index down, so the index passed to GetChild stays in range while
            // children are being destroyed.
            for (int i = DetailGrid.childCount - 1; i >=0; i-- )
            {
                GameObject.Destroy(DetailGrid.GetChild(i).gameObject);
            }
        }
        if(_info.Alist == null||_info.Alist.Count == 0)
        {
            return;
        }
        for(int k=0;k<_info.Alist.Count;k++)
        {
            // Fills the template labels and then clones it, so each clone carries this row's name
            // and count. The template itself keeps the last row's values.
            lbl_Name.text = I18N.T(FGetTableValue.Get_Fght_Armstring(_info.Alist[k].AID, "key_name"));
            lbl_Num.text = _info.Alist[k].ACount.ToString();
            GameObject mItem = GameObject.Instantiate(DetailItem) as GameObject;
            UIUsefulTool.SetGridChild(mItem, DetailGrid, true);
        }
        // Asks the grid to lay out the new rows on its next update rather than right away.
        DetailGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// When the toggle is on, the arrow turns to -90 degrees and the card grid is shown and laid
    /// out. When it is off, the arrow resets and the grid is hidden. The outer grid is repositioned
    /// in both cases, so the sections below move to fit.
    /// </summary>
    void BtnFoldEvent(GameObject go)
    {
        UIToggle mToggle = go.GetComponent<UIToggle>();
        Transform mParent = go.transform.parent;
        UITable mGrid = mParent.FindChild("ItemGrid").GetComponent<UITable>();

        if (mToggle.value)
        {
            go.transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
            mGrid.gameObject.SetActive(true);
            mGrid.Reposition();
        }
        else
        {
            go.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            mGrid.gameObject.SetActive(false);
        }
        ParentGrid.Reposition();
    }

    /// <summary>
    /// Hides every section first and shows one again only when its queue has a non-null bar to
    /// build. Sections with no marches therefore stay hidden.
    /// </summary>
    private void SetParentItem()
    {
        UserCastleInfo mCastle = null;
        // This local shadows the ParentItem template field; in this method it always means the
        // current castle section.
        Transform ParentItem = null;
        TimeQueueData mTimeQueue = null;
        BarInfo mBarInfo = null;
        for (int i = 0; i < ParentGrid.transform.childCount;i++ )
        {
            ParentItem = ParentGrid.transform.GetChild(i);
            // The section name is the castle GUID set by InitParentItem. A castle with no info
            // leaves its section hidden.
            mCastle = DataMgr.Instance.GetCastleInfoByGuid(uint.Parse(ParentItem.name));
            ParentItem.gameObject.SetActive(false);
            if(mCastle!=null)
            {
                mTimeQueue = mCastle.GetTimeQueue(TimeQueueType.March);
                // Copies the keys into a list and indexes that list rather than enumerating the
                // dictionary.
                List<ulong> mKeys = new List<ulong>(mTimeQueue.UIBars.Keys);
                for (int j = 0; j < mKeys.Count; j++)
                {
                    if (ParentItem.FindChild(mKeys[j].ToString()) == null)
                    {
                        mBarInfo = mTimeQueue.UIBars[mKeys[j]];
                        if (mBarInfo != null)
                        {
                            if(!ParentItem.gameObject.activeSelf)
                            {
                                ParentItem.gameObject.SetActive(true);
                            }

                            GameObject mObj = SetMarchItem(mBarInfo);
                            if (mObj != null)
                            {                                
                                UIUsefulTool.SetGridChild(mObj, ParentItem.FindChild("ItemGrid"), true);
                            }
                        }
                    }
                }
                // Lays out this section's cards after all of them are added.
                ParentItem.FindChild("ItemGrid").GetComponent<UITable>().Reposition();
            }
        }
        ParentGrid.Reposition();
    }
    /// <summary>
    /// Clones a card named by the bar ID and chooses the filler method from the march type. It
    /// returns null only when the bar has no MarchBarInfo; otherwise the card is registered in
    /// mItemList before it is returned.
    /// </summary>
    private GameObject SetMarchItem(BarInfo binfo)
    {
        GameObject mObj = null;
        marchinfo mBar = binfo.MarchBarInfo;
        if(mBar != null)
        {
           
            mObj = GameObject.Instantiate(MarchItem) as GameObject;
            mObj.name = binfo.BarID.ToString();
            if(mBar.MType == march_Type.station_go ||
                mBar.MType == march_Type.attack_go||
                mBar.MType == march_Type.attack_league_go||
                mBar.MType == march_Type.hero_go ||
                mBar.MType == march_Type.resource_go ||
                mBar.MType == march_Type.trade_go ||
                mBar.MType == march_Type.league_donation_go ||
                mBar.MType == march_Type.spy_go ||
                mBar.MType == march_Type.transport_res_go||
                mBar.MType == march_Type.transport_army_go||
                mBar.MType == march_Type.league_army_go||
                mBar.MType == march_Type.aid_army_go ||
                mBar.MType == march_Type.tribeCastle_go ||
                mBar.MType == march_Type.excavate_relic_go)//去，正常时显示目的地
            {
                SetMarchItemInfo_Go(mObj.transform, binfo);
            }
            else if(mBar.MType == march_Type.mass_go)//去，集结出征时
            {
                SetMarchItemInfo_MassGo(mObj.transform, binfo);
            }
            else if (mBar.MType == march_Type.resource_stay)//驻留时显示 资源产量
            {
               SetMarchItemInfo_Res(mObj.transform, binfo);
            }
            else if (mBar.MType == march_Type.excavate_relic_stay)//遗迹产量
            {
                SetMarchItemInfo_Relic(mObj.transform, binfo);
            }
            else if (mBar.MType == march_Type.attack_back||
                mBar.MType == march_Type.hero_back||
                mBar.MType == march_Type.mass_back||
                mBar.MType == march_Type.resource_back||
                mBar.MType == march_Type.trade_back||
                mBar.MType == march_Type.station_back||
                mBar.MType == march_Type.tribeCastle_back||
                mBar.MType == march_Type.league_donation_back||
                mBar.MType == march_Type.spy_back||
                mBar.MType == march_Type.transport_res_back||
                mBar.MType == march_Type.transport_army_back||
                mBar.MType == march_Type.league_army_hire||
                mBar.MType == march_Type.hire_tribe_back||
                mBar.MType == march_Type.attack_league_back||
                mBar.MType == march_Type.aid_army_back ||
                mBar.MType == march_Type.excavate_relic_back)//正常返回，或重要城市驻守返回
            {
                SetMarchItemInfo_Back(mObj.transform, binfo);
            }
            else if (mBar.MType == march_Type.station_stay ||
                     mBar.MType == march_Type.aid_army_stay)//重要城市驻守
            {
                SetMarchItemInfo_Stay(mObj.transform, binfo);
            }
            else if (mBar.MType == march_Type.march_massing_go)//加入集合进攻的军队去
            {
                SetMarchItemInfo_Jion_Mass_Go(mObj.transform, binfo);
            }
            else if (mBar.MType == march_Type.mass_prepare)//集结出征
            {
                SetMarchItemInfo_Prepare_Mass(mObj.transform, binfo);
            }
            else if (mBar.MType == march_Type.march_massing_stay)
            {
                // A massing stay is shown as the mass creator's card when the current user
                // launched the mass, and as a joined army otherwise.
                if (mBar.launchMassUserId == DataMgr.Instance.UserData.UserID)//发起
                {
                    SetMarchItemInfo_Create_Mass(mObj.transform, binfo);
                }
                else//加入 
                {
                    SetMarchItemInfo_Mass_Stay(mObj.transform, binfo);
                }
            }

        }
        if (mObj == null)
            return null;
        MarItem mItem = new MarItem();
        // The record is keyed by marchinfo.marchID, not by the BarID used for the card name.
        // Button handlers and deletions look the record up by this ID.
        mItem.marchID = mBar.marchID;
        mItem.marchBar = binfo;
        mItem.marchItem = mObj;
        mItemList.Add(mItem);

        // Stretches the card to the screen width held in Constants.Screen_Weight.
        mObj.GetComponent<UIWidget>().width = (int)Constants.Screen_Weight;
        return mObj;
    }
    /// <summary>
    /// Outbound march card. Btn_1 recalls the march, Btn_2 shows the army detail, Btn_3 moves to
    /// the target coordinates and Btn_4 opens speed-up; the march ID is passed to the handlers as a
    /// string.
    /// </summary>
    private void SetMarchItemInfo_Go(Transform item,BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, 0);
        string str_Num = I18N.T("union_157")+ string.Format("{0:N0}",mBar.GetArmyNum());
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(),mBar.Face_id.ToString(),str_type, str_Num, str_pos });
        mProgressBar mFlowTimBar = getElement<mProgressBar>(item.transform, "TimBar");
        mFlowTimBar.CreatFlowTimeBar(BarLenght, binfo, false);

        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("march_management_4"), "BtnEvent_Return", mBar.marchID);
        if(binfo.MarchBarInfo.MType == march_Type.trade_go||
            binfo.MarchBarInfo.MType == march_Type.transport_res_go||
            binfo.MarchBarInfo.MType == march_Type.league_donation_go)
        {
            // For trade, resource transport and league donation marches, the detail button is
            // greyed out. Its handler is still attached just below.
            getElement<UIButton>(item.transform, "Btns/Btn_2").isEnabled = false;
        }
        BomBtnEvent0(getElement<UIButton>(item.transform, "Btns/Btn_2"), I18N.T("march_management_5"), "BtnEvent_Check", mBar);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_3"), I18N.T("march_management_6"), "BtnEvent_Move", mBar.Kingdom_id, mBar.TargetX, mBar.TargetY);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_4"), I18N.T("march_management_7"), "BtnEvent_Speed", mBar.marchID);
        SetSlimItem(item.transform, 1);
    }

    /// <summary>
    /// Mass-preparation card. Btn_1 and Btn_4 get an empty handler name, so BomBtnEvent disables
    /// them. The time bar uses CreatFlowTimeBar's default third argument.
    /// </summary>
    private void SetMarchItemInfo_Prepare_Mass(Transform item, BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, 0);
        string str_Num = I18N.T("union_157") + string.Format("{0:N0}", mBar.GetArmyNum());
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(), mBar.Face_id.ToString(), str_type, str_Num, str_pos });
        mProgressBar mFlowTimBar = getElement<mProgressBar>(item.transform, "TimBar");
        mFlowTimBar.CreatFlowTimeBar(BarLenght, binfo);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("march_management_4"), "", mBar.marchID);
        BomBtnEvent0(getElement<UIButton>(item.transform, "Btns/Btn_2"), I18N.T("march_management_5"), "BtnEvent_Check", mBar);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_3"), I18N.T("march_management_6"), "BtnEvent_Move", mBar.Kingdom_id, mBar.TargetX, mBar.TargetY);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_4"), I18N.T("march_management_7"), "", mBar.marchID);
        SetSlimItem(item.transform, 1);
    }

    /// <summary>
    /// Same layout as the outbound card, with all four buttons active.
    /// </summary>
    private void SetMarchItemInfo_MassGo(Transform item, BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, 0);
        string str_Num = I18N.T("union_157") + string.Format("{0:N0}", mBar.GetArmyNum());
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(), mBar.Face_id.ToString(), str_type, str_Num, str_pos });
        mProgressBar mFlowTimBar = getElement<mProgressBar>(item.transform, "TimBar");
        mFlowTimBar.CreatFlowTimeBar(BarLenght, binfo, false);

        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("march_management_4"), "BtnEvent_Return", mBar.marchID);
        BomBtnEvent0(getElement<UIButton>(item.transform, "Btns/Btn_2"), I18N.T("march_management_5"), "BtnEvent_Check", mBar);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_3"), I18N.T("march_management_6"), "BtnEvent_Move", mBar.Kingdom_id, mBar.TargetX, mBar.TargetY);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_4"), I18N.T("march_management_7"), "BtnEvent_Speed", mBar.marchID);
        SetSlimItem(item.transform, 1);
    }
    /// <summary>
    /// Gathering card. The resource type is passed into the type text, and the number bar shows the
    /// carried Weight growing at Res_Speed next to the resource's "icon_s" item icon. SetSlimItem
    /// is not called, so the template's layout is kept.
    /// </summary>
    private void SetMarchItemInfo_Res(Transform item, BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, (uint)(int)mBar.Res_Type);
        string str_Num = I18N.T("union_157") + string.Format("{0:N0}", mBar.GetArmyNum());
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(), mBar.Face_id.ToString(), str_type, str_Num, str_pos });
        if (mBar.Res_Type == global::Res_Type.gold)
        {
            //gold不能采集，所以这里不写
        }
        else
        {
            mProgressBar mNumBar = getElement<mProgressBar>(item.transform, "NumBar");
            getElement<UISprite>(item.transform, "NumBar/spr_Pic").spriteName = FGetTableValue.Get_item_bag_Str((uint)(int)mBar.Res_Type, "icon_s");
            mNumBar.CreatFlowNumBar(BarLenght, binfo, mBar.Weight, mBar.Res_Speed);
            mProgressBar mFlowTimBar = getElement<mProgressBar>(item.transform, "TimBar");
            mFlowTimBar.CreatFlowTimeBar(BarLenght, binfo, false);
        }
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("march_management_4"), "BtnEvent_Return", mBar.marchID);
        BomBtnEvent0(getElement<UIButton>(item.transform, "Btns/Btn_2"), I18N.T("march_management_5"), "BtnEvent_Check", mBar);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_3"), I18N.T("march_management_6"), "BtnEvent_Move", mBar.Kingdom_id, mBar.TargetX, mBar.TargetY);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_4"), I18N.T("march_management_7"), "", mBar.marchID);
    }

    /// <summary>
    /// Relic excavation card. The number bar is capped by the "carry_need" value from the
    /// "relic_refresh" config at this relic level; int.Parse throws if that value isn't numeric.
    /// </summary>
    private void SetMarchItemInfo_Relic(Transform item, BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, (uint)(int)mBar.Res_Type);
        string str_Num = I18N.T("union_157") + string.Format("{0:N0}", mBar.GetArmyNum());
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(), mBar.Face_id.ToString(), str_type, str_Num, str_pos });

        mProgressBar mNumBar = getElement<mProgressBar>(item.transform, "NumBar");
        // Clears the resource icon; relic output shows no item sprite.
        getElement<UISprite>(item.transform, "NumBar/spr_Pic").spriteName = "";

        int capacity = int.Parse(ConfigMgr.Instance.getValue(mBar.relic_level, "carry_need", "relic_refresh"));
        mNumBar.CreatFlowNumBar(BarLenght, binfo, capacity, mBar.Res_Speed);

        mProgressBar mFlowTimBar = getElement<mProgressBar>(item.transform, "TimBar");
        mFlowTimBar.CreatFlowTimeBar(BarLenght, binfo, false);

        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("march_management_4"), "BtnEvent_Return", mBar.marchID);
        BomBtnEvent0(getElement<UIButton>(item.transform, "Btns/Btn_2"), I18N.T("march_management_5"), "BtnEvent_Check", mBar);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_3"), I18N.T("march_management_6"), "BtnEvent_Move", mBar.Kingdom_id, mBar.TargetX, mBar.TargetY);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_4"), I18N.T("march_management_7"), "", mBar.marchID);
    }

    /// <summary>
    /// Returning march card. Btn_1 is disabled because the march is already coming back; the detail
    /// button is greyed for trade, resource transport and donation returns.
    /// </summary>
    private void SetMarchItemInfo_Back(Transform item, BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, 0);
        string str_Num = I18N.T("union_157") + string.Format("{0:N0}", mBar.GetArmyNum());
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(), mBar.Face_id.ToString(), str_type, str_Num, str_pos });
        mProgressBar mFlowTimBar = getElement<mProgressBar>(item.transform, "TimBar");
        mFlowTimBar.CreatFlowTimeBar(BarLenght, binfo, false);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("march_management_4"), "", mBar.marchID);
        if (binfo.MarchBarInfo.MType == march_Type.trade_back ||
            binfo.MarchBarInfo.MType == march_Type.transport_res_back ||
            binfo.MarchBarInfo.MType == march_Type.league_donation_back )
        {
            getElement<UIButton>(item.transform, "Btns/Btn_2").isEnabled = false;
        }
        BomBtnEvent0(getElement<UIButton>(item.transform, "Btns/Btn_2"), I18N.T("march_management_5"), "BtnEvent_Check", mBar);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_3"), I18N.T("march_management_6"), "BtnEvent_Move", mBar.Kingdom_id, mBar.TargetX, mBar.TargetY);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_4"), I18N.T("march_management_7"), "BtnEvent_Speed", mBar.marchID);
        SetSlimItem(item.transform, 1);
    }
    /// <summary>
    /// Garrison card. It has no time bar, and slim type 0 hides both bars and shortens the card to
    /// 166.
    /// </summary>
    private void SetMarchItemInfo_Stay(Transform item, BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, 0);
        string str_Num = I18N.T("union_157") + string.Format("{0:N0}", mBar.GetArmyNum());
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(), mBar.Face_id.ToString(), str_type, str_Num, str_pos });
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("march_management_4"), "BtnEvent_Return", mBar.marchID);
        BomBtnEvent0(getElement<UIButton>(item.transform, "Btns/Btn_2"), I18N.T("march_management_5"), "BtnEvent_Check", mBar);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_3"), I18N.T("march_management_6"), "BtnEvent_Move", mBar.Kingdom_id, mBar.TargetX, mBar.TargetY);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_4"), I18N.T("march_management_7"), "", mBar.marchID);
        SetSlimItem(item.transform, 0);
    }

    /// <summary>
    /// Card for an army marching to join a mass. Btn_1 is disabled, and Btn_4 opens the mass view
    /// with massId cast to uint.
    /// </summary>
    private void SetMarchItemInfo_Jion_Mass_Go(Transform item, BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, 0);
        string str_Num = I18N.T("union_157") + string.Format("{0:N0}", mBar.GetArmyNum());
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(), mBar.Face_id.ToString(), str_type, str_Num, str_pos });
        mProgressBar mFlowTimBar = getElement<mProgressBar>(item.transform, "TimBar");
        mFlowTimBar.CreatFlowTimeBar(BarLenght, binfo, false);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("march_management_4"), "", mBar.marchID);
        BomBtnEvent0(getElement<UIButton>(item.transform, "Btns/Btn_2"), I18N.T("march_management_5"), "BtnEvent_Check", mBar);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_3"), I18N.T("march_management_6"), "BtnEvent_Move", mBar.Kingdom_id, mBar.TargetX, mBar.TargetY);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_4"), I18N.T("29"), "BtnEvent_LookMass", (uint)(mBar.massId));
        SetSlimItem(item.transform, 1);
    }
    /// <summary>
    /// Card for a joined army waiting in a mass: no recall, mass view on Btn_4, and the short
    /// type-0 layout.
    /// </summary>
    private void SetMarchItemInfo_Mass_Stay(Transform item, BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, 0);
        string str_Num = I18N.T("union_157") + string.Format("{0:N0}", mBar.GetArmyNum());
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(), mBar.Face_id.ToString(), str_type, str_Num, str_pos });

        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("march_management_4"), "", mBar.marchID);
        BomBtnEvent0(getElement<UIButton>(item.transform, "Btns/Btn_2"), I18N.T("march_management_5"), "BtnEvent_Check", mBar);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_3"), I18N.T("march_management_6"), "BtnEvent_Move", mBar.Kingdom_id, mBar.TargetX, mBar.TargetY);
        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_4"), I18N.T("29"), "BtnEvent_LookMass", (uint)(mBar.massId));
        SetSlimItem(item.transform, 0);
    }
    /// <summary>
    /// Card for the user's own mass. Only Btn_1 stays visible, and it opens the mass view. The
    /// button grid is pivoted left and repositioned, so that one button sits at the left edge
    /// instead of in its old slot.
    /// </summary>
    private void SetMarchItemInfo_Create_Mass(Transform item, BarInfo binfo)
    {
        marchinfo mBar = binfo.MarchBarInfo;
        string str_type = UIUsefulTool.Get_Army_Dis_By_Type(mBar.MType, 0);
        string str_Num = I18N.T("union_157") + string.Format("{0:N0}", mBar.GetArmyNum());
        string str_pos = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(mBar.Kingdom_id, mBar.TargetX, mBar.TargetY));
        SetItemTopInfo(item.transform, new string[] { mBar.user_icon.ToString(), mBar.Face_id.ToString(), str_type, str_Num, str_pos });
        mProgressBar mFlowTimBar = getElement<mProgressBar>(item.transform, "TimBar");
        mFlowTimBar.CreatFlowTimeBar(BarLenght, binfo);

        BomBtnEvent(getElement<UIButton>(item.transform, "Btns/Btn_1"), I18N.T("29"), "BtnEvent_LookMass",(uint)(mBar.massId));
        getElement<UIButton>(item.transform, "Btns/Btn_2").gameObject.SetActive(false);
        getElement<UIButton>(item.transform, "Btns/Btn_3").gameObject.SetActive(false);
        getElement<UIButton>(item.transform, "Btns/Btn_4").gameObject.SetActive(false);
        UIGrid btns = getElement<UIGrid>(item.transform, "Btns");
        btns.pivot = UIWidget.Pivot.Left;
        btns.Reposition();
        SetSlimItem(item.transform, 1);
    }


    /// <summary>
    /// Stacks the cards in the section's ItemGrid top-down with a 6-pixel gap and stores the
    /// section's total height. Example with card heights 200 and 166: the first card is at y=0, the
    /// second at 0-200-6=-206, and the total is |-206-166|+60+6=438. An empty grid keeps the height
    /// at PareHeight, 60.
    /// </summary>
    private void RefreshParentHeight(Transform parent)
    {
        if (parent == null)
            return;
        Transform mGrid = parent.transform.FindChild("ItemGrid");
        int parentHeight = PareHeight;
        Transform child = null;
        for (int i = 0; i < mGrid.childCount; i++)
        {
            if (i == 0)
            {
                child = mGrid.GetChild(i);
                child.localPosition = Vector3.zero;
            }
            else
            {
                child = mGrid.GetChild(i - 1);
                Vector3 pos = child.localPosition;
                // The (int) cast truncates the previous card's y before subtracting its height and
                // the gap.
                int height = (int)pos.y - child.GetComponent<UIWidget>().height - 6;
                mGrid.GetChild(i).localPosition = new Vector3(0f, height, 0f);
            }

            if (i == mGrid.childCount - 1)//最后一个，记录总高度
            {
                parentHeight = Mathf.Abs((int)mGrid.GetChild(i).localPosition.y
                    - mGrid.GetChild(i).GetComponent<UIWidget>().height) + PareHeight + 6;
            }
        }
        if (ParentHeight.ContainsKey(parent.name))
        {
            ParentHeight[parent.name] = parentHeight;
        }
        else
        {
            ParentHeight.Add(parent.name, parentHeight);
        }
        UIToggle mBtn = getElement<UIToggle>(parent, "btn_fold");
        // The height is applied only while the section is unfolded. An open section with no cards
        // is folded by setting the toggle off.
        if (mBtn.value)
        {
            if (mGrid.childCount == 0)
            {
                mBtn.value = false;
            }
            else
                parent.GetComponent<UIWidget>().height = ParentHeight[parent.name];
        }
    }
    /// <summary>
    /// Re-lays out only the castle sections, not the card grids inside them.
    /// </summary>
    private void RefreshAllParentGrid()
    {
        ParentGrid.Reposition();
    }
    /// <summary>
    /// Expects exactly five strings: avatar id, hero face id, type text, troop text and position
    /// text. Any other count returns with the card unchanged. A face id other than "0" shows the
    /// hero icon instead of the avatar, and an empty icon name hides the picture.
    /// </summary>
    private void SetItemTopInfo(Transform item, params string[] sinfo)
    {
       
        if (item == null || sinfo.Length != 5)
            return;
        string im = FGetTableValue.Get_Player_Avatar_Info(uint.Parse(sinfo[0]), "icon");
        if(sinfo[1] != "0")
        {
            im = HeroMgr.Instance.ShowHeroIcon(int.Parse(sinfo[1]),1);
        }
        UISprite mSpr = getElement<UISprite>(item, "HeroPic");
        if(im == string.Empty)
        {
            mSpr.gameObject.SetActive(false);
        }
        else
        {
            mSpr.spriteName = im;
        }
        UILabel mUlb = getElement<UILabel>(item, "lbl_Type");
        mUlb.text = sinfo[2];
        mUlb = getElement<UILabel>(item, "lbl_troop");
        mUlb.text = sinfo[3];
        mUlb = getElement<UILabel>(item, "lbl_pos");
        mUlb.text = sinfo[4];
    }
    /// <summary>
    /// Sets the button caption. An empty handler name disables the button; otherwise the handler is
    /// bound by name with the march ID converted to a string, which is why BtnEvent_Return and
    /// BtnEvent_Speed take a string and parse it back.
    /// </summary>
    private void BomBtnEvent(UIButton btn, string btnSrt, string eventStr, uint marchID)
    {
        if (btn == null)
            return;
        btn.transform.FindChild("Label").GetComponent<UILabel>().text = btnSrt;
        if (eventStr == string.Empty)
        {
            setButtonDisable(btn, null);
        }
        else
        {
            setButtonClickEvent(btn, this, eventStr, marchID.ToString());
        }
    }
    /// <summary>
    /// Binds the handler through an NGUI EventDelegate by method name. Parameter slots 0 to 2 must
    /// match the handler's uint, int, int signature, as BtnEvent_Move has. onClick.Add appends, so
    /// calling this twice on one button makes it fire twice.
    /// </summary>
    private void BomBtnEvent(UIButton btn, string btnSrt, string eventStr, uint _Kingid, int _x, int _y)
    {
        if (btn == null)
            return;
        btn.transform.FindChild("Label").GetComponent<UILabel>().text = btnSrt;
        if (eventStr == string.Empty)
        {
            setButtonDisable(btn, null);
        }
        else
        {
            EventDelegate onClick = new EventDelegate(this, eventStr);
            onClick.parameters[0] = new EventDelegate.Parameter(_Kingid);
            onClick.parameters[1] = new EventDelegate.Parameter(_x);
            onClick.parameters[2] = new EventDelegate.Parameter(_y);
            btn.onClick.Add(onClick);
        }
    }
    /// <summary>
    /// Same as the other overloads, but it passes the whole marchinfo object as the handler's
    /// single argument.
    /// </summary>
    private void BomBtnEvent0(UIButton btn, string btnSrt, string eventStr, marchinfo _info)
    {
        if (btn == null)
            return;
        btn.transform.FindChild("Label").GetComponent<UILabel>().text = btnSrt;
        if (eventStr == string.Empty)
        {
            setButtonDisable(btn, null);
        }
        else
        {
            EventDelegate onClick = new EventDelegate(this, eventStr);
            onClick.parameters[0] = new EventDelegate.Parameter(_info);
            btn.onClick.Add(onClick);
        }
    }
    /// <summary>
    /// Type 0 hides both bars, puts the buttons at y -116 and makes the card 166 high. Type 1 hides
    /// only the number bar, moves the time bar to (8,-111), puts the buttons at -156 and makes the
    /// card 200 high. Any other value leaves the layout as it is.
    /// </summary>
    private void SetSlimItem(Transform item, int type)
    {
        if (type == 0)//集结中
        {
            item.transform.FindChild("NumBar").gameObject.SetActive(false);
            item.transform.FindChild("TimBar").gameObject.SetActive(false);
            item.transform.FindChild("Btns").localPosition = new Vector3(0, -116, 0);
            item.GetComponent<UIWidget>().height = 166;
        }
        else if (type == 1)//去
        {
            item.transform.FindChild("NumBar").gameObject.SetActive(false);
            item.transform.FindChild("TimBar").transform.localPosition = new Vector3(8, -111, 0);
            item.transform.FindChild("Btns").localPosition = new Vector3(0, -156, 0);
            item.GetComponent<UIWidget>().height = 200;
        }
    }

    private MarItem GetItemInfo(string marchID)
    {
        // Parses with uint.Parse, so a non-numeric or negative string throws before any search.
        return GetItemInfo(uint.Parse(marchID));
    }

    /// <summary>
    /// Linear search that returns the first record with this march ID, or null when none matches.
    /// </summary>
    private MarItem GetItemInfo(uint marchID)
    {
        MarItem iMar = null;
        for (int i = 0; i < mItemList.Count;i++ )
        {
            if(mItemList[i].marchID == marchID )
            {
                iMar = mItemList[i];
                break;
            }
        }
        return iMar;
    }

    /// <summary>
    /// Rewrites every section's "current/max" counter from its castle's march queue. It reads the
    /// queue again, so the counts follow the data rather than the cards on screen.
    /// </summary>
    private void UpdateParentTitleNum()
    {
        Transform mparent = ParentGrid.transform;
        TimeQueueData mTimeData = null;
        for (int i = 0; i < mparent.childCount; i++)
        {
            string sguid = mparent.GetChild(i).name;
            mTimeData = DataMgr.Instance.GetCastleInfoByGuid(uint.Parse(sguid)).GetTimeQueue(TimeQueueType.March);
            getElement<UILabel>(mparent.GetChild(i), "lbl_troopNum").text = string.Format(I18N.T("march_management_2"), mTimeData.UIBars.Count, mTimeData.MaxNum);
        }
    }
    /// <summary>
    /// Removes the card and record for this march, if any, and hides its castle section once the
    /// section's card grid is empty. Both grids are re-laid out and the counters refreshed even
    /// when no card matched.
    /// </summary>
    private void DeleteMarchItem(uint marchID)
    {
        MarItem mMarch = GetItemInfo(marchID);
        if(mMarch!=null)
        {
            if(mMarch.marchItem!=null)
            {
                // DestroyImmediate removes the card at once, so the childCount read just below
                // already excludes it. A deferred Destroy would still count it until the end of
                // the frame.
                GameObject.DestroyImmediate(mMarch.marchItem);
                mItemList.Remove(mMarch);
                // The section is found by the castle GUID stored in the card's BarInfo.
                Transform ParentItem = ParentGrid.transform.FindChild(mMarch.marchBar.CGuID.ToString());
                if (ParentItem.Find("ItemGrid").childCount<=0)
                {
                    ParentItem.gameObject.SetActive(false);
                }
                if(ParentItem!=null)
                {
                    ParentItem.FindChild("ItemGrid").GetComponent<UITable>().Reposition();
                }

            }
        }
        ParentGrid.Reposition();
        UpdateParentTitleNum();
    }

    /// <summary>
    /// Closes the whole screen once the last card is gone.
    /// </summary>
    private void OnDeleteMarchItem(CoreEvent<uint> e)
    {
        DeleteMarchItem(e.Data);
        if (mItemList.Count == 0 || mItemList == null)
            OnReturn();
    }
    private void AddMarchItem(BarInfo binfo)
    {
        // Any existing card for this march is removed first, so a bar sent again replaces its card
        // instead of adding a second one.
        DeleteMarchItem(binfo.MarchBarInfo.marchID);
        if (ParentGrid == null)
            return;
        // A bar whose castle has no section creates no card, but the layout and counters below are
        // still refreshed.
        Transform mParent = ParentGrid.transform.FindChild(binfo.CGuID.ToString());
        if (mParent != null)
        {
            if(!mParent.gameObject.activeSelf)
            {
                mParent.gameObject.SetActive(true);
            }

            GameObject mobj = SetMarchItem(binfo);
            if (mobj != null)
            {
                UIUsefulTool.SetGridChild(mobj, mParent.FindChild("ItemGrid"), true);
            }
            mParent.FindChild("ItemGrid").GetComponent<UITable>().Reposition();
        }
        ParentGrid.Reposition();
        UpdateParentTitleNum();
    }
    private void OnAddMarchItem(CoreEvent<BarInfo> e)
    {
        AddMarchItem(e.Data);
    }
    /// <summary>
    /// 操作事件列表
    /// </summary>
    private void BtnEvent_Return(string marchID)
    {
        // Garrison, gathering, aid and relic stays send a return request over the network and
        // close the screen. Any other march is recalled through KindomSceneMgr, and the screen
        // stays open.
        MarItem mMarch = GetItemInfo(marchID);
        if (mMarch.marchBar != null)
        {
            marchinfo mBarAarch = mMarch.marchBar.MarchBarInfo;
            if (mBarAarch.MType == march_Type.resource_stay ||
                mBarAarch.MType == march_Type.station_stay||
                mBarAarch.MType == march_Type.aid_army_stay||
                mBarAarch.MType == march_Type.excavate_relic_stay)
            {
                NetMgr.Instance.UINetKingdomMap.Sendmarch_ReturnRequest(mBarAarch.marchID);
                Close();
            }
            else
            {
                KindomSceneMgr.Instance.Get_March_Back(mBarAarch.marchID);
            }

            
        }
    }
    /// <summary>
    /// Opens the army detail panel for this card's march.
    /// </summary>
    private void BtnEvent_Check(marchinfo _info)
    {
        InitDetailInfo(_info);
    }
    private void BtnEvent_Move(uint _kingid, int _x, int _y)
    {
        // Moves the map view to the target coordinates, then closes the list.
        UnityEngine.UnityEngineExtends.Click_Btn_GotoTar(_kingid, _x, _y, true);
        Close();
    }
    private void BtnEvent_Speed(string marchID)
    {
        MarItem mMarch = GetItemInfo(marchID);
        if (mMarch.marchBar != null)
        {
            // Opens the speed-up screen with this card's BarInfo wrapped in a SpeedOrItemRelation.
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(mMarch.marchBar));
        }
    }

    private void BtnEvent_LookMass(string massId)
    {
        // Requests the mass information for the parsed mass ID, then closes the list.
        BattleMassDataMgr.Instance.Get_Battle_Mass_Message(uint.Parse(massId));
        Close();
    }
    private void BtnEvent_MassReturn(string massId)
    {
        // Sends a DissolveMass operation for the parsed mass ID, with 0 as the last argument.
        BattleMassDataMgr.Instance.Send_Mass_Operation_Request(MassOperationType.DissolveMass, uint.Parse(massId), 0);
    }
    /// <summary>
    /// 关闭详情界面
    /// </summary>
    private void CloseArmyDetPanel()
    {
        // Only hides the panel; the old rows are destroyed the next time InitDetailInfo runs.
        DetailPanel.SetActive(false);
    }
    private void OnReturn()
    {
        // Closes the screen; OnDeleteMarchItem also calls this when no cards remain.
        Close();
    }
}
