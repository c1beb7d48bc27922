/*
 * Page for hiring the army unit held in EmployBarianMgr.info. Open loads the UI asset, and
 * fillContent then finds the widgets, clones one requirement row per needed resource, fills the
 * header, and sets the capacity bars. A slider and a text box choose a count capped by MaxCount;
 * the slider path broadcasts the count so every requirement row recomputes its total and its met
 * flag. The hire button sends the request only when every flag in IsResNeedAchieveGroup is true,
 * and the request callback closes the page on success or re-enables the button.
 */
using System.Collections.Generic;
using UnityEngine;
public class UIEmploybarbarian : UIBase
{
    private UILabel Top_UITitle;

    private GameObject Top_BackButton;

    private UISprite Top_Icon;

    private UILabel Top_Lv;

    private UILabel Top_armyType;

    private UIProgressBar CanNum;

    private UIProgressBar MaxNum;

    private UILabel CanNumLable;

    private UILabel MaxNumLable;

    private GameObject Center_GNeedItem;

    private UIGrid GNeedItem_Parent;

    private UISlider NumSlider;

    private UISprite Thumb;

    private UIInput NumInput;

    private GameObject GNeedItem;

    private GNeedItem m_GNeedItem;

    private GameObject hireButton;

    private UILabel topTile;

    private UILabel bottomTile;

    /// <summary>
    /// Largest count that can be chosen: the smallest of remaining hires, city capacity and, when a
    /// castle exists, its march limit.
    /// </summary>
    private long MaxCount;

    /// <summary>
    /// Count last taken from the slider or the text box.
    /// </summary>
    private int CurSelectCount;

    private UILabel hireNum;

    private UILabel hireLable;

    private Mter_MZu_DetialInfo m_info;

    private long Temp_maxValue;

    private readonly string UIAssetName = "EmploybarbarianUI";

    /// <summary>
    /// Requirement rows created for the current army, in creation order.
    /// </summary>
    private List<GNeedItem> GNeedItemGroup= new List<GNeedItem>();
    /// <summary>
    /// Must run after m_info is set, since the march time below reads m_info.Ainfo.AID.
    /// </summary>
    private void InitPage()
    {
        hireNum = this.getElement<UILabel>("Mid/NumSlider/Title");
        hireLable = this.getElement<UILabel>("Mid/btn_Employ/Label");
        hireNum.text = I18N.T("barbarian_13");
        hireLable.text = I18N.T("btn_world_15");
        Top_UITitle = this.getElement<UILabel>("TopBg/Label");
        Top_BackButton = this.getChild("Btn_Return").gameObject;
        Top_Icon = this.getElement<UISprite>("Upper/spr_GPic");
        Top_Lv = this.getElement<UILabel>("Upper/lbl_GLv");
        Top_armyType = this.getElement<UILabel>("Upper/lbl_GName");
        CanNum = this.getElement<UIProgressBar>("Upper/CanNumProBar");
        MaxNum = this.getElement<UIProgressBar>("Upper/MaxNumProBar");
        CanNumLable = this.getElement<UILabel>("Upper/CanNumProBar/lbl_InfoNum");
        MaxNumLable = this.getElement<UILabel>("Upper/MaxNumProBar/lbl_InfoNum");
        topTile = this.getElement<UILabel>("Upper/toptile");
        bottomTile = this.getElement<UILabel>("Upper/bottomtile");
        Center_GNeedItem = this.getChild("GNeedItem").gameObject;
        GNeedItem_Parent = this.getElement<UIGrid>("Mid/ScrollView/GNeedGrid");
        NumSlider = this.getElement<UISlider>("Mid/NumSlider");
        Thumb = this.getElement<UISprite>("Mid/NumSlider/Thumb");
        NumInput = this.getElement<UIInput>("Mid/NumSlider/Input");
        hireButton = this.getChild("Mid/btn_Employ").gameObject;
        // The same child as Center_GNeedItem; a GNeedItem component is added and wired to its
        // children so it can serve as the template cloned per resource.
        GNeedItem = this.getChild("GNeedItem").gameObject;
        m_GNeedItem = GNeedItem.AddComponent<GNeedItem>();
        m_GNeedItem.ICcon = GNeedItem.transform.FindChild("spr_GPic").GetComponent<UISprite>();
        m_GNeedItem.Title = GNeedItem.transform.FindChild("lbl_Title").GetComponent<UILabel>();
        m_GNeedItem.lbl_Content = GNeedItem.transform.FindChild("lbl_Content").GetComponent<UILabel>();
        m_GNeedItem.getButton = GNeedItem.transform.FindChild("GetButton").GetComponent<UIButton>();
        m_GNeedItem.spr_GOk = GNeedItem.transform.FindChild("spr_GOk").GetComponent<UISprite>();
        UIEventListener.Get(Top_BackButton.gameObject).onClick = Top_BackButtonFunc;
        // NGUI looks these handlers up by method name, so renaming OnSliderChange or OnInputChange
        // breaks the binding; slider and input are bound as the first two arguments.
        EventDelegate del = new EventDelegate(this, "OnSliderChange");
        del.parameters[0] = new EventDelegate.Parameter(NumSlider);
        del.parameters[1] = new EventDelegate.Parameter(NumInput);
        NumSlider.onChange.Add(del);
        del = new EventDelegate(this, "OnInputChange");
        del.parameters[0] = new EventDelegate.Parameter(NumSlider);
        del.parameters[1] = new EventDelegate.Parameter(NumInput);
        NumInput.onChange.Add(del);

        UIEventListener.Get(hireButton).onClick += hireButtonFunc;

        UILabel timeText = this.getElement<UILabel>("Mid/btn_Employ/time");

        // Travel time for the hire return march, using speed level 0 and this army's ID, from the
        // CSPointInfo grid cell to the current castle's position.
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        int member_speed_lv = 0;


        int time;

        List<uint> Arm_info= new List<uint>();

        Arm_info.Add(m_info.Ainfo.AID);

        time = March_Time_Compute.Get_March_Speed_Time(
            (uint)member_speed_lv,
            Arm_info,
            march_Type.hire_tribe_back,
            DataMgr.Instance.CSPointInfo.GridX,
            DataMgr.Instance.CSPointInfo.GridY,
            castle.PosX,
            castle.PosY);
        timeText.text = UIUsefulTool.FormatTimeStr(time);

  

    }

    private void Top_BackButtonFunc(GameObject ob)
    {
        UIMgr.Instance.Close(EUIPage.UI_Employbarbarian);
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The asset bundle load calls onLoadRes when done, which hands off to the base page flow.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventSysteam.EmployRequestCollBack += EmployRequestCollBackFunc;
    }

    /// <summary>
    /// Order matters: m_info feeds InitPage, the manager must build the army's needs before rows
    /// are cloned, and the bars set MaxCount used by the slider.
    /// </summary>
    protected override void fillContent()
    {
        m_info = EmployBarianMgr.Instance.info;
        InitPage();
        EmployBarianMgr.Instance.CreatResItmeByArmyID((int)m_info.Ainfo.AID);
        CreatNeedResItem((int)m_info.Ainfo.AID);
        SetBaseInfo();
        UIProgressBarInfo();
        SetBarTitle();
    }

    private void SetBarTitle()
    {
        topTile.text = I18N.T("barbarian_9");
        bottomTile.text = I18N.T("barbarian_10");
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        EventSysteam.EmployRequestCollBack -= EmployRequestCollBackFunc;
    }

    protected override void afterFillContent()
    {
        
    }

    /// <summary>
    /// Drops widget references before base cleanup; the requirement rows and m_info are not cleared
    /// here.
    /// </summary>
    public override void Dispose()
    {
        Top_UITitle = null;
        Top_BackButton = null;
        Top_Icon = null;
        Top_Lv = null;
        Top_armyType = null;
        CanNum = null;
        MaxNum = null;
        CanNumLable = null;
        MaxNumLable = null;
        Center_GNeedItem = null;
        GNeedItem_Parent = null;
        NumSlider = null;
        Thumb = null;
        NumInput = null;
        hireButton = null;
        GNeedItem = null;
        topTile = null;
        bottomTile = null;
        base.Dispose();
    }
    /// <summary>
    /// Builds nothing when the army has no entry or an empty need list.
    /// </summary>
    private void CreatNeedResItem(int armyID)
    {

        if (EmployBarianMgr.Instance.NeedResNum.ContainsKey(armyID)&& EmployBarianMgr.Instance.NeedResNum[armyID].Count>0)
        {
            foreach (KeyValuePair<EmployBarianMgr.NeedResyType,int> items in EmployBarianMgr.Instance.NeedResNum[armyID])
            {
                GameObject go_selected_icon = Instantiate(m_GNeedItem.gameObject) as GameObject;
                // Parenting keeps the world transform, so local position and scale are reset to
                // sit correctly in the grid.
                go_selected_icon.transform.parent = GNeedItem_Parent.gameObject.transform;
                go_selected_icon.transform.localPosition = Vector3.zero;
                go_selected_icon.transform.localScale = Vector3.one;
                GNeedItem GNeedItem = go_selected_icon.GetComponent<GNeedItem>();

                // typeID is set before SetInfo because SetInfo chooses icon and title from it; the
                // owned amount is read from the castle and cast to int.
                if (items.Key == EmployBarianMgr.NeedResyType.food)
                {
                    GNeedItem.typeID = 1;
                    GNeedItem.my_HaveCount = (int)DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_food.CurrentNum;
                    GNeedItem.SetInfo(EmployBarianMgr.NeedResyType.food);
                }
                if (items.Key == EmployBarianMgr.NeedResyType.wood)
                {
                    GNeedItem.typeID = 2;
                    GNeedItem.my_HaveCount = (int)DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_wood.CurrentNum;
                    GNeedItem.SetInfo(EmployBarianMgr.NeedResyType.wood);
                }
                if (items.Key == EmployBarianMgr.NeedResyType.stone)
                {
                    GNeedItem.typeID = 3;
                    GNeedItem.my_HaveCount = (int)DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_stone.CurrentNum;
                    GNeedItem.SetInfo(EmployBarianMgr.NeedResyType.stone);
                }
                if (items.Key == EmployBarianMgr.NeedResyType.iron)
                {
                    GNeedItem.typeID = 4;
                    GNeedItem.my_HaveCount = (int)DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_iron.CurrentNum;
                    GNeedItem.SetInfo(EmployBarianMgr.NeedResyType.iron);
                }
                if (items.Key == EmployBarianMgr.NeedResyType.sliver)
                {
                    GNeedItem.typeID = 5;
                    GNeedItem.my_HaveCount = (int)DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_sliver.CurrentNum;
                    GNeedItem.SetInfo(EmployBarianMgr.NeedResyType.sliver);
                }
                // Button wiring comes after setup, so the click handler sees the final typeID.
                GNeedItem.AddButtonEvent();
                GNeedItemGroup.Add(GNeedItem);

            }



        }

        
    }

    /// <summary>
    /// Icon, name and description come from the fight_arms config line keyed by the army ID; the
    /// level label is hidden.
    /// </summary>
    private void SetBaseInfo()
    {
        Top_UITitle.text = I18N.T("barbarian_8");
        Dictionary<string, string> _attributes = ConfigMgr.Instance.getLine(EmployBarianMgr.Instance.info.Ainfo.AID.ToString(), "fight_arms");
        Top_Icon.spriteName = _attributes["icon"];
        this.getElement<UISprite>("Upper/spr_GPic/Rank/grade").spriteName = FGetTableValue.Get_Arms_Icon((int)EmployBarianMgr.Instance.info.Ainfo.AID);
        string armyName = _attributes["key_name"];
        Top_armyType.text = I18N.T(armyName);
        Transform detailButton = this.getElement<Transform>("Upper/Btn_details");
        string tips = I18N.T(_attributes["description_key"]);
        // While pressed, shows the description tip 25 right and 10 up from the button's screen
        // position; releasing passes false and hides it.
        UIEventListener.Get(detailButton.gameObject).onPress = (GameObject go, bool state) =>
        {
            Vector2 tipsPostion = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            tipsPostion.x += 25;
            tipsPostion.y += 10;
            UIMgr.Instance.ExplainTips(tips, state, tipsPostion, TipDirection.Lt2Rb, true, Vector2.zero, false);
        }; 
        Top_Lv.gameObject.SetActive(false);

    }

    /// <summary>
    /// Example: left_hire 300, City_LeftCAP 120 and MaxMarchCount 200 give MaxCount 120.
    /// </summary>
    private void UIProgressBarInfo()
    {
        UserCastleInfo tempUserCastle = DataMgr.Instance.GetCurCastleInfo();
        CanNumLable.text = string.Format("{0:N0}{1}{2:N0}", EmployBarianMgr.Instance.left_hire, "/", EmployBarianMgr.Instance.hire_count);
        MaxNumLable.text = string.Format("{0:N0}{1}{2:N0}", EmployBarianMgr.Instance.City_LeftCAP, "/", EmployBarianMgr.Instance.City_MaxCAP);
        float val1 = EmployBarianMgr.Instance.left_hire;
        float val2 = EmployBarianMgr.Instance.City_LeftCAP;
        CanNum.value = val1 / EmployBarianMgr.Instance.hire_count;
        MaxNum.value = val2 / EmployBarianMgr.Instance.City_MaxCAP;
        if(EmployBarianMgr.Instance.left_hire< EmployBarianMgr.Instance.City_LeftCAP)
        {
            MaxCount = EmployBarianMgr.Instance.left_hire;
        }
        else
        {
            MaxCount = EmployBarianMgr.Instance.City_LeftCAP;
        }
        if (tempUserCastle != null)
        {
            MaxCount = MaxCount <= tempUserCastle.MaxMarchCount ? MaxCount : tempUserCastle .MaxMarchCount;
        }
        // With nothing hireable, colliders are turned off so the slider, thumb, input and hire
        // button take no touches.
        if(MaxCount<=0)
        {
            NumSlider.gameObject.collider.enabled=false;
            Thumb.gameObject.collider.enabled = false;
            NumInput.gameObject.collider.enabled = false;
            hireButton.gameObject.collider.enabled = false;
        }
        else
        {
            NumSlider.gameObject.collider.enabled = true;
            Thumb.gameObject.collider.enabled = true;
            NumInput.gameObject.collider.enabled = true;
            hireButton.gameObject.collider.enabled = true;
        }
     

    }

    /// <summary>
    /// Turns the slider fraction into a count, e.g. 0.25 × 120 gives 30, then writes it to the box,
    /// broadcasts it to the rows and stores it as the manager's selectNum.
    /// </summary>
    private void OnSliderChange(UISlider slider, UIInput input, UIUseMultiItem m_UIUseMultiItem)
    {
        Temp_maxValue = MaxCount;
        CurSelectCount = UIUsefulTool.ConvertFloatToInt(slider.value * Temp_maxValue);
        // Skipped only while the box is focused and empty, so clearing the text while typing is
        // not refilled at once.
        if (input.value != string.Empty || (input.isSelected == false && input.value == string.Empty))
        {
            input.value = CurSelectCount.ToString();
            EventSysteam.Raise_Rechange_EmploySelectValue(CurSelectCount);
            EmployBarianMgr.Instance.selectNum = CurSelectCount;
        }
    }

    /// <summary>
    /// The typed value reaches the rows only through the slider: setting slider.value here fires
    /// OnSliderChange, which broadcasts the count.
    /// </summary>
    private void OnInputChange(UISlider slider, UIInput input, UIUseMultiItem m_UIUseMultiItem)
    {
        Temp_maxValue = MaxCount;

        if (input.value != string.Empty)
        {
            CurSelectCount = int.Parse(input.value);
            input.value = CurSelectCount.ToString();
            // Example: 30 typed with MaxCount 120 sets the slider to 0.25, which maps back to 30.
            slider.value = (float)CurSelectCount / (float)Temp_maxValue;
            // A count of zero disables the hire button; any other value enables it.
            if (input.value == "0")
            {
                hireButton.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                hireButton.GetComponent<UIButton>().isEnabled = true;
            }
        }


    }



    /// <summary>
    /// The collider is turned off first so repeated taps cannot send a second request while one is
    /// pending.
    /// </summary>
    private void hireButtonFunc(GameObject ob)
    {
        hireButton.collider.enabled = false;
        // Any unmet resource blocks hiring, shows a notice and turns the button back on; an empty
        // group lets the request go.
        foreach(KeyValuePair<int, bool>item in EmployBarianMgr.Instance.IsResNeedAchieveGroup)
        {
            //资源不足，不能征兵
            if(item.Value==false)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_20"));
                hireButton.collider.enabled = true;
                return;
            }
        }
        EmployBarianMgr.Instance.requestEmpolyBarian();
      
    }
    
   
    /// <summary>
    /// Zero means success and closes the page; any other code turns the hire button back on for
    /// another try.
    /// </summary>
    private void EmployRequestCollBackFunc(uint ec)
    {
        if (ec == 0)
        {
            UIMgr.Instance.Close(EUIPage.UI_Employbarbarian);
        }
        else
        {
            hireButton.collider.enabled = true;
        }

    }
}
