/*
 * Popup for one policy described by a TargetSystemData: systemId is the current target and
 * selectSystem is the policy shown. OnInit fills icons, level bars, the description, the
 * blocking-condition text and the culture cost, then wires the mask, details, develop and focus
 * buttons. The develop button needs an empty condition and enough culture. The focus button needs
 * only the prerequisites. MaxLevel runs last and overrides those buttons for a maxed policy.
 * UpTargetPop refreshes the bar and effects when a target-change event matches this policy's
 * "position".
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UISystemPop : UIBase
{
    /// <summary>
    /// Set from m_Data in fillContent; the cast throws if the page data is not a TargetSystemData.
    /// </summary>
    private TargetSystemData data;
    /// <summary>
    /// focusFx, selectFx, systemFx and selectBar are stored in OnInit because UpTargetPop changes
    /// them later.
    /// </summary>
    private Transform focusFx;
    private Transform selectFx;
    private readonly string UIAssetName = "System_researchPOP";
    private Transform systemFx;
    private UISprite selectBar;

    public UISystemPop()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] {UIAssetName});
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Target, UpTargetPop);
    }

    protected override void fillContent()
    {
        data = (TargetSystemData) m_Data;
        OnInit();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Target, UpTargetPop);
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
        ShowTarget();
        var cur_castle = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        ShowKey();
        // True when the target and the shown policy share the same "type2" value. In that case the
        // effects turn on, the next-level bar is shown and the focus click does nothing.
        var follow =
            ConfigMgr.Instance.getValue(data.systemId, "type2", "policies") == ConfigMgr.Instance.getValue(data.selectSystem, "type2", "policies");
        var selectIcon = getElement<UISprite>("bg_pop/Mid_info/Icon_picture/icon");
        selectIcon.spriteName = ConfigMgr.Instance.getValue(data.selectSystem, "icon", "policies");
        var systemIcon = getElement<UISprite>("bg_pop/Mid_info/Icon_system/icon");
        systemIcon.spriteName = ConfigMgr.Instance.getValue(data.selectSystem, "icon", "policies");
        selectFx = getElement<Transform>("bg_pop/Mid_info/Icon_picture/icon/FX_UI021");
        selectFx.gameObject.SetActive(follow);
        systemFx = getElement<Transform>("bg_pop/Mid_info/Icon_system/icon/FX_UI021");
        systemFx.gameObject.SetActive(follow);
        var selectLv = getElement<UISprite>("bg_pop/Mid_info/Icon_picture/bar");
        // Current fill is systemLv / maxlv; for example, 2 of 5 gives 0.4.
        selectLv.fillAmount = (data.systemLv *1f) / int.Parse(ConfigMgr.Instance.getValue(data.selectSystem,"maxlv","policies"));
        selectBar = getElement<UISprite>("bg_pop/Mid_info/Icon_picture/Spr_2");
        if (follow)
        {
            // When followed, the second bar previews the next level: (2 + 1) / 5 = 0.6. Otherwise
            // it keeps its prefab fill.
            selectBar.fillAmount = ((data.systemLv+1) * 1f) / int.Parse(ConfigMgr.Instance.getValue(data.selectSystem, "maxlv", "policies"));
        }
        var levelLbl = getElement<UILabel>("bg_pop/Mid_info/Icon_picture/level");
        levelLbl.text = string.Format("{0}/{1}", data.systemLv, ConfigMgr.Instance.getValue(data.selectSystem, "maxlv", "policies"));
        var des = getElement<UILabel>("bg_pop/Mid_info/Lbl_des");
        des.text = I18N.T(ConfigMgr.Instance.getValue(data.selectSystem, "key_description", "policies"));
        var conditionLbl = getElement<UILabel>("bg_pop/Bottom/Lbl_red");
        var condition = CreateCondition(data.selectSystem);
        conditionLbl.text = condition;
        conditionLbl.gameObject.SetActive(!string.IsNullOrEmpty(condition));
        getElement<Transform>("bg_pop/Bottom/Fore").gameObject.SetActive(string.IsNullOrEmpty(condition));
        var cultureBar = getElement<UISlider>("bg_pop/Bottom/Fore/back");
        var cultureLbl = getElement<UILabel>("bg_pop/Bottom/Fore/Lbl_num");
        // Required culture is the protected amount plus the policy's "culturepoint". Example: 200
        // + 800 = 1000, so 500 current shows "500/1,000" and a bar at 0.5.
        var perLv = cur_castle.Res_culture.ProtectNum +
                    int.Parse(ConfigMgr.Instance.getValue(data.selectSystem, "culturepoint", "policies"));
        cultureLbl.text = string.Format("{0:N0}/{1:N0}", cur_castle.Res_culture.CurrentNum,
            perLv);
        cultureBar.value = (cur_castle.Res_culture.CurrentNum *1f) / perLv;
        // Clearing IsTarget stops OpenSystemTraget in UISystemCountry from reopening this popup.
        UIEventListener.Get(getElement<Transform>("Bg_Mask").gameObject).onClick = go =>
        {
            Close();
            SystemDataMgr.Instance.IsTarget = false;
        };
        var onLeftClick = getElement<UIButton>("bg_pop/Bottom/Btn_left");
        onLeftClick.onClick.Add(new EventDelegate(() =>
        {
            DataMgr.Instance.dasType = Des_Type.System;
            UIMgr.Instance.Open(EUIPage.UI_DetailList,data);
        }));
        var onRightClick = getElement<UIButton>("bg_pop/Bottom/Btn_right");
        onRightClick.onClick.Add(new EventDelegate(() =>
        {
            SystemDataMgr.Instance.Develop_System_Request(data);
        }));
        // Enabled only with no condition text and current culture at least perLv.
        onRightClick.isEnabled = string.IsNullOrEmpty(condition)&&!(cur_castle.Res_culture.CurrentNum < perLv);
        var focusBtn = getElement<UIButton>("bg_pop/Top/Btn_Focus");
        focusBtn.onClick.Add(new EventDelegate(() =>
        {
            if (follow)
                return;
            SystemDataMgr.Instance.Set_Target_System_Request(data);
        }));
        // Checks only prerequisites; an empty start string keeps the school-level requirement from
        // blocking focus.
        focusBtn.isEnabled = string.IsNullOrEmpty(PrebCondition(data.selectSystem,string.Empty));
        focusFx = getElement<Transform>("bg_pop/Top/Btn_Focus/FX_UI021");
        focusFx.gameObject.SetActive(follow);
        // Must come last, because it overrides the label, enabled state and visibility set above.
        MaxLevel();
    }

    private void ShowTarget()
    {
        var pic = getElement<Transform>("bg_pop/Mid_info/Icon_picture");
        var sys = getElement<Transform>("bg_pop/Mid_info/Icon_system");
        // Uses the current target's type, not the shown policy's, to choose which icon frame is
        // visible.
        var type = int.Parse(ConfigMgr.Instance.getValue(data.systemId, "type", "policies"));
        switch (type)
        {
            case (int) SystemType.system_type_interior:
            case (int) SystemType.system_type_military:
                pic.gameObject.SetActive(false);
                sys.gameObject.SetActive(true);
                break;
            default:
                sys.gameObject.SetActive(false);
                pic.gameObject.SetActive(true);
                break;
        }
    }

    private void ShowKey()
    {
        var lbl = getElement<UILabel>("bg_pop/Top/Lbl_title");
        lbl.text = I18N.T(ConfigMgr.Instance.getValue(data.selectSystem, "key_1", "policies"));
        lbl = getElement<UILabel>("bg_pop/Top/Btn_Focus/Lbl");
        lbl.text = I18N.T("system_14");
        lbl = getElement<UILabel>("bg_pop/Mid_info/Lbl_effect");
        lbl.text = I18N.T("system_13");
        lbl = getElement<UILabel>("bg_pop/Bottom/Btn_left/Lbl");
        lbl.text = I18N.T("system_16");
        lbl = getElement<UILabel>("bg_pop/Bottom/Btn_right/Lbl");
        lbl.text = I18N.T("system_17");
        lbl = getElement<UILabel>("bg_pop/Bottom/Fore/Lbl");
        lbl.text = I18N.T("system_15");
    }

    private void MaxLevel()
    {
        if (data.systemLv >= int.Parse(ConfigMgr.Instance.getValue(data.selectSystem,"maxlv","policies")))
        {
            var lbl = getElement<UILabel>("bg_pop/Bottom/Btn_right/Lbl");
            lbl.text = I18N.T("policies_tips_8");
            var btn = getElement<UIButton>("bg_pop/Bottom/Btn_right");
            btn.isEnabled = false;
            var button = getElement<UIButton>("bg_pop/Top/Btn_Focus");
            button.gameObject.SetActive(false);
            var cost = getElement<Transform>("bg_pop/Bottom/Fore");
            cost.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Builds the school-level requirement text, drops it when any school in the castle reaches the
    /// level, then appends missing prerequisites.
    /// </summary>
    private string CreateCondition(uint systemId)
    {
        var condition = string.Empty;
        var buildingLevel = ConfigMgr.Instance.getValue(systemId, "research_laboratory_level", "policies");
        if (!string.IsNullOrEmpty(buildingLevel))
        {
            var level = int.Parse(buildingLevel);
            condition = I18N.T("system_18") + string.Format(I18N.T("system_20"), level);

            var school = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_school);
            // With no schools the requirement text stays.
            for (var i = 0; i < school.Count; i++)
            {
                if (school[i].BuildLv >= level)
                {
                    condition = string.Empty;
                    break;
                }
            }
        }

        return PrebCondition(systemId, condition);
    }

    /// <summary>
    /// Checks columns preb1 to preb3, each naming a policy id. Each id missing from systemDatas
    /// appends that policy's title. The first missing one starts a new line with the header, and
    /// later ones join with "、". Example: preb1 met, preb2 and preb3 missing gives a new line with
    /// the header followed by the two titles separated by "、".
    /// </summary>
    private string PrebCondition(uint systemId,string condition)
    {
        var conditionId = ConfigMgr.Instance.getValue(systemId, "preb1", "policies");
        if (!string.IsNullOrEmpty(conditionId))
        {
            // A non-numeric id makes uint.Parse throw.
            if (!SystemDataMgr.Instance.systemData.systemDatas.Contains(uint.Parse(conditionId)))
                condition += (string.Format("{0}{1}", string.Format("\n{0}：", I18N.T("system_19")),
                    I18N.T(ConfigMgr.Instance.getValue(conditionId, "key_1", "policies"))));
        }
        conditionId = ConfigMgr.Instance.getValue(systemId, "preb2", "policies");
        if (!string.IsNullOrEmpty(conditionId))
        {
            if (!SystemDataMgr.Instance.systemData.systemDatas.Contains(uint.Parse(conditionId)))
                condition += (string.Format("{0}{1}", condition.Contains(I18N.T("system_19")) ? "、" : string.Format("\n{0}：", I18N.T("system_19")),
                    I18N.T(ConfigMgr.Instance.getValue(conditionId, "key_1", "policies"))));
        }
        conditionId = ConfigMgr.Instance.getValue(systemId, "preb3", "policies");
        if (!string.IsNullOrEmpty(conditionId))
        {
            if (!SystemDataMgr.Instance.systemData.systemDatas.Contains(uint.Parse(conditionId)))
                condition += (string.Format("{0}{1}", condition.Contains(I18N.T("system_19")) ? "、" : string.Format("\n{0}：", I18N.T("system_19")),
                    I18N.T(ConfigMgr.Instance.getValue(conditionId, "key_1", "policies"))));
        }

        return condition;
    }

    private void UpTargetPop(CoreEvent<TargetSystemData> e)
    {
        // Ignores events whose target has a different "position" value than the shown policy.
        if (!ConfigMgr.Instance.getValue(data.selectSystem, "position", "policies").Equals(ConfigMgr.Instance.getValue(e.Data.systemId, "position", "policies")))
            return;
        var newLv = int.Parse(ConfigMgr.Instance.getValue(e.Data.systemId, "level", "policies"));
        var perMaxLv = int.Parse(ConfigMgr.Instance.getValue(e.Data.systemId, "maxlv", "policies"));
        // The bar shows the new target's configured level over its maxlv, for example 3 / 5 = 0.6.
        selectBar.fillAmount = newLv * 1f / perMaxLv;
        focusFx.gameObject.SetActive(true);
        selectFx.gameObject.SetActive(true);
        systemFx.gameObject.SetActive(true);
        // Posts a notification naming the new target's title.
        UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("policies_tips_1"),I18N.T(ConfigMgr.Instance.getValue(e.Data.systemId, "key_1", "policies"))));
    }
}
