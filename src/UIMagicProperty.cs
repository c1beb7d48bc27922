/*
 * Shows magic statistics for the player's cities: counts of owned magic skills by type, magic
 * dust, and, for the selected city, its magic level, current and maximum magic, output rate and a
 * countdown until magic is full. fillContent calls InitFields, which sets the static labels, wires
 * the return button, the tips box and three city toggles, and selects the toggle of the current
 * castle. Any toggle that turns on calls InitPanel with its city index, which refreshes the city
 * labels and restarts the one-second updateReadyTime countdown. InitPanel and updateReadyTime
 * share _time_out, the seconds left to count down.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class UIMagicProperty : UIBase
{
    private readonly string UIAssetName = "MagicPropertyUI";
    /// <summary>
    /// Holds the toggles Btn_City0 to Btn_City2 in that order, so list index i matches index i in
    /// DataMgr.Instance.CastlesInfo.
    /// </summary>
    private List<UIToggle> m_Tog_City_list = new List<UIToggle>();
    private UILabel m_Level;
    private UILabel m_Magic_count;
    private UILabel m_Out_Put;
    private UILabel m_Time;
    private UILabel m_lbl_DesT;
    
    private Transform btn_StarsTips;

    /// <summary>
    /// Seconds left until the selected city's magic is full; InitPanel sets it and updateReadyTime
    /// lowers it by one each tick.
    /// </summary>
    private int _time_out = 0;

    public UIMagicProperty()
    {

    }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The UI asset is requested from the "ui.ab" bundle, with onLoadRes passed as the
        // callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    protected override void addEventListener()
    {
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
    }

    protected override void afterFillContent()
    {
        // Requests card help info over the network once the content has been filled.
        NetMgr.Instance.UINetMagicMsg.Get_Card_Help_Info_Request();
    }

    public override void Dispose()
    {
        base.Dispose();
    }
    //-------------------------------------
    private void InitFields()
    {
        //Frame Panel
        getChild("Top/lbl_Title").GetComponent<UILabel>().text = I18N.T("magic_name_18");
        getChild("CityPanel/City_level/lbl_des").GetComponent<UILabel>().text = I18N.T("magic_name_23");
        getChild("CityPanel/ShifaJuli/lbl_des").GetComponent<UILabel>().text = I18N.T("magic_name_24");
        getChild("CityPanel/ShifaJuli/lbl_count").GetComponent<UILabel>().text = I18N.T("magic_name_28");
        getChild("CityPanel/MagicPower/lbl_des").GetComponent<UILabel>().text = I18N.T("magic_name_25");
        getChild("CityPanel/RecoverSpeed/lbl_des").GetComponent<UILabel>().text = I18N.T("magic_name_26");
        // For every city that exists, the loop at the end of InitFields replaces this text with
        // the castle name, so this text stays only on buttons for cities the player lacks.
        getChild("Btn_City1/Label").GetComponent<UILabel>().text =string.Format(I18N.T("magic_name_29"));
        getChild("Btn_City2/Label").GetComponent<UILabel>().text =string.Format(I18N.T("magic_name_30"));
        
        m_lbl_DesT = getChild("CityPanel/RecoverSpeed/lbl_Tdes").GetComponent<UILabel>();
        m_lbl_DesT.text = I18N.T("magic_name_27"); 
        m_lbl_DesT.gameObject.SetActive(false);

        m_Level = getChild("CityPanel/City_level/lbl_count").GetComponent<UILabel>();
        m_Magic_count = getChild("CityPanel/MagicPower/lbl_count").GetComponent<UILabel>();
        m_Out_Put=getChild("CityPanel/RecoverSpeed/lbl_count").GetComponent<UILabel>();
        m_Time = getChild("CityPanel/RecoverSpeed/lbl_time").GetComponent<UILabel>();
        btn_StarsTips = getChild("CardPanel/card3/Box");

        // onPress fires on both press and release, and its state flag is passed to ExplainTips,
        // anchored at the box position with an offset of 25 on y.
        UIEventListener.Get(btn_StarsTips.gameObject).onPress = (go, state)=>{ 
            UIMgr.Instance.ExplainTips(I18N.T("magic_name_57"), state, btn_StarsTips.transform.position, TipDirection.Bottom2Top, false, new Vector2(0, 25), false);
        }; 

        m_Tog_City_list.Add(this.getElement<UIToggle>("Btn_City0"));
        m_Tog_City_list.Add(this.getElement<UIToggle>("Btn_City1"));
        m_Tog_City_list.Add(this.getElement<UIToggle>("Btn_City2"));

        setButtonClickEvent(getChild("Top/Btn_Return").GetComponent<UIButton>(), this, "OnClosePanel");

        // Toggle 0 is always wired; toggles 1 and 2 are wired only when that city exists and has
        // at least one mage tower, and otherwise the block button over it shows a notice.
        setToggleValueChangeEvent(m_Tog_City_list[0], this, "TogChangeEvent0", getChild("Btn_City0").gameObject);
        // With one castle, both block buttons tell the player about a second or third city. With
        // two, city 1 depends on its mage tower and block 2 still gives the third-city tip. With
        // any other count, cities 1 and 2 are each checked for a mage tower.
        if (1 == DataMgr.Instance.CastlesInfo.Count)
        {//只有1个主城
            setButtonClickEvent_Enable(getChild("Btn_Block1").GetComponent<UIButton>(), this, "Onclick_Blcok1");
            setButtonClickEvent_Enable(getChild("Btn_Block2").GetComponent<UIButton>(), this, "Onclick_Blcok2");
        }
        else if (2 == DataMgr.Instance.CastlesInfo.Count)
        {
            if (DataMgr.Instance.GetCityBuildCountByType(DataMgr.Instance.CastlesInfo[1].GUID, BuildingType.btype_mage_tower) >= 1)
            {
                setToggleValueChangeEvent(m_Tog_City_list[1], this, "TogChangeEvent1", getChild("Btn_City1").gameObject);
            }
            else
            {
                setButtonClickEvent_Enable(getChild("Btn_Block1").GetComponent<UIButton>(), this, "Onclick_Blcok10");
            }
            setButtonClickEvent_Enable(getChild("Btn_Block2").GetComponent<UIButton>(), this, "Onclick_Blcok2");
        }
        else
        {
            if (DataMgr.Instance.GetCityBuildCountByType(DataMgr.Instance.CastlesInfo[1].GUID, BuildingType.btype_mage_tower) >= 1)
            {
                setToggleValueChangeEvent(m_Tog_City_list[1], this, "TogChangeEvent1", getChild("Btn_City1").gameObject);
            }
            else
            {
                setButtonClickEvent_Enable(getChild("Btn_Block1").GetComponent<UIButton>(), this, "Onclick_Blcok10");
            }
            if (DataMgr.Instance.GetCityBuildCountByType(DataMgr.Instance.CastlesInfo[2].GUID, BuildingType.btype_mage_tower) >= 1)
            {
                setToggleValueChangeEvent(m_Tog_City_list[2], this, "TogChangeEvent2", getChild("Btn_City2").gameObject);
            }
            else
            {
                setButtonClickEvent_Enable(getChild("Btn_Block2").GetComponent<UIButton>(), this, "Onclick_Blcok10");
            }
        }

        InitCardCount();

        //InitInfo
        for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
        {
            // Both the toggle label and its Btn_Create label take the castle name. The toggle list
            // has three entries, so this loop needs CastlesInfo to have at most three castles.
            getChild("Btn_City" + i.ToString() + "/Label").GetComponent<UILabel>().text = DataMgr.Instance.CastlesInfo[i].Name;
            getChild("Btn_City" + i.ToString() + "/Btn_Create/Label").GetComponent<UILabel>().text = DataMgr.Instance.CastlesInfo[i].Name;
            // Only the castle whose GUID equals DataMgr.CCastleGuid is switched on and shown in
            // the panel at open.
            if (DataMgr.CCastleGuid == DataMgr.Instance.CastlesInfo[i].GUID) 
            {
                m_Tog_City_list[i].Set(true);
                InitPanel(i);
            }
        }
        
    }
    /// <summary>
    /// Counts the entries in Dic_MagicSkill_Info by the "type" column of the magic skill table.
    /// Type 1 goes to coco_c, 2 to coco_b and 3 to coco_a, and other values are skipped; for
    /// example, skills of types 1, 1 and 3 give c=2, b=0, a=1. A non-numeric type makes int.Parse
    /// throw.
    /// </summary>
    private void InitCardCount()
    {
        int coco_c = 0;
        int coco_b = 0;
        int coco_a = 0;
        foreach (var item in DataMgr.Instance.Dic_MagicSkill_Info)
        {
            switch (int.Parse(FGetTableValue.Get_magic_skill_Str(item.Key, "type")))
            {
                case 1:
                    coco_c++;
                    break;
                case 2:
                    coco_b++;
                    break;
                case 3:
                    coco_a++;
                    break;
                default:
                    break;
            }
        }
        getChild("CardPanel/card0/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_19"), coco_c);
        getChild("CardPanel/card1/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_20"), coco_b);
        getChild("CardPanel/card2/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_21"), coco_a);
        // The fourth card shows the player's magic dust rather than a skill count.
        getChild("CardPanel/card3/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_22"), DataMgr.Instance.UserData.MagicDust);
    }
    private void InitPanel(int _num)
    {
        // Cancels any running countdown before starting a new one, so switching cities does not
        // leave two repeats both lowering the shared _time_out.
        CancelInvoke("updateReadyTime");
        m_Time.gameObject.SetActive(true);
        m_lbl_DesT.gameObject.SetActive(true);
        m_Level.text = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.Instance.CastlesInfo[_num].GUID].magic_level.ToString();
        m_Magic_count.text = string.Format("{0}/{1}", DataMgr.Instance.CastlesInfo[_num].Res_magic.CurrentNum, DataMgr.Instance.CastlesInfo[_num].Res_magic.StoreNum);
        // OutputNum is divided by 100 as a float before formatting, so 1250 is shown as 12.5.
        m_Out_Put.text = string.Format(I18N.T("mass_4"), DataMgr.Instance.CastlesInfo[_num].Res_magic.OutputNum / 100f);
        _time_out = DataMgr.Instance.CastlesInfo[_num].Res_magic.ToFullNeedSeconds_Magic();
        // This starting text is replaced by the formatted countdown on each updateReadyTime tick.
        m_Time.text = DataMgr.Instance.CastlesInfo[_num].Res_magic.ToString();
        InvokeRepeating("updateReadyTime", 0f, 1f);
    }

    /// <summary>
    /// Runs once per second from InvokeRepeating, lowering _time_out before it checks it. Starting
    /// from 3, the ticks show 2, then 1, and at 0 the time and description labels are hidden and
    /// the repeat stops.
    /// </summary>
    private void updateReadyTime()
    {
        _time_out--;
        if (_time_out <= 0)
        {
            m_Time.gameObject.SetActive(false);
            m_lbl_DesT.gameObject.SetActive(false);
            CancelInvoke("updateReadyTime");
        }
        else if (_time_out > 0) 
        {
            _time_out.Convert_time(m_Time);
        }
    }

    /// <summary>
    /// The three toggle handlers act only when their toggle turns on, so the toggle that turns off
    /// in the same change does not refresh the panel.
    /// </summary>
    private void TogChangeEvent0(GameObject go)
    {
        if (go.GetComponent<UIToggle>().value)
        {
            InitPanel(0);
        }
    }
    private void TogChangeEvent1(GameObject go)
    {
        if (go.GetComponent<UIToggle>().value)
        {
            InitPanel(1);
        }
    }
    private void TogChangeEvent2(GameObject go)
    {
        if (go.GetComponent<UIToggle>().value)
        {
            InitPanel(2);
        }
    }
    private void Onclick_Blcok1(GameObject go)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("multi_city_tips_second"));
    }
    private void Onclick_Blcok10(GameObject go)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("multi_city_magictower"));
    }
    private void Onclick_Blcok2(GameObject go)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("multi_city_tips_third"));
    }

    /// <summary>
    /// Worked example: CurrentNum 100, StoreNum 400, OutputNum 1200 per hour gives 300 / (1200 /
    /// 3600) = 900 seconds. When CurrentNum is at or above StoreNum the result is 0. The float
    /// result is truncated toward zero.
    /// </summary>
    private int ToFullNeedSeconds(int CurrentNum , int StoreNum ,int OutputNum) 
    { //回满秒
        int second = 0;
        if (CurrentNum < StoreNum) 
        { second = (int)((StoreNum - CurrentNum) / (OutputNum / 3600f)); } 
        return second;
    }
    //-------------------------------------
    private void OnClosePanel(GameObject go)
    {
        Close();
    }
}
