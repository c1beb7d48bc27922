/*
 * Shows the culture screen of the current castle: the target system with its culture progress, the
 * stored, produced and coefficient culture values, and the active interior and military systems
 * with reform countdowns. fillContent runs OnInt, which looks up every widget, takes the
 * SystemInfoData from m_Data and then calls BindInfo, BindEvent, ShowTarget and UpSystemData in
 * that order. BindInfo must come first because it loads the castle that ShowTarget and PopTarget
 * read. A reform event reloads the data from SystemDataMgr and redraws the two bottom panels. A
 * research event reloads the data and redraws the target. A target event redraws the target from
 * the data already held. The culture figures set in BindInfo are not refreshed by any of these
 * events.
 */
using UnityEngine;
using System.Collections.Generic;


using proto.new_message;

/// <summary>
/// 系统学院
/// </summary>
public class UISystemSchool : UIBase
{
    /// <summary>
    /// Layout asset name requested from the ui.ab bundle in Open.
    /// </summary>
    private readonly string UIAssetName = "SchoolUI";


    /// <summary>
    /// 传入进来的数据
    /// </summary>
    private SystemInfoData systemData;

    private Transform picture;   //目标体
    private Transform system;   //目标制度

    //目标
    private UISprite targetIcon;
    private UILabel targeName;
    private UISlider targetBar;
    private UISprite targeBarSpr;
    private UILabel targetLv;
    private UILabel targetCulture;  //文化值

    private UISprite systemBar;  //系统图片上的条
    /// <summary>
    /// Only ShowPictureTarget sets this, as the configured level minus one, and PopTarget sends it
    /// as systemLv. For a type 4 or 5 target it keeps its earlier value, which is 0 if no picture
    /// target was shown.
    /// </summary>
    private int currentLv;  //当前
    /// <summary>
    /// Castle found by DataMgr.CCastleGuid in BindInfo. Its culture resource feeds the labels and
    /// the target bar, and its GUID goes into the pop-up data.
    /// </summary>
    private UserCastleInfo castle;


    private UILabel domestic;
    private UILabel military;
    private UISprite domesticIcon;
    private UISprite militaryIcon;
    private UILabel domesticDes;
    private UILabel militaryDes;
    private UIButton domesticReform;
    private UIButton militaryReform;
    private UILabel militaryTimer;
    private UILabel domesticTimer;
    private Transform domesticFx;
    private Transform militaryFx;

    /// <summary>
    /// Pop-up listing the culture breakdown. The middle button shows it and fills it from
    /// TownHallMgr; its own close button hides and empties it.
    /// </summary>
    private CommonAnomalyheightWidget anomaly;

    /// <summary>
    /// Ids returned by TimerMgr.AddTimer for the two reform countdowns. Each is removed before a
    /// new countdown of the same kind is added, so a refresh does not run two at once.
    /// </summary>
    private int domesticTime;
    private int militaryTime;

    public UISystemSchool()
    {
    }

    public override void Open (UIData uidata, object data = null)
    {
        base.Open (uidata, data);
        AssetsMgr.Instance.GetAsset (onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes (List<GameObject> gos)
    {
        base.onLoadRes (gos);

    }

    protected override void addEventListener ()
    {
        //增加监听改革回调
        EventMgr.Instance.AddEventListener<TargetSystemData> (ECoreEventType.EID_Up_System_Reform , UpReformStstem);
        EventMgr.Instance.AddEventListener<TargetSystemData> (ECoreEventType.EID_Up_System_Target , UpTargetPop);
        EventMgr.Instance.AddEventListener<TargetSystemData> (ECoreEventType.EID_Up_System_Research , UpResearchStstem);
    }

    protected override void fillContent ()
    {
        //此处初始化

        OnInt ();
    }

    protected override void handleLanguage ()
    {
    }

    protected override void removeEventListener ()
    {
        //删除监听改革回调
        EventMgr.Instance.RemoveEventListener<TargetSystemData> (ECoreEventType.EID_Up_System_Reform , UpReformStstem);
        EventMgr.Instance.RemoveEventListener<TargetSystemData> (ECoreEventType.EID_Up_System_Target , UpTargetPop);
        EventMgr.Instance.RemoveEventListener<TargetSystemData> (ECoreEventType.EID_Up_System_Research , UpResearchStstem);
    }

    protected override void afterFillContent ()
    {
    }


    public override void Dispose ()
    {
        base.Dispose ();
    }

    private void OnInt ()
    {

        picture = getElement<Transform> ("Top/Icon_picture");
        system = getElement<Transform> ("Top/Icon_system");

        //目标体
        targetIcon = getElement<UISprite> ("Top/Icon_picture/Icon_info");
        targeName = getElement<UILabel> ("Top/Lbl_R");
        targetBar = getElement<UISlider> ("Top/Bar");
         targetLv = getElement<UILabel>("Top/Icon_picture/Lbl_num");
         targetCulture = getElement<UILabel>("Top/Bar/Lbl_num");
        systemBar = getElement<UISprite> ("Top/Icon_picture/Icon_energy");
        targeBarSpr = getElement<UISprite> ("Top/Icon_picture/Spr_2");

        //做出反应条
        anomaly = getElement<CommonAnomalyheightWidget> ("SecondUI_property");

        //国内思潮
        domestic = getElement<UILabel> ("Bottom/Left_info/Top/Lbl");
        domesticIcon = getElement<UISprite> ("Bottom/Left_info/Icon_mid/Icon_picture");
        domesticFx = getElement<Transform> ("Bottom/Left_info/Icon_mid/FX_UI021");
        domesticDes = getElement<UILabel> ("Bottom/Left_info/Lbl_info/Lbl");
        domesticReform = getElement<UIButton> ("Bottom/Left_info/Btn_l");
        domesticTimer = getElement<UILabel> ("Bottom/Left_info/Lbl");

        military = getElement<UILabel> ("Bottom/Right_info/Top/Lbl");
        militaryIcon = getElement<UISprite> ("Bottom/Right_info/Icon_mid/Icon_picture");
        militaryFx = getElement<Transform> ("Bottom/Right_info/Icon_mid/FX_UI021");
        militaryDes = getElement<UILabel> ("Bottom/Right_info/Lbl_info/Lbl");
        militaryReform = getElement<UIButton> ("Bottom/Right_info/Btn_l");
        militaryTimer = getElement<UILabel> ("Bottom/Right_info/Lbl");

        //拿来就用
        systemData = (SystemInfoData) m_Data;

        // The widget lookups above must come before BindEvent, which adds handlers to
        // domesticReform, militaryReform, targetIcon and system.
        BindInfo ();
        BindEvent ();

        ShowTarget ();

        UpSystemData ();
    }

    //绑定数据 只能到 开局必有的数据
    private void BindInfo ()
    {

        castle = DataMgr.Instance.GetCastleInfoByGuid (DataMgr.CCastleGuid);
        //显示目标值
        UILabel Titile = getElement<UILabel> ("Top/Titile/lbl_Titile");
        Titile.text = I18N.T ("64");

        Titile = getElement<UILabel> ("Top/Lbl_L");
        Titile.text = I18N.T ("system_1");

        //文化产量 文化储量 文化系数
        Titile = getElement<UILabel> ("Mid/Lbl_info/Lbl_1");
        Titile.text = string.Format ("{0}：" , I18N.T ("system_8"));
        Titile = getElement<UILabel> ("Mid/Lbl_info/Lbl_1/Lbl_num");
        // N0 uses the current culture's digit grouping with no decimals, so 12345 shows as 12,345
        // in English.
        Titile.text = string.Format ("{0:N0}" , castle.Res_culture.CurrentNum);

        Titile = getElement<UILabel> ("Mid/Lbl_info/Lbl_2");
        Titile.text = string.Format ("{0}：" , I18N.T ("system_9"));
        Titile = getElement<UILabel> ("Mid/Lbl_info/Lbl_2/Lbl_num");
        Titile.text = string.Format ("{0:N0}/h" , castle.Res_culture.OutputNum);

        Titile = getElement<UILabel> ("Mid/Lbl_info/Lbl_3");
        Titile.text = string.Format ("{0}：" , I18N.T ("system_10"));
        Titile = getElement<UILabel> ("Mid/Lbl_info/Lbl_3/Lbl_num");
        // ExpendNum is scaled by 0.01, so a stored 1500 is shown as 15%.
        Titile.text = string.Format ("{0}%" , castle.Res_culture.ExpendNum * 0.01f);

        Titile = getElement<UILabel> ("SecondUI_property/Top/Bg/TitleName");
        Titile.text = I18N.T ("64");

        Titile = getElement<UILabel> ("Mid/Icon_picture/GameObject");
        Titile.text = I18N.T ("resources_10");

        //国内思潮 军事学说
        Titile = getElement<UILabel> ("Bottom/Right_info/Btn_l/Lbl");
        Titile.text = I18N.T ("system_26");

        Titile = getElement<UILabel> ("Bottom/Left_info/Btn_l/Lbl");
        Titile.text = I18N.T ("system_25");
    }

    private void BindEvent ()
    {
        UIButton btnReturn = getElement<UIButton> ("Top/Btn_Return");
        btnReturn.onClick.Add (new EventDelegate (Close));

        //弹窗效果 
        UIButton btnMid = getElement<UIButton> ("Mid/Bg");
        btnMid.onClick.Add (new EventDelegate (() => {
            anomaly.gameObject.SetActive (true);
            // The pop-up is made visible before its items are created from TownHallMgr's culture
            // group; the close button below reverses both steps.
            anomaly.StartCreatItem (TownHallMgr.Instance.Second_cultureInfoGroup);
        }));

        //关闭按钮
        btnReturn = getElement<UIButton> ("SecondUI_property/Top/Btn_Return");
        btnReturn.onClick.Add (new EventDelegate (() => {
            anomaly.gameObject.SetActive (false);
            anomaly.destroyEleme ();
        }));

        //系统改革 思潮
        domesticReform.onClick.Add (new EventDelegate (() => {
            // Both reform buttons set the open mode and the system type on SystemDataMgr before
            // opening UI_System_Country with the matching list. They differ only in interior
            // versus military.
            SystemDataMgr.Instance.openSystemType = OpenSystemType.System;
            SystemDataMgr.Instance.systemType = proto.new_message.SystemType.system_type_interior;
            List<SystemData> systemDatas = SystemDataMgr.Instance.GetSystemData(proto.new_message.SystemType.system_type_interior);
            UIMgr.Instance.Open(EUIPage.UI_System_Country , systemDatas);
        }));

        //系统改革 军事
        militaryReform.onClick.Add (new EventDelegate (() => {
            SystemDataMgr.Instance.openSystemType = OpenSystemType.System;
            SystemDataMgr.Instance.systemType = proto.new_message.SystemType.system_type_military;
            List<SystemData> systemDatas = SystemDataMgr.Instance.GetSystemData(proto.new_message.SystemType.system_type_military);
            UIMgr.Instance.Open(EUIPage.UI_System_Country , systemDatas);
        }));

        //目标制度弹窗
        UIEventListener.Get (targetIcon.gameObject).onClick = PopTarget;
        // Plain assignment to onClick replaces any handler already on these objects, so both the
        // picture icon and the system icon open the same pop-up.
        UIEventListener.Get (system.Find ("Icon_info").gameObject).onClick = PopTarget;
    }


    /// <summary>
    /// 弹出目标制度界面
    /// </summary>
    /// <param name="go"></param>
    private void PopTarget (GameObject go)
    {

        // systemId and selectSystem both carry target_system. The type comes from the policies
        // config, and int.Parse throws if that value is not a number.
        TargetSystemData popdata = new TargetSystemData() {
            systemId = systemData.target_system,
            systemLv = currentLv,
            selectSystem = systemData.target_system,
            cityId = castle.GUID,
            type = (SystemType)int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "type", "policies"))
            
        };     
        UIMgr.Instance.Open(EUIPage.UI_System_Pop, popdata);

    }

    /// <summary>
    /// 改变政治框的
    /// </summary>
    private void UpSystemData ()
    {

        /// 显示已有数据

        if (systemData == null)
        {
            Debug.LogError ("system data is null");
            return;
        }

        // A fresh SystemData is the fallback shown when the list is null, empty or has no entry
        // with system_active 1 or 2.
        SystemData showItem = new SystemData();

        //显示 国内思潮
        if (systemData.interiorDatas != null && systemData.interiorDatas.Count > 0)
        {
            //当前制度
            int index = systemData.interiorDatas.FindIndex(delegate (SystemData x) {
                // An entry with system_active 1 wins, and one with 2 is used only when no 1
                // exists. For entries with states [2, 1], the second entry is shown.
                return x.system_active == 1;
            });
            if (index != -1)
            {
                showItem =systemData.interiorDatas[index];
            }

            //改革制度
            if (index == -1)
            {
                index = systemData.interiorDatas.FindIndex(delegate (SystemData x) {
                    return x.system_active == 2;
                });
                if (index != -1)
                {

                    showItem = systemData.interiorDatas[index];
                }
            }
        }

        // A system_id above zero shows the configured name. Zero or below falls back to the map_3
        // text and, on the next line, to a fixed icon.
        domestic.text = string.Format (I18N.T ("system_2") , showItem.system_id > 0 ? I18N.T (ConfigMgr.Instance.getValue (showItem.system_id , "key_1" , "policies")) : I18N.T ("map_3"));
        domesticIcon.spriteName = showItem.system_id <= 0 ? "System_2_601" : ConfigMgr.Instance.getValue (showItem.system_id , "icon" , "policies");
        domesticFx.gameObject.SetActive (showItem.system_id != 0);
        domesticDes.text = string.Format (I18N.T ("system_4") , string.Empty);
        // The description is appended after the system_4 text. A configured description starts on
        // a new line; the map_3 fallback does not.
        domesticDes.text += showItem.system_id <= 0 ? I18N.T ("map_3") : string.Format ("\n{0}" , I18N.T (ConfigMgr.Instance.getValue (showItem.system_id , "key_description" , "policies")));
        if (systemData.reformInterior > 0)
        {
            if (domesticTime != -1)
            {
                TimerMgr.Instance.RemoveTimer(domesticTime);
            }

            // The countdown works on a local copy of the seconds, so systemData is left unchanged
            // while it runs.
            int reformMilitary = systemData.reformInterior;
            // Each call shows the remaining time and then counts down, returning true to keep
            // going. It returns false once the copy is below zero or the label is gone, and shows
            // the reform button again if the label still exists. With 3 seconds it shows 3, 2, 1
            // and 0 on four calls and stops on the fifth.
            domesticTime = TimerMgr.Instance.AddTimer(delegate () {
                if (reformMilitary < 0 || domesticTimer == null)
                {
                    if (domesticTimer != null)
                    {
                        domesticReform.gameObject.SetActive(true);
                    }
                    return false;
                }
                domesticTimer.text = UIUsefulTool.FormatTimeStr(reformMilitary);
                reformMilitary--;
                return true;
            }, 0, 1, 0);

        }
        // While a reform runs, the timer label is visible and the reform button is hidden. At zero
        // or below the reverse holds, and no countdown is started.
        domesticTimer.gameObject.SetActive (systemData.reformInterior > 0);
        domesticReform.gameObject.SetActive (systemData.reformInterior <= 0);


        // Reset so the military panel falls back to an empty entry instead of reusing the interior
        // one.
        showItem = new SystemData(); 

        //国内军事
        if (systemData.militaryDatas != null && systemData.militaryDatas.Count > 0)
        {
            //当前制度
            int index = systemData.militaryDatas.FindIndex(delegate (SystemData x) {
                return x.system_active == 1;
            });
            if (index != -1)
            {
                showItem = systemData.militaryDatas[index];
            }

            //改革制度
            if (index == -1)
            {
                index = systemData.militaryDatas.FindIndex(delegate (SystemData x) {
                    return x.system_active == 2;
                });
                if (index != -1)
                {
                    showItem = systemData.militaryDatas[index];
                }
            }
        }

        military.text = string.Format (I18N.T ("system_3") , showItem.system_id > 0 ? I18N.T (ConfigMgr.Instance.getValue (showItem.system_id , "key_1" , "policies")) : I18N.T ("map_3"));
        militaryIcon.spriteName = showItem.system_id <= 0 ? "System_3_702" : ConfigMgr.Instance.getValue (showItem.system_id , "icon" , "policies");
        militaryFx.gameObject.SetActive (showItem.system_id != 0);
        militaryDes.text = string.Format (I18N.T ("system_4") , string.Empty);
        militaryDes.text += showItem.system_id <= 0 ? I18N.T ("map_3") : string.Format ("\n{0}" , I18N.T (ConfigMgr.Instance.getValue (showItem.system_id , "key_description" , "policies")));
        if (systemData.reformMilitary > 0)
        {
            if (militaryTime != -1)
            {
                TimerMgr.Instance.RemoveTimer(militaryTime);
            }

            int reformMilitary = systemData.reformMilitary;
            militaryTime = TimerMgr.Instance.AddTimer(delegate () {
                if (reformMilitary < 0 || militaryTimer == null)
                {
                    if (militaryTimer != null)
                    {
                        militaryReform.gameObject.SetActive(true);
                    }
                    return false;
                }
                militaryTimer.text = UIUsefulTool.FormatTimeStr(reformMilitary);
                reformMilitary--;
                return true;
            }, 0, 1, 0); ;
        }
        militaryTimer.gameObject.SetActive (systemData.reformMilitary > 0);
        militaryReform.gameObject.SetActive (systemData.reformMilitary <= 0);

    }

    /// <summary>
    /// 改革局部刷新
    /// </summary>
    private void UpReformStstem (CoreEvent<TargetSystemData> e)
    {
        systemData = SystemDataMgr.Instance.systemData;
        UpSystemData ();

    }

    /// <summary>
    /// 显示目标制度
    /// </summary>
    private void ShowTarget ()
    {
        //目标1–信仰自由，2–科技民用，3–重商主义，4–开放性市场，5–天然区位优势，6–公平义务
        int systemType = int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "type", "policies"));
        // Types 4 and 5 use the system frame; every other type uses the picture frame with its
        // level bars.
        switch (systemType)
        {
            case 4:
            case 5:
               ShowSystemTarget ();
                break;

            default:
                ShowPictureTarget ();
                break;
        }
        targeName.text = I18N.T (ConfigMgr.Instance.getValue (systemData.target_system , "key_1" , "policies"));
        // The goal is the castle's protected culture plus the target's culturepoint. With
        // ProtectNum 1000, culturepoint 4000 and CurrentNum 2500, the label reads 2,500/5,000 and
        // the bar 0.5. The division is done in float, so a goal of zero gives Infinity or NaN
        // rather than an exception.
        int nwextLvVal = castle.Res_culture.ProtectNum + int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "culturepoint", "policies"));
        targetCulture.text = string.Format ("{0:N0}/{1:N0}", castle.Res_culture.CurrentNum, nwextLvVal);
        targetBar.value = castle.Res_culture.CurrentNum * 1f / nwextLvVal;
    }


    /// <summary>
    /// 显示图标目标
    /// </summary>
    private void ShowPictureTarget ()
    {
        system.gameObject.SetActive (false);
        picture.gameObject.SetActive (true);

        targetIcon.spriteName = ConfigMgr.Instance.getValue (systemData.target_system , "icon" , "policies");
        // With level 3 and maxlv 5, currentLv is 2, the outer fill is 3/5 = 0.6, the energy fill
        // 2/5 = 0.4 and the label 2/5.
        currentLv = int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "level", "policies")) - 1;
        targeBarSpr.fillAmount = (currentLv + 1) * 1f / int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "maxlv", "policies"));
        systemBar.fillAmount = currentLv * 1f / int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "maxlv", "policies"));
        targetLv.text = string.Format ("{0}/{1}" , currentLv , ConfigMgr.Instance.getValue (systemData.target_system , "maxlv" , "policies"));
    }

    /// <summary>
    /// 显示制度目标
    /// </summary>
    private void ShowSystemTarget ()
    {
        system.gameObject.SetActive (true);
        picture.gameObject.SetActive (false);

        // Only the icon is set here; the level bars of the picture frame keep their values while
        // that frame is hidden.
        UISprite icon = getElement<UISprite> (system , "Icon_info");
        icon.spriteName = ConfigMgr.Instance.getValue (systemData.target_system , "icon" , "policies");
    }


    /// <summary>
    /// 显示目标制度
    /// </summary>
    private void UpTargetPop (CoreEvent<TargetSystemData> e)
    {
        ShowTarget ();
    }


    /// <summary>
    /// 研究了一个制度
    /// </summary>
    /// <param name="e"></param>
    private void UpResearchStstem (CoreEvent<TargetSystemData> e)
    {
        systemData = SystemDataMgr.Instance.systemData;
        ShowTarget ();
    }


}
