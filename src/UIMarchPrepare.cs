// The march preparation page (UI_marchPrepare): troops and hero for a march to a map point.
using UnityEngine;
using System;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// Opened with a march_pre_info (type, kingdom and tile of the target; m_Count, when above 0, the
/// room the target leaves: an ally's embassy or a rally). Lists the castle's troops once the army
/// info answers (event 204), takes a hero, shows the march time, and sends the march: a rally's
/// creation (mass_prepare) or join (march_massing_go) through BattleMassDataMgr, any other march
/// through Send_march_Request. The replies close the page.
/// </summary>
public class UIMarchPrepare : UIBase
{
    private readonly string UIAssetName = "marchPrepareUI";

    private march_pre_info m_Info;
    private UserCastleInfo castle;
    private int March_Time;
    private uint m_choice_heroid;

    private GameObject item;
    private UIGrid itemGrid;
    private UILabel marchNum;
    private UILabel marchTimer;
    private Transform m_Hero;
    /// <summary>
    /// Each row's count label and its troop id; the totals and the march are read from the labels.
    /// </summary>
    private Dictionary<UILabel, string> selectedArms;
    private Dictionary<string, GameObject> armsItem;

    public override void Open(UIData uidata, object data = null)
    {
        selectedArms = new Dictionary<UILabel, string>();
        armsItem = new Dictionary<string, GameObject>();
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_GetmarchPrepareInfo, GetTroopInfoDone);
        EventSysteam.HeroChangeCommon_HeroSelect += HeroChangeCommon_HeroSelectFunc;
        EventSysteam.CancelSelectHeroMsg += CancelSelectHeroMsg;
    }

    protected override void fillContent()
    {
        m_Info = m_Data as march_pre_info;
        // A send from another of the player's castles (the city overview) names it in CastleId.
        castle = DataMgr.CastleId != -1 ? DataMgr.Instance.GetCastleInfoByGuid((uint)DataMgr.CastleId) : DataMgr.Instance.GetCurCastleInfo();
        OnInit();
        Init_Hero_info(HeroMgr.Instance.GetDefaultHeroForFunc(HeroChoise()));
        NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(castle.GUID, TimeQueueType.Troop);
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_GetmarchPrepareInfo, GetTroopInfoDone);
        EventSysteam.HeroChangeCommon_HeroSelect -= HeroChangeCommon_HeroSelectFunc;
        EventSysteam.CancelSelectHeroMsg -= CancelSelectHeroMsg;
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void OnInit()
    {
        item = getElement<Transform>("Item").gameObject;
        itemGrid = getElement<UIGrid>("DragPanel/Grid");
        marchNum = getElement<UILabel>("Bottom_info/Lbl_num");
        marchTimer = getElement<UILabel>("Bottom_info/Btn_march/Lbl_time");
        m_Hero = getChild("Hero");
        getElement<UILabel>("Top/Lbl_title").text = I18N.T("btn_world_10");
        getElement<UILabel>("Bottom_info/Btn_march/Lbl_march").text = I18N.T("btn_world_10");
        getElement<UILabel>("Bottom_info/Lbl_pos").text = UIUsefulTool.FormatKXYPos(m_Info.KindomId, m_Info.Pos_X, m_Info.Pos_Y);
        marchNum.text = string.Format("0/{0:N0}", MaxCount());
        marchTimer.text = UIUsefulTool.FormatTimeStr(0);

        setButtonClickEvent(getChild("Top/Btn_return"), CloseView);
        setButtonClickEvent(getChild("Bottom_info/Btn_march"), SendMarch);
        setButtonClickEvent(getChild("Bottom_info/Btn_max"), SelectMax);
        setButtonClickEvent(m_Hero, On_Choice_Hero);
    }

    /// <summary>
    /// A rally's creation or join picks a rally hero; any other march an expedition hero.
    /// </summary>
    private HeroMgr.CommonHeroChoise HeroChoise()
    {
        return m_Info.m_type == march_Type.mass_prepare || m_Info.m_type == march_Type.march_massing_go ? HeroMgr.CommonHeroChoise.mass : HeroMgr.CommonHeroChoise.Expeditions;
    }

    /// <summary>
    /// Troops a march may carry: the room the target leaves when given, else the castle's cap.
    /// </summary>
    private int MaxCount()
    {
        return m_Info.m_Count > 0 ? m_Info.m_Count : castle.MaxMarchCount;
    }

    private void GetTroopInfoDone(CoreEvent<bool> e)
    {
        CreateArmsItem();
    }

    /// <summary>
    /// One row per troop type the castle has in its normal count; a slider and an input choose how
    /// many march. Rows are kept by troop id, so a second answer refreshes them.
    /// </summary>
    private void CreateArmsItem()
    {
        if (castle == null || castle.Troops == null)
        {
            return;
        }
        Dictionary<string, Dictionary<string, string>> armsTable = ConfigMgr.Instance.getTable("fight_arms");
        castle.SortTroops();
        List<string> keyList = new List<string>(castle.Troops.Keys);
        for (int i = 0; i < keyList.Count; ++i)
        {
            int troopCount = castle.GetTroopNormalNum(keyList[i]);
            if (troopCount <= 0 || !armsTable.ContainsKey(keyList[i]))
            {
                continue;
            }
            GameObject row;
            if (!armsItem.TryGetValue(keyList[i], out row))
            {
                row = Instantiate(item) as GameObject;
                row.name = keyList[i];
                armsItem[keyList[i]] = row;
                row.transform.SetParent(itemGrid.transform, false);
            }
            UISlider itemSlider = row.transform.FindChild("Slider").GetComponent<UISlider>();
            UIInput itemInput = row.transform.FindChild("Bg_shuru").GetComponent<UIInput>();
            UILabel itemNum = row.transform.FindChild("Bg_shuru/Lbl_num").GetComponent<UILabel>();
            selectedArms[itemNum] = keyList[i];
            getElement<UISprite>(row.transform, "Icon_Headportrait").spriteName = armsTable[keyList[i]]["icon"];
            row.transform.FindChild("Lbl_name").GetComponent<UILabel>().text = I18N.T(armsTable[keyList[i]]["key_name"]);
            row.transform.FindChild("Lbl_have").GetComponent<UILabel>().text = string.Format("{0:N0}", troopCount);

            itemSlider.onChange.Clear();
            itemInput.onChange.Clear();
            itemSlider.onChange.Add(new EventDelegate(() =>
            {
                itemInput.value = UIUsefulTool.ConvertFloatToInt(itemSlider.value * troopCount).ToString();
            }));
            itemInput.onChange.Add(new EventDelegate(() =>
            {
                int select;
                if (int.TryParse(itemInput.value, out select))
                {
                    // Up to the troops the castle has of this type.
                    select = Mathf.Clamp(select, 0, troopCount);
                    itemInput.value = select.ToString();
                    itemNum.text = select.ToString();
                    itemSlider.value = select / (troopCount * 1f);
                }
                ShowMarchInfo();
            }));
            itemInput.value = "0";
            itemNum.text = "0";
        }
        itemGrid.Reposition();
        ShowMarchInfo();
    }

    private List<Army_Info> SelectedArmy()
    {
        List<Army_Info> infolist = new List<Army_Info>();
        foreach (var kv in selectedArms)
        {
            int count;
            if (int.TryParse(kv.Key.text, out count) && count > 0)
            {
                infolist.Add(new Army_Info { AID = uint.Parse(kv.Value), ACount = count });
            }
        }
        return infolist;
    }

    /// <summary>
    /// The total against what the march may carry, and the time from the castle to the target for
    /// the troops and hero chosen; the time goes with the march.
    /// </summary>
    private void ShowMarchInfo()
    {
        List<Army_Info> army = SelectedArmy();
        List<uint> alist = new List<uint>();
        int count = 0;
        for (int i = 0; i < army.Count; i++)
        {
            alist.Add(army[i].AID);
            count += army[i].ACount;
        }
        marchNum.text = string.Format("{0:N0}/{1:N0}", count, MaxCount());
        March_Time = March_Time_Compute.Get_March_Speed_Time(m_choice_heroid, alist, m_Info.m_type, castle.PosX, castle.PosY, m_Info.Pos_X, m_Info.Pos_Y);
        marchTimer.text = UIUsefulTool.FormatTimeStr(March_Time);
    }

    #region 英雄

    private void Init_Hero_info(HeroInfo _info)
    {
        m_choice_heroid = 0;
        UILabel name = m_Hero.FindChild("lbl_name").GetComponent<UILabel>();
        if (_info == null)
        {
            m_Hero.GetComponent<UIButton>().normalSprite = "Hero_black";
            name.text = I18N.T("monster_5");
        }
        else
        {
            UIHeroChangeCommon.defaultHeroID = _info.heroID;
            m_Hero.GetComponent<UIButton>().normalSprite = HeroMgr.Instance.ShowHeroIcon(_info.heroFace, 1);
            name.text = _info.heroName;
            // Only a free hero (state 1) goes with the march.
            if (_info.heroState == 1)
            {
                m_choice_heroid = _info.heroID;
            }
        }
        if (selectedArms.Count > 0)
        {
            ShowMarchInfo();
        }
    }

    private void On_Choice_Hero(GameObject go)
    {
        HeroMgr.Instance.CurrentHeroChoiseType = HeroChoise();
        UIMgr.Instance.Open(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
    }

    private void HeroChangeCommon_HeroSelectFunc(HeroInfo m_info)
    {
        Init_Hero_info(m_info);
    }

    private void CancelSelectHeroMsg()
    {
        Init_Hero_info(null);
    }

    #endregion

    /// <summary>
    /// Every row at the most it may take, while the total stays within what the march may carry.
    /// </summary>
    private void SelectMax(GameObject go)
    {
        int left = MaxCount();
        foreach (var kv in selectedArms)
        {
            int have = castle.GetTroopNormalNum(kv.Value);
            int take = Mathf.Min(have, left);
            left -= take;
            armsItem[kv.Value].transform.FindChild("Bg_shuru").GetComponent<UIInput>().value = take.ToString();
        }
    }

    /// <summary>
    /// Checks in order: no troops chosen, more than the march may carry; then sends the march of
    /// the page's type.
    /// </summary>
    private void SendMarch(GameObject go)
    {
        List<Army_Info> infolist = SelectedArmy();
        int count = 0;
        for (int i = 0; i < infolist.Count; i++)
        {
            count += infolist[i].ACount;
        }
        if (infolist.Count == 0)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_59"));
            return;
        }
        marchinfo mi = new marchinfo();
        mi.MType = m_Info.m_type;
        mi.Kingdom_id = m_Info.KindomId;
        mi.TargetX = m_Info.Pos_X;
        mi.TargetY = m_Info.Pos_Y;
        mi.HeroID = m_choice_heroid;
        mi.Alist = infolist;
        switch (m_Info.m_type)
        {
            case march_Type.mass_prepare:
                if (count > MaxCount())
                {
                    UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_61"));
                    return;
                }
                BattleMassDataMgr.Instance.Send_Battle_Mass_Request(mi);
                break;
            case march_Type.march_massing_go:
                // The join checks the rally's room itself.
                BattleMassDataMgr.Instance.lastMarchTime = March_Time;
                BattleMassDataMgr.Instance.Send_Battle_Mass_March_request(mi, count);
                break;
            default:
                if (count > MaxCount())
                {
                    UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_61"));
                    return;
                }
                NetMgr.Instance.UINetKingdomMap.Send_march_Request(mi, March_Time);
                break;
        }
    }

    private void CloseView(GameObject go)
    {
        Close();
    }
}
