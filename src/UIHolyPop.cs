/*
 * Shows a popup for one treasure-map entry passed in as the open data. After the popup asset
 * loads, it fills in the target K/X/Y coordinates, the deadline, a line naming the relic attribute
 * obtained, and one row per relic attribute. The open data must be a TreasureMapData, because
 * OnInit casts it without a check. The left button closes the popup. The right button and the
 * coordinates label both call Click_Btn_GotoTar with the same target values. Attribute rows are
 * cloned from a template item into a grid, and the grid is repositioned once after all clones
 * exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIHolyPop : UIBase
{
    private readonly string UIAssetName = "Holy_intelligencePOP";

    private Transform attriItem;

    private UIGrid grid;

    public UIHolyPop()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", UIAssetName);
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
        OnInit();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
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
        // This is a direct cast, so any other data type throws InvalidCastException before any
        // element is set up.
        var mapData = (TreasureMapData)m_Data;

        var navigateBtn = getElement<UIButton>("Btn_left");
        navigateBtn.onClick.Add(new EventDelegate(Close));

        UIButton moveBtn = getElement<UIButton>("Btn_right");
        // The lambda captures mapData, so the button uses the target values of the entry this
        // popup was filled with.
        moveBtn.onClick.Add(new EventDelegate(() =>
            UnityEngineExtends.Click_Btn_GotoTar((uint)mapData.targetK, mapData.targetX, mapData.targetY, true)));

        attriItem = getElement<Transform>("bg/item");
        grid = getElement<UIGrid>("bg/view/grid");


        var coordinatesXYK = getElement<UILabel>("bg/coordinates_XYK");
        coordinatesXYK.text = string.Format("[u]K:{0} X:{1} Y:{2}[/u]", mapData.targetK, mapData.targetX, mapData.targetY);
        // Assigning onClick replaces any earlier handler on this label's listener instead of
        // adding to a list, unlike the button handlers above.
        UIEventListener.Get(coordinatesXYK.gameObject).onClick =
            (go) => UnityEngine.UnityEngineExtends.Click_Btn_GotoTar((uint)mapData.targetK, mapData.targetX, mapData.targetY, true);

        var decayTime = getElement<UILabel>("bg/Lbl_Decay/Lbl_time");
        // A null or empty deadline falls back to the localized relic_7 text, so the label is never
        // left blank.
        decayTime.text = string.IsNullOrEmpty(mapData.deadline)
            ? I18N.T("relic_7")
            : mapData.deadline;

        var attriObtain = getElement<UILabel>("Mid_info/Lbl_successful");
        var type = ConfigMgr.Instance.getValue(mapData.itemId, "type", "relic_attribute");
        var level = ConfigMgr.Instance.getValue(mapData.itemId, "level", "relic_attribute");
        var name = ConfigMgr.Instance.getValue(mapData.itemId, "name", "relic_attribute");
        // The line is built in two passes: relic_13 is filled with the localized type, the
        // localized name and the raw level, then that text is wrapped by the mail_69 format and
        // finally put inside the 381600 colour tag.
        var getString = string.Format(I18N.T("relic_13"),
            I18N.T(RelicsDataMgr.Instance.GetType(type)), I18N.T(name), level);
        getString = string.Format(I18N.T("mail_69"), getString);
        attriObtain.text = string.Format("[381600]{0}[-]", getString);
        ShowKey();
        CreateAttri((int)mapData.itemId);
    }

    private void ShowKey()
    {
        getElement<UILabel>("Bg/Lbl-title").text = I18N.T("mail_67");
        getElement<UILabel>("bg/Lbl_coordinates").text = I18N.T("move_3");
        getElement<UILabel>("bg/Lbl_Decay").text = I18N.T("relic_4");
        getElement<UILabel>("bg/Lbl_Attribute").text = I18N.T("mail_70");
        getElement<UILabel>("Btn_left/Lbl").text = I18N.T("race_info_13");
        getElement<UILabel>("Btn_right/Lbl").text = I18N.T("mass_19");
    }

    /// <summary>
    /// Collects the constant attributes (both factors 1) and then the variable attributes (factor
    /// 1) for this relic, so constant entries come first in the list.
    /// </summary>
    private void CreateAttri(int ralic)
    {
        var attriList = new List<EquipAttribute>();
        attriList.AddRange(RelicsDataMgr.Instance.GetRelicsConstantAttribute(ralic, 1f, 1f));
        attriList.AddRange(RelicsDataMgr.Instance.GetRelicsAttribute(ralic,1));
        for (int i = 0, imax = attriList.Count;i<imax;i++)
        {
            // Each row is a clone of the template attriItem, and the template itself stays where
            // it is. The clone's Lbl_gold label gets the localized format for attriKey, filled
            // with attriValue.
            var attri = UnityEngine.Object.Instantiate(attriItem) as Transform;
            attri.SetParent(grid.transform, false);
            getElement<UILabel>(attri, "Lbl_gold").text =
                string.Format(I18N.T(attriList[i].attriKey), attriList[i].attriValue);
        }
        // A single Reposition after all clones are parented lays the rows out in one pass.
        grid.Reposition();
    }
}
