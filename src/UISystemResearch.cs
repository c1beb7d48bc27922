/*
 * Shows the research screen for the three policy branches and lets the player open the tree of one
 * branch. Open requests the layout asset with onLoadRes as callback. fillContent builds the page
 * through OnInit, which localises the labels, wires the buttons and marks the branch that holds
 * the current target system. afterFillContent starts a newcomer guide when the data has no entries
 * at all. UpTargetPop runs on the target-changed event and moves the marker using the data held by
 * SystemDataMgr.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 系统  研究
/// </summary>
public class UISystemResearch : UIBase
{
    /// <summary>
    /// Asset name looked up inside the ui.ab bundle when the page opens.
    /// </summary>
    private readonly string UIAssetName = "System_researchUI";

    /// <summary>
    /// Markers under the three branch icons. At most one is shown: the one whose branch number (1,
    /// 2 or 3) equals the policies type of the target system, and none for any other type.
    /// </summary>
    private Transform freedomSelect;
    private Transform reasonSelect;
    private Transform honorSelect;
    public UISystemResearch()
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
        // Paired with the removal in removeEventListener. The handler uses the marker fields, so
        // it can only run after OnInit has assigned them.
        EventMgr.Instance.AddEventListener<TargetSystemData> (ECoreEventType.EID_Up_System_Target , UpTargetPop);
    }

    protected override void fillContent ()
    {

        OnInit ();
    }

    protected override void handleLanguage ()
    {

    }

    protected override void removeEventListener ()
    {
        EventMgr.Instance.RemoveEventListener<TargetSystemData> (ECoreEventType.EID_Up_System_Target , UpTargetPop);
    }

    protected override void afterFillContent ()
    {
        //引导新手没有数据让请求数据
        SystemInfoData data = (SystemInfoData)m_Data;
        // The guide starts only when data exists and all five lists are present and empty. A null
        // data object, a null list or any non-empty list skips it.
        if (data != null && data.freedomDatas != null && data.freedomDatas.Count == 0
            && data.honourDatas != null && data.honourDatas.Count == 0
            && data.interiorDatas != null && data.interiorDatas.Count == 0
            && data.militaryDatas != null && data.militaryDatas.Count == 0
            && data.ressonDatas != null && data.ressonDatas.Count == 0)
        {
            GuideConstants.Start ("1101", 91101);
        }
    }
    public override void Dispose ()
    {
        base.Dispose ();
    }
    private void OnInit ()
    {

        // data must be non-null here, since target_system is read from it below. The click
        // handlers capture this local, so the tree page always gets the data given at open time.
        SystemInfoData data = (SystemInfoData)m_Data;

        ShowKey ();

        UIButton btnReturn = getElement<UIButton> ("Top/Btn_Return");
        btnReturn.onClick.Add (new EventDelegate (Close));

        //详情
        UIButton Explain = getElement<UIButton> ("Top/explain");
        Explain.onClick.Add (new EventDelegate (delegate () {
            UIMgr.Instance.Open(EUIPage.UI_System_Explain);
        }));

        //自由解锁
        UIButton IconLeft = getElement <UIButton> ("Bottom/Icon_left");
        IconLeft.onClick.Add (new EventDelegate (() => {
            // The branch is stored on SystemDataMgr before UI_System_Tree opens with the same
            // data; the three buttons differ only in this type.
            SystemDataMgr.Instance.systemType = proto.new_message.SystemType.system_type_freedom;
            UIMgr.Instance.Open(EUIPage.UI_System_Tree, data);
        }));

        freedomSelect = getElement<Transform> (IconLeft.transform, "scelet");
        // The configured type is compared as a string, so a value of "2" hides this marker and
        // lights only the middle one.
        freedomSelect.gameObject.SetActive (ConfigMgr.Instance.getValue (data.target_system, "type", "policies").Equals ("1"));

        //理性解锁
        UIButton IconMiddle = getElement<UIButton> ("Bottom/Icon_middle");
        IconMiddle.onClick.Add (new EventDelegate (() => {
            SystemDataMgr.Instance.systemType = proto.new_message.SystemType.system_type_reason;
            UIMgr.Instance.Open(EUIPage.UI_System_Tree, data);
        }));
        reasonSelect = getElement<Transform> (IconMiddle.transform, "scelet");
        reasonSelect.gameObject.SetActive (ConfigMgr.Instance.getValue (data.target_system, "type", "policies").Equals ("2"));
        //光荣解锁
        UIButton IconRight = getElement<UIButton> ("Bottom/Icon_right");
        IconRight.onClick.Add (new EventDelegate (() => {
            SystemDataMgr.Instance.systemType = proto.new_message.SystemType.system_type_honour;
            UIMgr.Instance.Open(EUIPage.UI_System_Tree, data);
        }));
        honorSelect = getElement<Transform> (IconRight.transform, "scelet");
        honorSelect.gameObject.SetActive (ConfigMgr.Instance.getValue (data.target_system, "type", "policies").Equals ("3"));

        ///选择制度
        UIButton princiles = getElement<UIButton> ("Mid/Icon_zhuangshi");
        princiles.onClick.Add (new EventDelegate (SystemDataMgr.Instance.OpenSystemCountry));
    }

    /// <summary>
    /// 显示Key值
    /// </summary>
    private void ShowKey ()
    {
        UILabel Titile = getElement<UILabel> ("Top/Titile/lbl_Titile");
        Titile.text = I18N.T ("system_12");

        Titile = getElement<UILabel> ("Mid/Icon_zhuangshi/Lbl_title");
        Titile.text = I18N.T ("system_21");

        Titile = getElement<UILabel> ("Bottom/Icon_left/Lbl");
        Titile.text = I18N.T ("policies_name_city_1");

        Titile = getElement<UILabel> ("Bottom/Icon_middle/Lbl");
        Titile.text = I18N.T ("policies_name_city_2");

        Titile = getElement<UILabel> ("Bottom/Icon_right/Lbl");
        Titile.text = I18N.T ("policies_name_city_3");
    }

    /// <summary>
    /// 点出界面刷新
    /// </summary>
    private void UpTargetPop (CoreEvent<TargetSystemData> e)
    {
        // Reads the manager's current data rather than m_Data, so the markers follow the latest
        // target.
        SystemInfoData data = SystemDataMgr.Instance.systemData;
        freedomSelect.gameObject.SetActive (ConfigMgr.Instance.getValue (data.target_system, "type", "policies").Equals ("1"));
        reasonSelect.gameObject.SetActive (ConfigMgr.Instance.getValue (data.target_system, "type", "policies").Equals ("2"));
        honorSelect.gameObject.SetActive (ConfigMgr.Instance.getValue (data.target_system, "type", "policies").Equals ("3"));
    }
}
