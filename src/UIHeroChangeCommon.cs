/*
 * Runs the hero-choice popup: it lists every hero in HeroMgr.Instance.heroGroup in a grid, tints
 * each entry by whether it is the current pick, has heroState 1 or not, and lets the player pick
 * or cancel a hero for the mode in HeroMgr.Instance.CurrentHeroChoiseType. The pick lives in the
 * static defaultHeroID, shared by all instances and kept between openings. A tap updates
 * defaultHeroID, then either requests a job assignment or raises the hero-selected event, and
 * rebuilds the whole grid. Job-success and hero-selected events also move the pick between entries
 * in heroItemGroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto.new_message;

public class UIHeroChangeCommon : UIBase
{
    private readonly string UIAssetName = "Select_heroPOP";

    private Transform _item;
    private UIGrid m_Grid;
    private UISprite TempClose;
    private UILabel TitleName;

    private UIPanel scrollView;

    /// <summary>
    /// Castle ID from the page's open data; SetHeroItem uses it to limit jobs 1 to 3 to that
    /// castle's heroes.
    /// </summary>
    private uint cityId;
    private UIScrollView view;

    /// <summary>
    /// 武将实体 和gameobject对应的字典 
    /// </summary>
    private Dictionary<uint, GameObject> heroItemGroup = new Dictionary<uint, GameObject>();


    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // GetAsset is given onLoadRes as the callback, which hands the loaded objects to the base
        // class.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// Each subscription here has a matching removal in removeEventListener; without it the static
    /// events would keep calling into this page after it closes.
    /// </summary>
    protected override void addEventListener()
    {
        EventSysteam.SetJobSuccess += SetJobSuccessFunc;
        EventSysteam.HeroChangeCommon_HeroSelect += HeroChangeCommon_HeroSelectFunc;
    }

    /// <summary>
    /// InitPage must run first, because CreatHeroItem needs the m_Grid, _item, view and cityId it
    /// sets.
    /// </summary>
    protected override void fillContent()
    {
        InitPage();
        CreatHeroItem(true);
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventSysteam.SetJobSuccess -= SetJobSuccessFunc;
        EventSysteam.HeroChangeCommon_HeroSelect -= HeroChangeCommon_HeroSelectFunc;
    }

    protected override void afterFillContent()
    {
    }

    /// <summary>
    /// After this heroItemGroup is null, so no handler or rebuild may run on this instance
    /// afterwards.
    /// </summary>
    public override void Dispose()
    {
        TitleName = null;
        m_Grid = null;
        heroItemGroup.Clear();
        heroItemGroup = null;

        base.Dispose();
    }

    /// <summary>
    /// 初始化 Ui界面
    /// </summary>
    void InitPage()
    {
        // m_Data must hold a boxed uint; unboxing any other type, including a boxed int or long,
        // throws InvalidCastException.
        cityId = (uint)m_Data;

        _item = getChild("Item");
        m_Grid = getElement<UIGrid>("DragPanel/Panel/Grid");
        TempClose = getElement<UISprite>("bg");
        TitleName = getElement<UILabel>("Bg_pop/Lbl_title");
        TitleName.text = I18N.T("hero_chooice_1");
        scrollView = getElement<UIPanel>("DragPanel/Panel");
        view = this.getElement<UIScrollView>("DragPanel/Panel");
        UIEventListener.Get(TempClose.gameObject).onClick = TempCloseFunc;
    }

    void TempCloseFunc(GameObject ob)
    {
        Close();
    }


    /// <summary>
    /// Moves the default mark from the previous hero to the selected one and shows a notice, but
    /// only if that hero has an entry in this grid; otherwise defaultHeroID is left unchanged here.
    /// </summary>
    void HeroChangeCommon_HeroSelectFunc(HeroInfo info)
    {
        if (heroItemGroup.ContainsKey(defaultHeroID))
        {
            heroItemGroup[defaultHeroID].GetComponent<HeroItem>().ChangeDefaultShow(false);
        }

        if (heroItemGroup.ContainsKey(info.heroID))
        {
            defaultHeroID = info.heroID;
            Log.D("HeroChangeCommon_HeroSelectFunc defaultHeroID={0}", defaultHeroID);
            heroItemGroup[info.heroID].GetComponent<HeroItem>().ChangeDefaultShow(true);
            UIMgr.Instance.AddMainUINotify(I18N.T("mass_100"));
        }
        
        
    }

    /// <summary>
    /// Same hand-over for a hero that was just given a job: the old default entry is cleared and
    /// the new one marked if present, with no notice.
    /// </summary>
    void SetJobSuccessFunc(uint heroID)
    {
        if (heroItemGroup.ContainsKey(defaultHeroID))
        {
            heroItemGroup[defaultHeroID].GetComponent<HeroItem>().ChangeDefaultShow(false);
        }

        if (heroItemGroup.ContainsKey(heroID))
        {
            heroItemGroup[heroID].GetComponent<HeroItem>().ChangeDefaultShow(true);
            defaultHeroID = heroID;
            Log.D("SetJobSuccessFunc defaultHeroID={0}", defaultHeroID);
        }
    }


    /// <summary>
    /// Backing store for defaultHeroID; being static, the pick survives closing the popup.
    /// CreatHeroItem and SetHeroItem treat 0 as no pick, and ClickCancel resets to it.
    /// </summary>
    static uint _def=0;
    /// <summary>
    /// Every assignment, including the reset to 0 in ClickCancel, is written to the debug log
    /// before it is stored.
    /// </summary>
    public static uint defaultHeroID
    {
        get { return _def; }
        set 
       {
           Log.D("Prop defaultHeroID = {0}", value);
           _def = value;
       }
    }

    /// <summary>
    /// Formats special_success_ratio as a percent rounded to two decimals, e.g. 0.1234 gives
    /// 12.34%. A ratio under 0.00005 rounds to 0 and yields exactly "0%", the string SetItemInfo
    /// checks before falling back to showing power.
    /// </summary>
    public static string GetSuccesRate(uint heroid)
    {
        return Math.Round(UIDailyTask.CreaterProperty(heroid, "special_success_ratio") * 100f, 2) + "%";

    }

   

   


    /// <summary>
    /// DestroyImmediate, unlike Destroy, removes each child before this returns, so the grid is
    /// empty when CreatHeroItem adds new entries and Reposition sees only those. The map is cleared
    /// with them so it never points at destroyed objects.
    /// </summary>
    void DestroyAllChild()
    {
        int childCount = m_Grid.transform.childCount;
        for (int i = childCount - 1; i >= 0; i--)  //恩，一定要倒着删，正着删只能删一半
        {
            UnityEngine.Object.DestroyImmediate(m_Grid.transform.GetChild(i).gameObject);
        }

        heroItemGroup.Clear();
    }


    /// <summary>
    /// Rebuilds the grid from scratch on every call. The sort reorders HeroMgr.Instance.heroGroup
    /// itself, so other readers of that list see the new order: heroes whose heroState is 1 come
    /// first, and equal states are ordered by heroID.
    /// </summary>
    void CreatHeroItem(bool reset = true)
    {
        DestroyAllChild();
        //heroGroup按照从上到下,左到右的方式排序
        HeroMgr.Instance.heroGroup.Sort((item1, item2) =>
        {
            if (item1.heroState == item2.heroState)
            {
                return item1.heroID.CompareTo(item2.heroID);
            }
            else
            {
                if (item1.heroState == 1)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }

        });
        Log.D("CreatHeroItem defaultHeroID={0}", defaultHeroID);

        GameObject tempHeroItem;
        BoxCollider sprStatusTemp = null;
        // Status for SetItemInfo: 1 is the current pick, 2 a hero with heroState 1, and 3 any
        // other hero; e.g. with defaultHeroID 7, hero 7 gets 1 even if its heroState is not 1.
        int spriteStatus =1;

        foreach (var item in HeroMgr.Instance.heroGroup)
        {
            tempHeroItem = Instantiate(_item.gameObject) as GameObject;

            if (defaultHeroID != 0 && defaultHeroID == item.heroID)
            {
                spriteStatus = 1;
            }
            else
            {
                if (item.heroState == 1)
                {
                    spriteStatus = 2;
                }
                else
                {
                    spriteStatus = 3;
                }
            }



            // Setting transform.parent keeps the world transform, so position and scale are reset
            // afterwards to fit the grid's local space. The name is the hero ID, which both click
            // handlers use to find the hero again.
            tempHeroItem.transform.parent = m_Grid.transform;
            tempHeroItem.transform.localPosition = Vector3.zero;
            tempHeroItem.transform.localScale = Vector3.one;
            tempHeroItem.name = item.heroID.ToString();

            SetHeroItem(tempHeroItem, item, spriteStatus, reset);

            // Moving the picked entry to the first sibling makes Reposition lay it out first.
            if (defaultHeroID != 0 && defaultHeroID == item.heroID)
            {
                tempHeroItem.transform.SetAsFirstSibling();
            }

            // SetHeroItem may have destroyed the entry, and Unity's bool test is false for a
            // destroyed object, so such entries are not added.
            if (tempHeroItem)
                heroItemGroup.Add(item.heroID, tempHeroItem);
        }

        // Lays out the children once all are added, then scrolls the view back to its start.
        m_Grid.Reposition();
        view.ResetPosition();
    }

    private void SetCancleButtonShow()
    {
        Dictionary<string, Dictionary<string, string>> tempDic = ConfigMgr.Instance.getTable("hero_choice");
        int currentHeroChoiseType = (int)HeroMgr.Instance.CurrentHeroChoiseType;

        if (tempDic.ContainsKey(currentHeroChoiseType.ToString()))
        {
            // 1为不出现取消按钮，2为出现取消按钮
            uint permit = uint.Parse(tempDic[currentHeroChoiseType.ToString()]["permit"]);

            if (permit == 1)
            {
                scrollView.baseClipRegion = new Vector4(0, 10.9f, 470, 532);
            }
            else if (permit == 2)
            {
                scrollView.baseClipRegion = new Vector4(0, -20, 470, 594);
            }
            else
            {
                Debug.LogError("No find this permit" + permit);
            }
        }
        else
        {

            if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask)
            {
                
            }
            Debug.LogError("hero_choice 表中无此选择类型：" + currentHeroChoiseType);
        }

    }



    /// <summary>
    /// 设置单个武将ITEM的状态
    /// </summary>
    /// <param name="heroItem"></param>
    private void SetHeroItem(GameObject heroItem, HeroInfo m_heroInfo, int status, bool reset = true)
    {
        // In SetJob mode, when a hero's heroState is 1 or 2 and the job is 1 to 3, entries for
        // heroes outside this castle's HeroGroupForCity list are destroyed. If the castle has no
        // list, the entry is left unfilled and an error is logged. Whether the hero already holds
        // the job does not change how the entry is drawn. Choice types not named in either branch
        // get no SetItemInfo call.
        if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob)
        {
            //武将 和职位移动之后进入可选状态
            if (m_heroInfo.heroState == 1 || m_heroInfo.heroState == 2)
            {
                switch (HeroMgr.Instance.CurrentJobOnClick)
                {
                    //城主、城防军统领、内政官，这三个职位只能在本城挑选。
                    case 1:
                    case 2:
                    case 3:
                        if (HeroMgr.Instance.HeroGroupForCity.ContainsKey(cityId))
                        {
                            if (HeroMgr.Instance.HeroGroupForCity[cityId].Contains(m_heroInfo))
                            {
                                if (m_heroInfo.heroJob.Contains(HeroMgr.Instance.CurrentJobOnClick))
                                {
                                    SetItemInfo(heroItem, m_heroInfo, status);
                                }
                                else
                                {
                                    SetItemInfo(heroItem, m_heroInfo, status);
                                }
                            }
                            else
                            {
                                UnityEngine.Object.DestroyImmediate(heroItem);
                            }
                        }
                        else 
                        {
                            Debug.LogError("CCastleGuid：" + cityId);
                        }
                        break;

                    default:
                        if (m_heroInfo.heroJob.Contains(HeroMgr.Instance.CurrentJobOnClick))
                        {
                            SetItemInfo(heroItem, m_heroInfo, status);
                        }
                        else
                        {
                            SetItemInfo(heroItem, m_heroInfo, status);
                        }
                        break;
                }
            }
            else
            {
                SetItemInfo(heroItem, m_heroInfo, status);
            }

        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.adventure || HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.attackmonster
         || HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.Expeditions || HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.mass
		 || HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask)
        {
            // Outside SetJob, most paths end in the same SetItemInfo call. An entry stays
            // unfilled, with no click handler, when the mode is missing from hero_choice and is
            // not WorkTask, or when the default job is 4 and the castle has no HeroGroupForCity
            // list.
            if (m_heroInfo.heroState == 1)
            {
                if (defaultHeroID != 0 && defaultHeroID == m_heroInfo.heroID)
                {
                    heroItem.transform.SetAsFirstSibling();
                    SetItemInfo(heroItem, m_heroInfo, status);
                }
                else
                {
                    Dictionary<string, Dictionary<string, string>> tempDic = ConfigMgr.Instance.getTable("hero_choice");
                    // hero_choice rows are keyed by the enum's numeric value as a string, e.g. a
                    // mode with value 3 reads row "3"; its default column must parse as uint.
                    uint currentHeroChoiseType = (uint)HeroMgr.Instance.CurrentHeroChoiseType;
                    if (tempDic.ContainsKey(currentHeroChoiseType.ToString()))
                    {
                        // 默认选择的是什么武将
                        uint defaultHero = uint.Parse(tempDic[currentHeroChoiseType.ToString()]["default"]);

                        //如果该武将有此定义，并且defaultHeroID ＝= 0的话 就默认选中第一个
                        if (m_heroInfo.heroJob.Contains(defaultHero) && defaultHeroID == 0)
                        {
                            if (defaultHero != 4)
                            {
                                SetItemInfo(heroItem, m_heroInfo, status);
                            }
                            else
                            {
                                if (HeroMgr.Instance.HeroGroupForCity.ContainsKey(cityId))
                                {
                                    if (HeroMgr.Instance.HeroGroupForCity[cityId].Contains(m_heroInfo))
                                    {
                                        SetItemInfo(heroItem, m_heroInfo, status);
                                    }
                                    else
                                    {
                                        SetItemInfo(heroItem, m_heroInfo, status);
                                    }
                                }
                                else
                                {
                                    Debug.LogError("CCastleGuid：" + cityId);
                                }
                            }
                        }
                        else
                        {
                            SetItemInfo(heroItem, m_heroInfo, status);
                        }
                    }
                    else
                    {
                        Debug.LogError("当前类型不在hero_choice表中" + HeroMgr.Instance.CurrentHeroChoiseType);

                        if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask)
                        {
                            SetItemInfo(heroItem, m_heroInfo, status);
                        }
                    }
                }
            }
            else
            {
                SetItemInfo(heroItem, m_heroInfo, status);
            }
        }
    }

    /// <summary>
    /// 根据状态设置武将item的状态
    /// </summary>
    /// <param name="heroItem">武将object</param>
    /// <param name="m_heroInfo">武将实体</param>
    /// <param name="status">状态</param>
    private void SetItemInfo(GameObject heroItem, HeroInfo m_heroInfo, int status)
    {
        //(Icon_picture)   (bg_select)  (Btn)   (Lbl_LV)   (bg)   (Icon_picture/Icon_lv)   (Lbl_LV/Lbl_num)  (Lbl_name)
        UISprite heroSprie = heroItem.transform.FindChild("Icon_picture").GetComponent<UISprite>();
        // Child paths are fixed by the Item template; if one is renamed, FindChild returns null
        // and the following GetComponent call throws NullReferenceException.
        UISprite lv = heroItem.transform.FindChild("Icon_picture/Icon_lv").GetComponent<UISprite>();



        heroSprie.spriteName = HeroMgr.Instance.ShowHeroIcon(m_heroInfo.heroFace, 1);
        // Status 3 darkens the portrait and level badge to black, while 1 and 2 keep them white.
        // Status 1 also shows bg_select, and the bg tint differs for each status.
        if (status == 3)
        {

            heroSprie.color = lv.color = Color.black;


        }
        else
        {
            heroSprie.color = lv.color = Color.white;
        }
        heroItem.transform.FindChild("Icon_picture/Lbl_lv").GetComponent<UILabel>().text = m_heroInfo.heroLevel.ToString();
        heroItem.transform.FindChild("Lbl_name").GetComponent<UILabel>().text = m_heroInfo.heroName;

        Transform bg_select = heroItem.transform.FindChild("bg_select");
        if (status == 1)
        {
            bg_select.gameObject.SetActive(true);
        }
        else
        {
            bg_select.gameObject.SetActive(false);
        }

        UISprite bg = heroItem.transform.FindChild("bg").GetComponent<UISprite>();
        if (status == 1)
        {
            bg.spriteName = "Btn_YingXiong_XuanZhong1";
            bg.color = new Color(0.6627451f, 0.9843137f, 0.29803923f, 0.38431373f);
        }
        else if (status == 2)
        {
            bg.spriteName = "Btn_YingXiong_XuanZhong1";
            bg.color = new Color(1f, 1f, 1f, 0.38431373f);
        }
        else
        {
            bg.spriteName = "Btn_YingXiong_XuanZhong1";
            bg.color = Color.black;
        }

        Transform heroValue = heroItem.transform.FindChild("Lbl_LV/Lbl_num");
        // A hero whose heroState is 1 shows its success bonus when GetSuccesRate is not exactly
        // "0%", otherwise its power. Other heroes show their state text in red. The bracket codes
        // are NGUI color tags, and [-] ends the color.
        if (m_heroInfo.heroState == 1)
        {
            if (heroValue)
            {
                heroValue.gameObject.SetActive(true);
            }

            string _rate = GetSuccesRate(m_heroInfo.heroID);
            if (_rate != "0%")
            {
                heroItem.transform.FindChild("Lbl_LV").GetComponent<UILabel>().text = I18N.T("d_special_success_ratio");//加成成功率
                heroValue.GetComponent<UILabel>().text = "[78ff44]" + _rate + "[-]";
            }
            else
            {

                heroItem.transform.FindChild("Lbl_LV").GetComponent<UILabel>().text = string.Format(I18N.T("player_info_34"), string.Empty);
                if (heroValue)
                {
                    heroValue.GetComponent<UILabel>().text = "[78ff44]" + (m_heroInfo.heroPower).ToPermil() + "[-]";
                }
                
            }
        }
        else
        {
            if (heroValue)
            {
                heroValue.gameObject.SetActive(false);
            }    
            heroItem.transform.FindChild("Lbl_LV").GetComponent<UILabel>().text = "[ff0000]" + I18N.T("mass_22") + ":" + HeroMgr.Instance.GetStateStrByState(m_heroInfo.heroState) + "[-]";
        }

        // 绑定数据
        UIEventListener.Get(heroItem).onClick = onClickFunc;

        // Handlers are assigned, not added, so redrawing an entry never stacks them. The cancel
        // button shows only on the current pick, never in SetJob mode, and is wired to
        // ClickCancel.
        if (defaultHeroID != m_heroInfo.heroID)
        {
            heroItem.transform.FindChild("Btn").gameObject.SetActive(false);
        }
        else
        {
            //如果是选择任命的，不显示，其他地方显示
            if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob)
            {
                heroItem.transform.FindChild("Btn").gameObject.SetActive(false);
            }
            else
            {
                UISprite btnSprite = heroItem.transform.FindChild("Btn").GetComponent<UISprite>();
                btnSprite.spriteName = "Btn_red_1";
                heroItem.transform.FindChild("Btn/gou").GetComponent<UILabel>().text = I18N.T("chat_12");
                heroItem.transform.FindChild("Btn").gameObject.SetActive(true);

                GameObject btnobj = heroItem.transform.FindChild("Btn").gameObject;

                UIEventListener.Get(btnobj).onClick = ClickCancel;
            }

        }
    }

	/// <summary>
	/// The button is a direct child of the entry, so its parent's name is the hero ID. The pick is
	/// cleared to 0 and only this entry is redrawn as selectable (status 2), without a rebuild,
	/// before the cancel event is raised.
	/// </summary>
	void ClickCancel(GameObject go)
	{
		HeroInfo heroinfo = HeroMgr.Instance.heroGroup.Find((item) =>item.heroID.ToString() == go.transform.parent.name);
		GameObject heroitem = go.transform.parent.gameObject;
		defaultHeroID = 0;
		SetItemInfo(heroitem, heroinfo, 2);
		EventSysteam.UpCancelSelectHeroMsg();
	}

    /// <summary>
    /// 每个武将item的点击响应
    /// </summary>
    /// <param name="ob"></param>
    private void onClickFunc(GameObject ob)
    {
        // Tapping the current pick again returns before any request or rebuild.
        HeroInfo info = HeroMgr.Instance.heroGroup.Find((item) => item.heroID.ToString() == ob.name);
        
        if (defaultHeroID == info.heroID)
        {
            return;
        }
        // defaultHeroID changes before the mode checks, so the early returns below (hero already
        // holds the job, or heroState not 1) keep the new pick but skip the request and the grid
        // rebuild.
        defaultHeroID = info.heroID;
        Log.D("onClickFunc defaultHeroID={0}", defaultHeroID);

        if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob)
        {
            if (info.heroJob.Contains(HeroMgr.Instance.CurrentJobOnClick))
            {
                return;
            }

            switch (HeroMgr.Instance.CurrentJobOnClick)
            {

                //城主、城防军统领、内政官，这三个职位只能在本城挑选。
                case 1:
                case 2:
                case 3:
                    if (HeroMgr.Instance.HeroGroupForCity[DataMgr.CCastleGuid].Contains(info))
                    {
                        JobDataMgr.Instance.SetHeroJobRequest(HeroMgr.Instance.CurrentJobOnClick,
                          info.heroID);
                    }
                    else
                    {
                        UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_23"));
                    }
                    break;

                default:
                    JobDataMgr.Instance.SetHeroJobRequest(HeroMgr.Instance.CurrentJobOnClick,
                        info.heroID);
                    break;
            }

        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.Expeditions)
        {
            if ((int)info.heroState != 1)
                return;

            EventSysteam.Raise_HeroChangeCommon_HeroSelect(info);
        }

        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.mass)
        {
            if ((int)info.heroState != 1)
                return;

            EventSysteam.Raise_HeroChangeCommon_HeroSelect(info);
        }

        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.attackmonster)
        {
            if ((int)info.heroState != 1)
                return;

            EventSysteam.Raise_HeroChangeCommon_HeroSelect(info);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.adventure)
        {
            if ((int)info.heroState != 1)
                return;
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(info);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask)
        {
            if ((int)info.heroState != 1)
                return;
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(info);
        }

        
        // Rebuilds the grid so tints, bg_select and the cancel button follow the new pick.
        CreatHeroItem(false);
    }
}
