/*
 * Runs the magic card screen: a scrollable grid of every card listed in the magic_skill table, and
 * a ready bar where up to five unlocked cards are queued for preparation. Card data comes from
 * DataMgr and the config tables. It is split into an unlocked list and a locked list, each sorted,
 * and laid into slots numbered in that combined order, three slots per cloned row. InitFields
 * builds everything in a fixed order; delayed Invokes add the extra rows and the ready bar half a
 * second later. Network and upgrade results arrive as EventMgr events, which update the lists,
 * card states, slot layout, countdown timers and effects.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public class UIMagicCards : UIBase
{
    readonly string UIAssetName = "MagicCardsUI";

    /// <summary>
    /// Horizontal spacing between neighbouring ready-bar slots, before multiplying by
    /// Constants.Screen_Scale.
    /// </summary>
    float Cell_Ready_Weight = 127f;
    UIScrollBar m_Scroll_Bar;//滑动条
    GameObject m_Tips;//底部提示
    private List<uint> m_TotalCards_id = new List<uint>();//总共的卡牌ID
    private List<uint> m_ReadCard_sortLsit = new List<uint>();//已经进入准备区卡牌排序
    private Dictionary<uint, GameObject> m_ReadCardList = new Dictionary<uint, GameObject>();//已经进入准备区的卡牌
    /// <summary>
    /// Each row clone holds three child slots named item0, item1 and item2, so slot number n lives
    /// in row n / 3, child "item" + n % 3.
    /// </summary>
    private List<GameObject> m_showitem_list = new List<GameObject>();//用来放承载卡牌(UI里面的(A4到A22))
    private List<MagicCard> m_Unlock_Card = new List<MagicCard>();//已解锁的卡牌列表

    private List<MagicCard> m_Locked_Card = new List<MagicCard>();//未解锁的卡牌列表
    /// <summary>
    /// Keyed by card id. fillshowItem adds one card object per card it places, locked or unlocked,
    /// and later layout passes move these same objects between slots.
    /// </summary>
    private Dictionary<uint, GameObject> m_Show_Card = new Dictionary<uint, GameObject>();//已经克隆的卡牌(至少已经解锁的)

    /// <summary>
    /// True while the ready bar is open for picking cards. SelectCard then queues or removes cards
    /// instead of opening the upgrade page, and Update_Item hides the progress bars.
    /// </summary>
    private bool m_isCardReading;//是否预约状态
    private GameObject m_MagicCard_Grid;//魔法卡牌Grid
    UIPanel m_CardPanel;
    private Transform m_MagicCard_all;//魔法卡牌Grid下的
    UIGrid m_Grid_Card;
    /// <summary>
    /// Height of the ready grid's background sprite, read the first time the bar is shown or
    /// hidden; 0 means it has not been read yet.
    /// </summary>
    private float Ready_BG_Height = 0f;

    private GameObject m_ReadyCard_Grid;//准备Grid
    private Transform m_ReadyCard_all;//准备Grid下的
    private Transform m_cardposition;//准备区卡牌位置
    private GameObject m_Go_Ready0;//Grid下的Ready0
    private UIButton m_Btn_Ready0;
    UILabel m_Btn0_lbl;
    UISprite m_Btn0_spr;
    private Transform m_reading_btn_effect;
    private UIButton m_Btn_Ready1;
    private UILabel m_lbl_Ready;//准备按钮上的倒计时文本字段
    private Transform m_Ready0_BG;

    private GameObject m_SearchItem;//用于克隆的卡牌容器

    UISlider m_sld_Bar;

    UILabel m_lbl_Bar;

    UILabel m_lbl_Time;
    GameObject m_btn_Time;
    /// <summary>
    /// Sum of the wait times of queued cards, set by count_readyTime; OnClickReady0 sends the
    /// prepare request only when it is above zero.
    /// </summary>
    private int readyTime;//累加填充卡牌后总的时间

    UIButton m_Btn_Back;
    /// <summary>
    /// Seconds left in the current preparation, counted down once per second by updateReadyTime.
    /// </summary>
    int time_count = 0;
    UserCastleInfo cInfo;

    /// <summary>
    /// Seconds until the magic resource is full, counted down by updateMagicTime while the timer
    /// label is held down.
    /// </summary>
    int _time_out = 0;
    /// <summary>
    /// Makes Set_FAX_RendQ set the countdown effect's render order only once.
    /// </summary>
    bool m_Have_Set_Order = false;
    GameObject m_Effect_038;
    GameObject m_Effect_cardDelete;
    /// <summary>
    /// Ready-state effects on grid slots, looked up by slot number in Update_Item.
    /// </summary>
    List<GameObject> m_Effect_Ready = new List<GameObject>();
    public override void Open(UIData uidata, object data = null)
    {
        // The UI prefab loads asynchronously; the base class carries on after onLoadRes is called
        // back.
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<MagicCard>((ECoreEventType.EID_UpGradeCard), UpGradeCard_Success);//卡牌解锁成功
        EventMgr.Instance.AddEventListener<MagicCard>((ECoreEventType.EID_SelectCard), SelectCard);
        EventMgr.Instance.AddEventListener<List<uint>>((ECoreEventType.EID_SendReady_Success), SendReady_Success);//预约成功
        EventMgr.Instance.AddEventListener<List<uint>>((ECoreEventType.EID_Show_Effect_Ready), Show_Effect_Ready);//预约成功
        EventMgr.Instance.AddEventListener<bool>((ECoreEventType.EID_Update_Magic_Exp), Update_Magic_Exp);//魔法值改变
        EventMgr.Instance.AddEventListener<uint>((ECoreEventType.EID_Delete_AlReady_Card), Delete_AlReady_Card);//删除已预约状态的卡牌
        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_Update_Card_count_E, Update_Card_count_E);
    }
    protected override void fillContent()
    {
        // Hides the kingdom page and offsets the main menu while this screen is open; Dispose
        // reverses it.
        Show_Hide_Page(false);
        InitFields();
    }
    protected override void handleLanguage()
    {

    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<MagicCard>((ECoreEventType.EID_UpGradeCard), UpGradeCard_Success);//卡牌解锁成功
        EventMgr.Instance.RemoveEventListener<MagicCard>((ECoreEventType.EID_SelectCard), SelectCard);
        EventMgr.Instance.RemoveEventListener<List<uint>>((ECoreEventType.EID_SendReady_Success), SendReady_Success);//预约成功
        EventMgr.Instance.RemoveEventListener<List<uint>>((ECoreEventType.EID_Show_Effect_Ready), Show_Effect_Ready);//预约成功 
        EventMgr.Instance.RemoveEventListener<bool>((ECoreEventType.EID_Update_Magic_Exp), Update_Magic_Exp);//魔法值改变
        EventMgr.Instance.RemoveEventListener<uint>((ECoreEventType.EID_Delete_AlReady_Card), Delete_AlReady_Card);//删除已预约状态的卡牌
        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_Update_Card_count_E, Update_Card_count_E);
    }
    protected override void afterFillContent()
    {
        // Rows beyond the first four are cloned half a second later by Late_Clone_ShowItem, after
        // InitFields has filled the first twelve slots.
        Invoke("Late_Clone_ShowItem", 0.5f);
        NetMgr.Instance.UINetMagicMsg.Get_Card_Help_Info_Request();
        // Resets both TipsDataMgr magic counters to 0 each time the screen opens.
        DataMgr.Instance.TipsDataMgr.Set_magic_Power(0);
        DataMgr.Instance.TipsDataMgr.Set_magic_Ready(0);
    }
    public override void Dispose()
    {
        // Restores the kingdom page and main menu before the objects are destroyed.
        Show_Hide_Page(true);
        // Stops every pending Invoke and InvokeRepeating on this component, including countdowns
        // and delayed layout calls, so none runs after the objects below are destroyed.
        CancelInvoke();
        m_TotalCards_id = null;
        m_ReadCard_sortLsit = null;
        m_Unlock_Card = null;
        m_Locked_Card = null;
        cInfo = null;

        m_Effect_038 = null;
        m_Effect_cardDelete = null;


        foreach (GameObject obj in m_ReadCardList.Values)
        {
            GameObject.Destroy(obj);
        }
        foreach (GameObject obj in m_Show_Card.Values)
        {
            GameObject.Destroy(obj);
        }
        for (int i = 0; i < m_showitem_list.Count; i++)
        {
            GameObject.Destroy(m_showitem_list[i]);
        }
        for (int i = 0; i < m_Effect_Ready.Count; i++)
        {
            GameObject.Destroy(m_Effect_Ready[i]);
        }

        base.Dispose();
    }

    /// <summary>
    /// 初始化字段
    /// </summary>
    private void InitFields()
    {
        UIButton m_DetialButton = getChild("BlackBg/Btn_Detial").GetComponent<UIButton>();
        setButtonClickEvent(m_DetialButton, this, "PressHelp");

        m_MagicCard_Grid = getChild("CardGrid").gameObject;
        m_CardPanel = m_MagicCard_Grid.transform.FindChild("CardPanel").GetComponent<UIPanel>();
        m_MagicCard_all = m_MagicCard_Grid.transform.FindChild("CardPanel/Grid_All");
        m_Grid_Card = m_MagicCard_all.GetComponent<UIGrid>();

        m_ReadyCard_Grid = getChild("ReadyGrid").gameObject;
        m_ReadyCard_all = m_ReadyCard_Grid.transform.FindChild("ReadtPanel/Grid_All");
        m_cardposition = m_ReadyCard_all.transform.FindChild("cardposition");
        m_Go_Ready0 = getChild("ReadyGrid/Btn_Ready0").gameObject;
        m_Btn_Ready0 = getChild("ReadyGrid/Btn_Ready0/Panel/Btn_Collider").GetComponent<UIButton>();
        m_Btn0_lbl = getElement<UILabel>(m_Go_Ready0.transform, "Panel/lbl_des");
        m_Btn0_lbl.text = I18N.T("magic_btn_6");
        m_Btn0_spr = getElement<UISprite>(m_Go_Ready0.transform, "Panel/BG");
        m_lbl_Ready = m_Go_Ready0.transform.FindChild("Panel/lbl_time").GetComponent<UILabel>();
        m_Btn_Ready1 = getChild("ReadyGrid/Btn_Ready1").GetComponent<UIButton>();
        m_Btn_Ready1.transform.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T("magic_btn_6");
        m_Ready0_BG = m_Btn_Ready1.transform.FindChild("bg06");

        m_SearchItem = getChild("SearchItem").gameObject;
        // Scales the template's three slots before any row is cloned, so every clone inherits the
        // screen scale.
        for (int i = 0; i < 3; i++)
        {
            m_SearchItem.transform.FindChild("item" + i).localScale = new Vector3(Constants.Screen_Scale, Constants.Screen_Scale, 1f);
        }
        // The template stays hidden and is used only as a source for row clones.
        m_SearchItem.SetActive(false);

        m_sld_Bar = getChild("BlackBg/MagicBarItem").GetComponent<UISlider>();
        m_lbl_Bar = getChild("BlackBg/MagicBarItem/lbl_count").GetComponent<UILabel>();

        m_lbl_Time = getChild("BlackBg/Magic_Time/lbl_time").GetComponent<UILabel>();
        m_btn_Time = getChild("BlackBg/Magic_Time").gameObject;
        m_Btn_Back = getChild("BlackBg/Btn_Back").GetComponent<UIButton>();
        getChild("BlackBg/lbl_name").GetComponent<UILabel>().text = I18N.T("btn_city_10");
        m_Effect_038 = getChild("FX_UI038").gameObject;

        m_Effect_cardDelete = getChild("ReadyGrid/ReadtPanel/cardDelete").gameObject;
        m_Effect_cardDelete.transform.localScale *= Constants.Screen_Scale;

        // Sets the render queue of the shatter effect's "suipian" child to 4500.
        m_Effect_cardDelete.transform.FindChild("suipian").SetMaterialRenderQueue(4500);
        m_Effect_cardDelete.SetActive(false);

        m_Tips = getChild("CardGrid/Tips").gameObject;
        m_Scroll_Bar = getChild("CardGrid/Bar").GetComponent<UIScrollBar>();

        // The parameter is bound to this scroll bar, so OnBarChange receives it on every change.
        EventDelegate onchange = new EventDelegate(this, "OnBarChange");
        onchange.parameters[0] = new EventDelegate.Parameter(m_Scroll_Bar);
        m_Scroll_Bar.onChange.Add(onchange);

        setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");
        setButtonClickEvent(m_Btn_Ready0, this, "OnClickReady0");
        setButtonClickEvent(m_Btn_Ready1, this, "OnClickReady1");
        // onPress fires on both press and release, letting Show_Time_bar show the timer only while
        // it is held.
        UIEventListener.Get(m_btn_Time).onPress = Show_Time_bar;
        // Order matters here. The ids must be loaded before Fill_Card_List splits them, rows must
        // exist before InitShowItem writes into slots, and the lists must be sorted first.
        // InitReadItem is delayed because it copies card objects out of m_Show_Card.
        InitMagicExp();
        Get_All_Cardid();
        Clone_ShowItem();
        Fill_Card_List();
        Read_Cardinfo_from_Table();
        InitShowItem(0, 11);
        Invoke("InitReadItem", 0.5f);
    }
    void PressHelp(GameObject go)
    {
        UIMgr.Instance.Open(EUIPage.UI_Magic_Guide_Pop);
    }

    /// <summary>
    /// 初始化魔法值显示
    /// </summary>
    private void InitMagicExp()
    {
        cInfo = DataMgr.Instance.GetCurCastleInfo();
        // Casts to float before dividing so the slider does not truncate to 0; for example 300 of
        // 1000 gives 0.3.
        m_sld_Bar.value = (float)cInfo.Res_magic.CurrentNum / cInfo.Res_magic.StoreNum;
        m_lbl_Bar.text = string.Format("{0}:{1}/{2}", I18N.T("magic_name_25"), cInfo.Res_magic.CurrentNum, cInfo.Res_magic.StoreNum);
    }


    /// <summary>
    /// 初始化卡牌Item
    /// </summary>
    /// <param name="_start">从第几个开始 =数量-1</param>
    /// <param name="_end">到第几个结束 =数量-1</param>
    private void InitShowItem(int _start, int _end)
    {
        // Walks the unlocked list and then the locked list as one sequence, skipping the first
        // _start cards and filling each later card into the slot of the same number until slot
        // _end has been filled. For example, (0, 11) fills slots 0 to 11, and (12, 20) skips 12
        // cards and fills from slot 12 to the end of the lists.
        int num = _start;
        int init_num = 0;
        for (int i = 0; i < m_Unlock_Card.Count; i++)
        {
            // init_num counts skipped cards and is shared by both loops, so skipping carries over
            // from the unlocked list into the locked list.
            if (init_num < num)
            {
                init_num++;
                continue;
            }
            else
            {
                // Raising init_num to _end once filling has begun means it never again falls below
                // num, so every later card is filled until num passes _end.
                init_num = _end;
                fillshowItem(m_Unlock_Card[i], num);
                num++;
                if (num > _end)
                {
                    return;
                }
            }
        }
        for (int i = 0; i < m_Locked_Card.Count; i++)
        {
            if (init_num < num)
            {
                init_num++;
                continue;
            }
            else
            {
                init_num = _end;
                fillshowItem(m_Locked_Card[i], num);
                num++;
                if (num > _end)
                {
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds the ready bar from the castle's saved card order, then shows either the running
    /// preparation countdown or the button that opens the bar.
    /// </summary>
    private void InitReadItem()
    {
        m_ReadCard_sortLsit.Clear();
        if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
        {
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Count > 0)
            {
                // Saved entries of 0 are skipped. Each card's x position uses its index i in the
                // saved list, so empty entries leave gaps.
                for (int i = 0; i < DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Count; i++)
                {
                    uint id = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit[i];
                    if (id != 0)
                    {//显示准备区的卡牌
                        // The id must already be in m_Show_Card, or the dictionary indexer throws.
                        GameObject Cloned_Boj = m_Show_Card[id];
                        GameObject mCard = (GameObject)GameObject.Instantiate(Cloned_Boj, transform.position, transform.rotation);

                        if (m_Show_Card[id].GetComponent<UICardsItem>().m_cardinfo.card_State == 3)
                        {
                            Add_Ready_Effect(mCard.transform);
                        }
                        mCard.GetComponent<UICardsItem>().UpdateInfos(m_Show_Card[id].GetComponent<UICardsItem>().m_cardinfo);
                        Transform Box = mCard.transform.FindChild("HighBox");
                        if (Box)
                        {
                            // Removes the HighBox child from the copy; the ready-bar cards are
                            // built without it.
                            DestroyImmediate(Box.gameObject);
                        }
                        mCard.name = id.ToString();
                        // Slot 2 sits on cardposition and each step is one scaled cell: with scale
                        // 1, i = 0 is 254 units left and i = 4 is 254 units right.
                        UIUsefulTool.SetGridChild(mCard, m_ReadyCard_all, 0.25f * Constants.Screen_Scale, new Vector3(m_cardposition.localPosition.x + Cell_Ready_Weight * Constants.Screen_Scale * (i - 2), m_cardposition.localPosition.y, 0), true);
                        m_ReadCardList.Add(id, mCard);
                        Lsit_additem(m_ReadCard_sortLsit, id);
                    }
                }
            }
        }
        // Remaining time is the saved time left minus the time since it was saved. For example, 60
        // s saved at Time.time 100 and read at 110 gives 50. The castle entry is indexed directly
        // here, so it must exist.
        time_count = (int)(DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_left_time - (Time.time - DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].gameRunTime));
        if (time_count > 0)
        {
            m_Go_Ready0.gameObject.SetActive(true);
            Show_Ready_Panel(0);
            Set_Btn_Ready0_State(false);
            // Starts ticking with no initial delay, so the first decrement happens immediately.
            InvokeRepeating("updateReadyTime", 0, 1);
            m_Btn_Ready0.isEnabled = false;
            Set_FAX_RendQ();
        }
        else
        {
            m_Go_Ready0.gameObject.SetActive(false);
            m_Btn_Ready1.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Prepares the countdown effect on the ready button and resets its scale to full, because
    /// updateReadyTime shrinks it or sets it to zero.
    /// </summary>
    private void Set_FAX_RendQ()
    {
        // The lookup and the Y scaling of Amination_Plane02 run only once, since the transform is
        // cached; repeat calls do not compound the scale.
        if (m_reading_btn_effect == null)
        {
            m_reading_btn_effect = m_Go_Ready0.transform.FindChild("FXUI_magicButton");
            Transform ling = m_reading_btn_effect.FindChild("Amination_Plane02");
            ling.localScale = new Vector3(ling.localScale.x, ling.localScale.y * Constants.Screen_Scale, ling.localScale.z);
        }
        m_reading_btn_effect.localScale = Vector3.one;
        if (!m_Have_Set_Order)
        {
            m_Have_Set_Order = true;
            m_reading_btn_effect.SetMaterialRenderQueue_Sort(1);
        }
    }
    /// <summary>
    /// Handles a click on a card. Outside ready mode it opens the upgrade page. In ready mode it
    /// toggles the card in or out of the ready bar, then recomputes the total wait.
    /// </summary>
    public void SelectCard(CoreEvent<MagicCard> info)
    {
        uint id = info.Data.id;
        if (m_isCardReading)
        {
            if (m_ReadCardList.ContainsKey(id) && m_ReadCardList[id] != null)//如果已经预约的卡牌再次按下就移除
            {
                // Cards in state 3 are not pulled straight off the bar; a removal popup opens
                // instead, and its result comes back through Delete_AlReady_Card.
                if (DataMgr.Instance.Judge_Card_State(DataMgr.CCastleGuid, id, 3)) //显示可以移除的状态
                {
                    UIMgr.Instance.Open(EUIPage.UI_MagicRemove, info.Data);
                }
                else
                {
                    // Attaches Delete_GameObj with a position 100 units above the card, removes
                    // the card from both ready lists, brightens the grid card again and slides the
                    // remaining cards into their new slots.
                    m_ReadCardList[id].AddComponent<Delete_GameObj>().Init(0.35f, 0.30f, new Vector3(m_ReadCardList[id].transform.localPosition.x, m_ReadCardList[id].transform.localPosition.y + 100, m_ReadCardList[id].transform.localPosition.z));
                    Remove_From_Ready(id);
                    Set_Card_Color(m_Show_Card[id], true);
                    UpdateGridReposition();
                }
            }
            else//如果卡牌没预约并且未上限就增加
            {
                if (!DataMgr.Instance.Judge_Card_Unlocked(DataMgr.CCastleGuid, id)) //显示不可预约的状态
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("magic_name_49"));//该卡牌尚未解锁

                    return;
                }
                // The ready bar holds at most five cards.
                if (m_ReadCardList.Count >= 5)
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("magic_prompt_15"));
                    return;
                }
                // The bar shows a copy; the grid card stays in place and is dimmed below.
                GameObject mCard = (GameObject)GameObject.Instantiate(m_Show_Card[id], transform.position, transform.rotation);
                if (info.Data.card_State == 3)
                {
                    Add_Ready_Effect(mCard.transform);
                }
                mCard.name = info.Data.id.ToString();

                Transform Box = mCard.transform.FindChild("HighBox");
                if (Box)
                {
                    BoxCollider boxVol = mCard.transform.GetComponent<BoxCollider>();
                    if (boxVol)
                    {
                        // When the HighBox child is present, the copy's box collider is also cut
                        // to a hundredth of its size.
                        boxVol.size /= 100f;
                    }
                    DestroyImmediate(Box.gameObject);
                }

                mCard.GetComponent<UICardsItem>().UpdateInfos(m_Show_Card[id].GetComponent<UICardsItem>().m_cardinfo);
                UIUsefulTool.SetGridChild(mCard, m_ReadyCard_all, 0.25f * Constants.Screen_Scale, true);
                // Starts the copy at the grid card's world position, so it tweens across to its
                // bar slot, which is the next free index (the current count).
                mCard.transform.position = m_Show_Card[id].transform.position;
                Vector3 End_Pos = Get_ReadyCard_POs(m_ReadCardList.Count);
                iTween.MoveTo(mCard, End_Pos, 0.5f);


                // The key can already exist holding a destroyed or null object, which fails the
                // first check above; the entry is overwritten rather than added twice.
                if (m_ReadCardList.ContainsKey(id))
                {
                    m_ReadCardList[id] = mCard;
                }
                else
                {
                    m_ReadCardList.Add(id, mCard);
                }
                Lsit_additem(m_ReadCard_sortLsit, id);
                Set_Card_Color(m_Show_Card[id], false);
            }
            count_readyTime();
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_CardsUpGrade, info.Data);
        }
    }
    /// <summary>
    /// 发送准备
    /// </summary>
    void OnClick_SendReady()
    {
        // Sends the ids in bar order, which is the order cards were added.
        NetMgr.Instance.UINetMagicMsg.SendMagic_Skill_prepareRequest(m_ReadCard_sortLsit);
    }
    /// <summary>
    /// Prepare request accepted. Restores grid card colours, starts the countdown from the castle's
    /// saved time, swaps to the disabled countdown button and marks the confirmed cards as state 2.
    /// </summary>
    private void SendReady_Success(CoreEvent<List<uint>> e)
    {
        for (int j = 0; j < m_ReadCard_sortLsit.Count; j++)
        {
            Set_Card_Color(m_Show_Card[m_ReadCard_sortLsit[j]], true);
        }

        time_count = (int)(DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_left_time - (Time.time - DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].gameRunTime));
        Set_Btn_Ready0_State(false);
        // Unlike InitReadItem, the first tick comes after one second.
        InvokeRepeating("updateReadyTime", 1, 1);
        m_Go_Ready0.gameObject.SetActive(true);
        m_Btn_Ready0.isEnabled = false;
        m_Btn_Ready1.gameObject.SetActive(false);
        Update_Card_State(e.Data, 2);//设置卡牌为准备状态
        Set_FAX_RendQ();
    }
    //升级成功
    private void UpGradeCard_Success(CoreEvent<MagicCard> info)
    {
        // Refreshes the card view first; Update_UnLock then moves the card between lists and
        // re-lays the slots.
        m_Show_Card[info.Data.id].GetComponent<UICardsItem>().UpdateInfo(info.Data, true);
        Update_UnLock(info.Data);
    }
    //显示准备区卡牌的预约动画
    private void Show_Effect_Ready(CoreEvent<List<uint>> e)
    {
        // Zeroing the counter makes the next updateReadyTime tick, if one is still scheduled,
        // finish the countdown and close the bar.
        time_count = 0;
        Update_Card_State(e.Data, 3);//设置卡牌为可预约状态
        ReadyPanel_Add_Ready_Effect(e.Data);
    }
    //成功移除已经准备的卡牌
    private void Delete_AlReady_Card(CoreEvent<uint> e)
    {
        // Turning the shatter effect off and on again at the card's position restarts it on every
        // deletion.
        m_Effect_cardDelete.SetActive(false);
        m_Effect_cardDelete.transform.position = m_ReadCardList[e.Data].transform.position;
        m_Effect_cardDelete.SetActive(true);
       
        Destroy(m_ReadCardList[e.Data]);
        Remove_From_Ready(e.Data);
        
        List<uint> _ids = new List<uint>();
        _ids.Add(e.Data);
        Update_Card_State(_ids,1);//设置原来预约了的卡牌为可预约的状态
        // Cards close the gap after 0.3 s, once the deleted card and its effect have been placed.
        Invoke("UpdateGridReposition", 0.3f);
    }

    /// <summary>
    /// 填充卡牌(已解锁的在前)
    /// </summary>
    public void Fill_Card_List()
    {
        // The unlocked list is replaced only when the castle has unlocked cards; otherwise it
        // keeps its previous contents.
        if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.Count > 0)
        {
            m_Unlock_Card.Clear();
            foreach (MagicCard item in DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.Values)
            {
                m_Unlock_Card.Add(item);
            }
        }
        m_Locked_Card.Clear();
        // Every table id that is not unlocked gets a placeholder card at level 0 and state 0;
        // these placeholders carry only id, level and state until Read_Cardinfo_from_Table.
        for (int i = 0; i < m_TotalCards_id.Count; i++)
        {
            if (DataMgr.Instance.Judge_Card_Unlocked(DataMgr.CCastleGuid, m_TotalCards_id[i]))
            {
                continue;
            }
            else
            {
                MagicCard temp = new MagicCard();
                temp.id = m_TotalCards_id[i];
                temp.level = 0;
                temp.card_State = 0;//不可用状态
                m_Locked_Card.Add(temp);
            }
        }
    }
    /// <summary>
    /// 表解析卡牌
    /// </summary>
    public void Read_Cardinfo_from_Table()
    {
        for (int i = 0; i < m_Unlock_Card.Count; i++)
        {
            m_Unlock_Card[i].Add_Table_info();
        }
        for (int i = 0; i < m_Locked_Card.Count; i++)
        {
            m_Locked_Card[i].Add_Table_info();
        }

        if (m_Unlock_Card.Count > 1)
        {
            // Sort uses MagicCard's own comparison, so the on-screen order comes from MagicCard.
            // Slot numbers depend on this order.
            m_Unlock_Card.Sort();
        }
        if (m_Locked_Card.Count > 1)
        {
            m_Locked_Card.Sort();
        }
    }

    /// <summary>
    /// 获取所有卡牌ID
    /// </summary>
    public void Get_All_Cardid()
    {
        // Loads the ids only once; the list keeps them across calls.
        if (m_TotalCards_id.Count == 0)
        {
            Dictionary<string, Dictionary<string, string>> temp = ConfigMgr.Instance.getTable("magic_skill");
            if (temp.Count > 0)
            {
                foreach (var item in temp)
                {
                    // uint.Parse throws if a key of the magic_skill table is not a non-negative
                    // integer.
                    m_TotalCards_id.Add(uint.Parse(item.Key));
                }
            }
        }
    }

    /// <summary>
    /// 克隆放置卡牌的空间
    /// </summary>
    public void Clone_ShowItem()
    {
        // Four rows of three give the twelve slots that InitShowItem(0, 11) fills.
        for (int i = 0; i < 4; i++)
        {
            GameObject Cloned_Boj = (GameObject)GameObject.Instantiate(m_SearchItem.gameObject);
            Cloned_Boj.name = string.Format("SearchItem{0}", i);
            UIUsefulTool.SetGridChild(Cloned_Boj, m_MagicCard_all, true);
            m_showitem_list.Add(Cloned_Boj);
        }
        // The grid's local position is saved and written back around the cell-height change, so it
        // stays where it was.
        Vector3 oldpos = m_MagicCard_all.transform.localPosition;
        m_Grid_Card.cellHeight *= Constants.Screen_Scale;
        m_MagicCard_all.transform.localPosition = oldpos;
    }

    /// <summary>
    /// 后续克隆
    /// </summary>
    public void Late_Clone_ShowItem()
    {
        //原来克隆4个
        int shouldClone_Num = m_TotalCards_id.Count / 3;
        int left_count = m_TotalCards_id.Count % 3;
        if (left_count > 0) shouldClone_Num++;
        if (shouldClone_Num <= 4) return;
        for (int i = 4; i < shouldClone_Num; i++)
        {
            GameObject Cloned_Boj = (GameObject)GameObject.Instantiate(m_SearchItem.gameObject);
            Cloned_Boj.name = string.Format("SearchItem{0}", i);
            UIUsefulTool.SetGridChild(Cloned_Boj, m_MagicCard_all, true);
            m_showitem_list.Add(Cloned_Boj);
        }

        // Fills cards from slot 12 onward; _end equals the card count, so the loops run out before
        // num can pass it.
        InitShowItem(12, m_TotalCards_id.Count);
        m_Grid_Card.Reposition();
    }

    /// <summary>
    /// 更新解锁状态
    /// </summary>
    void Update_UnLock(MagicCard info)
    {
        // Level 1 means the card has just been unlocked: it moves from the locked list to the
        // unlocked list with state 1. Any other level updates an unlocked card in place.
        if (info.level == 1)//如果卡牌达到1级(解锁)
        {
            bool isfind = false;
            for (int i = 0; i < m_Locked_Card.Count; i++)//检查该卡牌是否在未解锁列表里
            {
                if (m_Locked_Card[i].id == info.id)
                {
                    isfind = true;

                    m_Locked_Card[i].level = info.level;
                    m_Locked_Card[i].card_State = 1;//改为可用状态
                    m_Locked_Card[i].Add_Table_info();
                    EventMgr.Instance.DispatchEvent<MagicCard>(new CoreEvent<MagicCard>(ECoreEventType.EID_ShowUpgradeEffect, m_Locked_Card[i]));//发送等级变化信息
                    m_Unlock_Card.Add(m_Locked_Card[i]);
                    // The DataMgr entry is overwritten only if the card is already listed there as
                    // unlocked; otherwise only an error is logged.
                    if (DataMgr.Instance.Judge_Card_Unlocked(DataMgr.CCastleGuid, info.id))
                    {
                        DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[info.id] = m_Locked_Card[i];
                    }
                    else
                    {
                        Log.E("卡牌在解锁列表里面没有找到");
                    }
                    // Removing inside the loop is followed straight away by break, so the loop
                    // index never goes stale.
                    m_Locked_Card.Remove(m_Locked_Card[i]);
                    break;
                }
            }
            if (!isfind)
            {
                Log.E("没有找到需要解锁的卡牌{0}", info.id);
            }
        }
        else
        {
            bool isfind = false;
            for (int i = 0; i < m_Unlock_Card.Count; i++)
            {
                if (m_Unlock_Card[i].id == info.id)
                {
                    isfind = true;

                    m_Unlock_Card[i].level = info.level;
                    m_Unlock_Card[i].Add_Table_info();

                    if (DataMgr.Instance.Judge_Card_Unlocked(DataMgr.CCastleGuid, info.id))
                    {
                        DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[info.id] = m_Unlock_Card[i];
                    }
                    else
                    {
                        Log.E("卡牌在解锁列表里面没有找到");
                    }
                    EventMgr.Instance.DispatchEvent<MagicCard>(new CoreEvent<MagicCard>(ECoreEventType.EID_ShowUpgradeEffect, m_Unlock_Card[i]));//发送等级变化信息
                    break;
                }
            }
            if (!isfind)
            {
                Log.E("没有找到需要升级的卡牌{0}", info.id);
            }
        }
        // After re-sorting, every unlocked card (states 0 to 3) is moved to its new slot. Locked
        // cards follow from slot m_Unlock_Card.Count, so each shifts down one slot after an
        // unlock.
        m_Unlock_Card.Sort();
        Update_UnlockCard_Pos(3, 0);
        Update_lockCard_Pos();

    }
    /// <summary>
    /// 修改卡牌的状态
    /// </summary>
    /// <param name="_ids">卡牌ID</param>
    void Update_Card_State(List<uint> _ids, int _State)
    {
        bool isfind = false;
        for (int i = 0; i < _ids.Count; i++)
        {
            isfind = false;
            for (int j = 0; j < m_Unlock_Card.Count; j++)
            {
                if (m_Unlock_Card[j].id == _ids[i])
                {
                    isfind = true;
                    // A card already in state 3 keeps that state when state 2 is requested; all
                    // other changes apply.
                    if (m_Unlock_Card[j].card_State != 3 || _State != 2)
                    {
                        m_Unlock_Card[j].card_State = _State;
                        m_Unlock_Card[j].Add_Table_info();
                    }
                    break;
                }
            }
            if (!isfind)
            {
                Log.E("卡牌{0}不在已经解锁的列表里面", _ids[i]);
            }
        }
        m_Unlock_Card.Sort();
        // Only cards within the affected state range are moved. Setting 3 re-lays states 2 to 3,
        // setting 2 re-lays 1 to 2, and setting 1 re-lays 1 to 3.
        switch (_State)
        {
            case 3: Update_UnlockCard_Pos(3, 2); break;
            case 2: Update_UnlockCard_Pos(2, 1); break;
            case 1: Update_UnlockCard_Pos(3, 1); break;
        }
    }
    //fstate-最高状态,tState-最低状态
    void Update_UnlockCard_Pos(int F_State, int T_State)
    {
        // _num counts every card, moved or not, so each card's slot always equals its index in the
        // sorted list.
        int _num = 0;
        for (int i = 0; i < m_Unlock_Card.Count; i++)
        {
            if (m_Unlock_Card[i].card_State <= F_State && m_Unlock_Card[i].card_State >= T_State)
            {
                UpdateshowItem(m_Unlock_Card[i], _num, m_Show_Card[m_Unlock_Card[i].id]);
            }
            _num++;
        }
    }
    void Update_lockCard_Pos()
    {
        int _num = m_Unlock_Card.Count;
        for (int i = 0; i < m_Locked_Card.Count; i++)
        {
            UpdateshowItem(m_Locked_Card[i], _num, m_Show_Card[m_Locked_Card[i].id]);
            _num++;
        }
    }
    /// <summary>
    /// 更新卡牌数据
    /// </summary>
    /// <param name="_cardInfo">卡牌信息</param>
    /// <param name="_num">编码</param>
    /// <param name="_go">克隆卡牌</param>
    void UpdateshowItem(MagicCard _cardInfo, int _num, GameObject _go)
    {
        // Moves an existing card object into slot _num, for example slot 7 → row 2, item1, then
        // refreshes that slot's bar, label and effect.
        Transform _item = m_showitem_list[_num / 3].transform.FindChild("item" + _num % 3);
        Set_Card_Pos_Scale(_go, _item);
        Update_Item(_cardInfo, _item, _num);
    }
    /// <summary>
    /// 填充卡牌数据
    /// </summary>
    /// <param name="_cardInfo">卡牌信息</param>
    /// <param name="_num">编码</param>
    void fillshowItem(MagicCard _cardInfo, int _num)
    {
        Transform _item = m_showitem_list[_num / 3].transform.FindChild("item" + _num % 3);
        _item.gameObject.SetActive(true);
        // Builds a new card from the scene's card prefab and registers it by id; Add throws if
        // this id was already filled.
        GameObject Cloned_Boj = (GameObject)GameObject.Instantiate(KindomSceneMgr.Instance.mCardsItem, transform.position, transform.rotation);
        Cloned_Boj.AddComponent<UICardsItem>().Init(_cardInfo);
        Cloned_Boj.name = _cardInfo.id.ToString();
        Set_Card_Pos_Scale(Cloned_Boj, _item);
        m_Show_Card.Add(_cardInfo.id, Cloned_Boj);
        Update_Item(_cardInfo, _item, _num);
    }

    void Update_Item(MagicCard _cardInfo, Transform _item, int num)
    {
        // Number of card items held for this card. The bar compares it with the card's item value,
        // clamping to full, for example 3 of 10 gives 0.3.
        int countT = ItemMgr.Instance.GetHaveCountByItemID_CardItem(_cardInfo.id);
        if (_cardInfo.isTowerLevel_R)//判定法师塔达到了才可解锁
        {
            _item.FindChild("lbl_UnlockLV").gameObject.SetActive(false);
            if (!m_isCardReading)
            {
                Transform UIsl_P = _item.FindChild("ProgressBarItem");
                UIsl_P.gameObject.SetActive(true);
                if (countT >= _cardInfo.item)
                {
                    UIsl_P.GetComponent<UISlider>().value = 1;
                }
                else
                {
                    UIsl_P.GetComponent<UISlider>().value = (float)countT / _cardInfo.item;
                }
                UIsl_P.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0}/{1}", countT, _cardInfo.item);
                //绿色闪烁
                if (countT >= _cardInfo.item && DataMgr.Instance.UserData.MagicDust >= _cardInfo.Stars)
                {
                    getElement<UISprite>(UIsl_P, "pic_ProgressBar").spriteName = "Green_00000";
                    getElement<UISpriteAnimation>(UIsl_P, "pic_ProgressBar").enabled = true;
                }
                else//蓝色
                {
                    getElement<UISprite>(UIsl_P, "pic_ProgressBar").spriteName = "Blue_00000";
                    getElement<UISpriteAnimation>(UIsl_P, "pic_ProgressBar").enabled = false;
                }
            }
        }
        else//法师塔等级不够,显示要解锁的等级文字
        {
            _item.FindChild("ProgressBarItem").gameObject.SetActive(false);
            _item.FindChild("lbl_UnlockLV").gameObject.SetActive(true);
            _item.FindChild("lbl_UnlockLV").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_5"), _cardInfo.tower_level);
        }
        // Reuses the effect stored at this slot number when there is one, and hides it when the
        // card leaves state 3.
        if (_cardInfo.card_State == 3)
        {
            Set_Ready_Effect(num, _item);
        }
        else
        {
            if (m_Effect_Ready.Count > num)
            {
                m_Effect_Ready[num].SetActive(false);
            }
        }
    }
    private void Update_Card_count_E(CoreEvent<uint> e)
    {
        Update_Card_count(m_Show_Card[e.Data], e.Data);
    }
    void Update_Card_count(GameObject _Card_Go, uint _id)
    {
        int id;
        if (DataMgr.Instance.Dic_MagicSkill_Info.ContainsKey(_id))
        {
            // The magic_exp row id is the card id × 1000 plus its level from Dic_MagicSkill_Info,
            // for example card 12 at level 3 → 12003. A card with no level entry uses id × 1000.
            id = (int)_id * 1000 + DataMgr.Instance.Dic_MagicSkill_Info[_id];
        }
        else
        {
            id = (int)_id * 1000;
        }
        // int.Parse throws if the tower_level value is missing or not a number.
        int need_level = int.Parse(ConfigMgr.Instance.getValue(id, "tower_level", "magic_exp"));

        if (need_level <= DataMgr.Instance.GetHighestLvByBuildType(BuildingType.btype_mage_tower))//判定法师塔达到了才可解锁
        {
            // The slot is found through the card's parent, so the card must already be placed in a
            // slot.
            Transform item = _Card_Go.transform.parent;
            Transform UIsl_P = item.FindChild("ProgressBarItem");
            int countT = ItemMgr.Instance.GetHaveCountByItemID_CardItem(_id);
            int itemid = int.Parse(ConfigMgr.Instance.getValue(id, "item", "magic_exp"));
            if (countT >= itemid)
            {
                UIsl_P.GetComponent<UISlider>().value = 1;
            }
            else
            {
                UIsl_P.GetComponent<UISlider>().value = (float)countT / itemid;
            }
            UIsl_P.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0}/{1}", countT, itemid);
        }
    }
    //设置卡牌等待时间
    void Set_Card_To_Ready(bool isReady)
    {
        // Unlocked cards come first in slot order, so slot numbers 0 to Count−1 cover exactly the
        // unlocked cards.
        int _num = 0;
        for (int i = 0; i < m_Unlock_Card.Count; i++)
        {
            Set_Card_War_State(m_Unlock_Card[i].wait_time, _num, isReady, m_Unlock_Card[i].isTowerLevel_R);
            _num++;
        }
    }
    /// <summary>
    /// 设置卡牌时间状态
    /// </summary>
    /// <param name="_time">时间</param>
    /// <param name="_num">显示所在的容器编号</param>
    /// <param name="isready">是否点击预约</param>
    void Set_Card_War_State(int _time, int _num, bool isready, bool isShowBar)
    {
        Transform _item = m_showitem_list[_num / 3].transform.FindChild("item" + _num % 3);
        // In ready mode the slot shows the card's wait time instead of the bar and unlock label.
        // Otherwise the time is hidden and either the bar or the unlock label shows, depending on
        // isShowBar.
        if (isready)
        {
            _item.FindChild("ProgressBarItem").gameObject.SetActive(false);
            _item.FindChild("lbl_UnlockLV").gameObject.SetActive(false);
            _item.FindChild("time").gameObject.SetActive(true);
            UnityEngineExtends.Convert_time(_time, _item.FindChild("time/lbl_cont").GetComponent<UILabel>());
        }
        else
        {
            _item.FindChild("time").gameObject.SetActive(false);
           
            if (isShowBar)
            {
                _item.FindChild("ProgressBarItem").gameObject.SetActive(true);
                _item.FindChild("lbl_UnlockLV").gameObject.SetActive(false);
            }
            else
            {
                _item.FindChild("ProgressBarItem").gameObject.SetActive(false);
                _item.FindChild("lbl_UnlockLV").gameObject.SetActive(true);
            }
         }
    }
    /// <summary>
    /// 触发队列重新排序
    /// </summary>
    private void UpdateGridReposition()
    {
        // Index in the sort list is the slot, so removing a card slides each later card one slot
        // to the left over 1 s.
        for (int i = 0; i < m_ReadCard_sortLsit.Count; i++)
        {
            Vector3 EndPOS = Get_ReadyCard_POs(i);
            iTween.MoveTo(m_ReadCardList[m_ReadCard_sortLsit[i]], EndPOS, 1);

        }
    }

    /// <summary>
    /// 显示准备栏目的界面
    /// </summary>
    private void Show_Ready_Panel(float _time)
    {
        // Anchoring the card panel and showing the Ready0 button wait 0.3 s, matching the tween
        // time that OnClickReady1 passes.
        Invoke("Set_CardPanel", 0.3f);
        m_Btn_Ready1.gameObject.SetActive(false);
        if (Ready_BG_Height == 0)
        {
            Ready_BG_Height = m_ReadyCard_all.GetComponent<UISprite>().height;
        }
        // Raises the ready grid by the background height from its current position; _time 0 snaps
        // it there at once, as InitReadItem needs.
        float POSY = m_ReadyCard_all.localPosition.y + Ready_BG_Height;
        if (_time > 0)
        {
            TweenPosition.Begin(m_ReadyCard_all.gameObject, _time, new Vector3(0, POSY, 0));
        }
        else
        {
            m_ReadyCard_all.transform.localPosition = new Vector3(0, POSY, 0);
        }
    }

    private void Set_Btn_Ready0_State(bool _state)
    {
        if (_state)
        {
            m_Btn0_lbl.text = I18N.T("magic_btn_6");
            m_Btn0_spr.spriteName = "Back_fashita_Xia";
        }
        else
        {
            // false gives the countdown look (mass_25 label); true restores the magic_btn_6 label
            // and sprite.
            m_Btn0_lbl.text = I18N.T("mass_25");
            m_Btn0_spr.spriteName = "Back_fashita_Xia1";
        }
    }
    /// <summary>
    /// 隐藏准备栏目
    /// </summary>
    private void Hide_Ready_Panel()
    {
        // Cancels a pending Set_CardPanel, so closing within 0.3 s of opening does not re-anchor
        // the card panel afterwards.
        CancelInvoke("Set_CardPanel");
        Invoke("Enabel_Btn1", 0.3f);
        m_Go_Ready0.gameObject.SetActive(false);
        if (Ready_BG_Height == 0)
        {
            Ready_BG_Height = m_ReadyCard_all.GetComponent<UISprite>().height;
        }
        float POSY = m_ReadyCard_all.localPosition.y - Ready_BG_Height;
        TweenPosition.Begin(m_ReadyCard_all.gameObject, 0.3f, new Vector3(0, POSY, 0));
        // Anchors the card panel back to the top edge of bg06 with no offset, then lays out the
        // grid again.
        m_CardPanel.bottomAnchor.Set(m_Ready0_BG, 1, 0);
        m_Grid_Card.Reposition();
        m_Grid_Card.enabled = true;
    }
    private void Set_CardPanel()
    {
        m_CardPanel.bottomAnchor.Set(m_Ready0_BG, 1, Ready_BG_Height);
        Enabel_Btn0();
    }
    private void Enabel_Btn0()
    {
        m_Go_Ready0.gameObject.SetActive(true);
    }
    private void Enabel_Btn1()
    {
        m_Btn_Ready1.gameObject.SetActive(true);
    }
    /// <summary>
    /// 设置卡牌准备时染色
    /// </summary>
    /// <param name="_card"></param>
    /// <param name="isWhite"></param>
    void Set_Card_Color(GameObject _card, bool isWhite)
    {
        if (isWhite)
        {
            _card.GetComponent<UIButton>().defaultColor = new Color(255f, 255f, 255f, 255f);
        }
        else
        {
            _card.GetComponent<UIButton>().defaultColor = new Color(1, 1, 1, 0.4f);
        }
    }

    /// <summary>
    /// Ticks once per second. At zero or below it resets the button, swaps back to Ready1, lowers
    /// the bar and stops repeating. Otherwise it scales the effect's x by the fraction left, for
    /// example 30 of 120 → 0.25.
    /// </summary>
    private void updateReadyTime()
    {
        time_count--;

        if (time_count <= 0)
        {
            m_reading_btn_effect.localScale = Vector3.zero;
            readyTime = 0;
            m_lbl_Ready.text = "0:0";
            Enable_Btn_Ready();
            m_Go_Ready0.gameObject.SetActive(false);
            m_Btn_Ready1.gameObject.SetActive(true);
            Hide_Ready_Panel();
            CancelInvoke("updateReadyTime");
            Set_Btn_Ready0_State(true);
        }
        else if (time_count > 0)
        {
            m_reading_btn_effect.localScale = new Vector3((float)time_count / DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_total_time, 1, 1);
            UnityEngineExtends.Convert_time(time_count, m_lbl_Ready);
        }
    }

    /// <summary>
    /// 计算准备按钮时间
    /// </summary>
    void count_readyTime()
    {
        // The button stays disabled for 0.5 s on each change; the Invoke at the end re-enables it
        // even when the wait is above zero.
        m_Btn_Ready0.isEnabled = false;
        readyTime = 0;
        if (m_ReadCard_sortLsit.Count == 0)
        {
            m_lbl_Ready.text = "0:0";
            Enable_Btn_Ready();
            return;
        }

        for (int i = 0; i < m_ReadCard_sortLsit.Count; i++)
        {
            if (m_ReadCard_sortLsit[i] != 0)
            {
                // Only cards that pass the state-1 check add their wait time, for example 60 s and
                // 90 s queued → 150 s shown on the button.
                if (DataMgr.Instance.Judge_Card_State(DataMgr.CCastleGuid, m_ReadCard_sortLsit[i], 1))//除了状态3的
                    readyTime += (int)DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[m_ReadCard_sortLsit[i]].wait_time;
            }
        }
        if (readyTime > 0)
        {
            UnityEngineExtends.Convert_time(readyTime, m_lbl_Ready);
        }
        else
        {
            m_lbl_Ready.text = "0:0";
            Enable_Btn_Ready();
        }
        Invoke("Enable_Btn_Ready", 0.5f);
    }
    void Enable_Btn_Ready()
    {
        m_Btn_Ready0.isEnabled = true;
    }

    void Lsit_additem(List<uint> list, uint item)
    {
        // Linear duplicate check, so the list keeps first-insertion order and each id at most
        // once.
        bool _add = true;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == item)
            {
                _add = false;
                break;
            }
        }
        if (_add)
        {
            list.Add(item);
        }
    }
    void Show_Time_bar(GameObject go, bool _ispressed)
    {
        if (_ispressed)
        {
            m_lbl_Time.transform.localScale = Vector3.zero;
            m_lbl_Time.gameObject.SetActive(true);
            // Seeds the countdown with the seconds until magic is full; the label scales up from
            // zero over 0.25 s and then ticks once per second.
            _time_out = DataMgr.Instance.GetCurCastleInfo().Res_magic.ToFullNeedSeconds_Magic();
            Vector3 Scale_go = new Vector3(1, 1, 1);
            Hashtable args = new Hashtable();
            args.Add("scale", Scale_go);
            args.Add("loopType", "Once");
            args.Add("time", 0.25f);
            iTween.ScaleTo(m_lbl_Time.gameObject, args);
            InvokeRepeating("updateMagicTime", 0, 1);
        }
        else
        {
            // Releasing stops the countdown and hides the label.
            CancelInvoke("updateMagicTime");
            m_lbl_Time.gameObject.SetActive(false);
        }
    }
    void updateMagicTime()
    {
        _time_out--;
        // Clamps at 0, stops ticking and shows the final zero time.
        if (_time_out <= 0)
        {
            _time_out = 0;
            CancelInvoke("updateMagicTime");
            m_lbl_Time.text = string.Format("{0} {1}", I18N.T("magic_name_4"), UIUsefulTool.FormatTimeStr(_time_out));
        }
        else if (_time_out > 0)
        {
            m_lbl_Time.text = string.Format("{0} {1}", I18N.T("magic_name_4"), UIUsefulTool.FormatTimeStr(_time_out));
        }
    }
    //魔法值改变信息
    void Update_Magic_Exp(CoreEvent<bool> info)
    {
        InitMagicExp();
    }
    /// <summary>
    /// 移除准备栏卡牌
    /// </summary>
    /// <param name="id"></param>
    void Remove_From_Ready(uint id)
    {
        // Removes the id from both ready structures; Remove does nothing for an absent id.
        m_ReadCardList.Remove(id);
        m_ReadCard_sortLsit.Remove(id);
    }

    void OnClickReady0(GameObject go)
    {
        // Leaves ready mode before anything else, so Set_Card_To_Ready(false) brings back the bars
        // or unlock labels. With no wait time queued the bar just closes without a request.
        m_isCardReading = false;
        if (readyTime > 0)
        {
            OnClick_SendReady();
        }
        else
        {
            Hide_Ready_Panel();
        }
        Set_Card_To_Ready(m_isCardReading);
    }
    void OnClickReady1(GameObject go)
    {
        // Enters ready mode, raises the bar with a 0.3 s tween and switches unlocked slots to show
        // wait times.
        m_isCardReading = true;
        Show_Ready_Panel(0.3f);
        Set_Card_To_Ready(m_isCardReading);
    }
    private void OnClosePanel(GameObject go)
    {
        Close();
    }

    /// <summary>
    /// 卡牌显示特效
    /// </summary>
    /// <param name="num">编号</param>
    /// <param name="_item">卡牌的Item</param>
    void Set_Ready_Effect(int num, Transform _item)
    {
        // Instantiates and appends a new effect when the list has no entry at this slot number;
        // otherwise it reactivates the stored one.
        if (m_Effect_Ready.Count <= num)
        {
            GameObject newitem = (GameObject)GameObject.Instantiate(m_Effect_038, transform.position, transform.rotation);
            UIUsefulTool.SetGridChild(newitem, _item, 0.324f, new Vector3(0, 18, 0), true);
            m_Effect_Ready.Add(newitem);
            newitem.GetComponent<UISpriteAnimation>().PixSnap = false;
        }
        else
        {
            m_Effect_Ready[num].SetActive(true);
        }
    }
    void Add_Ready_Effect(Transform _parent)
    {
        // Adds the effect under a ready-bar card at scale 1, unlike the 0.324 scale used in grid
        // slots.
        GameObject newitem = (GameObject)GameObject.Instantiate(m_Effect_038, transform.position, transform.rotation);
        UIUsefulTool.SetGridChild(newitem, _parent, 1f, new Vector3(8.29f, 18, 0), true);
        newitem.GetComponent<UISpriteAnimation>().PixSnap = false;
    }
    /// <summary>
    /// 显示准备面板预约特效
    /// </summary>
    /// <param name="_ids">ID</param>
    void ReadyPanel_Add_Ready_Effect(List<uint> _ids)
    {
        Transform _card = null;
        Transform GO_038 = null;
        for (int i = 0; i < _ids.Count; i++)
        {
            // Ready-bar cards are named by their id string in SelectCard and InitReadItem, which
            // makes this lookup work.
            _card = m_ReadyCard_all.FindChild(_ids[i].ToString());
            if (_card != null)
            {
                // Unity names an instance of FX_UI038 "FX_UI038(Clone)", so this check keeps a
                // card from getting a second effect.
                GO_038 = _card.FindChild("FX_UI038(Clone)");
                if (GO_038 == null)
                {
                    Add_Ready_Effect(_card);
                }
            }
            else
            {
                Log.E("卡牌{0}在准备栏中不存在", _ids[i]);
            }
        }
    }


    /// <summary>
    /// 设置卡牌克隆体在Item中的位置
    /// </summary>
    /// <param name="_go">克隆体</param>
    /// <param name="_Parent">Item</param>
    void Set_Card_Pos_Scale(GameObject _go, Transform _Parent)
    {
        // Every grid card is placed at scale 0.324, offset (-5, 18) inside its slot.
        UIUsefulTool.SetGridChild(_go, _Parent, 0.324f, new Vector3(-5, 18, 0), true);
    }
    /// <summary>
    /// 获取已准备卡牌显示位置
    /// </summary>
    /// <param name="_num"></param>
    /// <returns></returns>
    Vector3 Get_ReadyCard_POs(int _num)
    {
        // World-space counterpart of InitReadItem's layout: slot 2 sits on cardposition, and each
        // slot step is one scaled cell multiplied by 0.001757469.
        return m_cardposition.position + new Vector3(Cell_Ready_Weight * Constants.Screen_Scale, 0, 0) * (_num - 2) * 0.001757469f;
    }

    /// <summary>
    /// 显示或者隐藏卡牌的ui
    /// </summary>
    /// <param name="_isShow"></param>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_Kingdom);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
            UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
        }
    }

    /// <summary>
    /// 底部提示滑动条变化
    /// </summary>
    /// <param name="_bar"></param>
    void OnBarChange(UIScrollBar _bar)
    {
        // The bottom tip hides once the scroll bar passes 0.97 and shows again below that.
        if (_bar.value > 0.97f)
        {
            m_Tips.SetActive(false);
        }
        else
        {
            m_Tips.SetActive(true);
        }
    }
}
