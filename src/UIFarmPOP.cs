/*
 * Shows a popup describing the gather point held in DataMgr.Instance.CSPointInfo: its name, model
 * icon, total and remaining resource amounts, the resource icon, and four drop items read from the
 * item_bag table. Open requests the "FarmPOP" prefab from "ui.ab" with onLoadRes as the callback.
 * fillContent copies the point info into m_info, and then InitPage and Init_Res read only that
 * field. Pressing a drop icon shows or hides a text tip for that item, and tapping the background
 * mask closes the popup.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UIFarmPOP : UIBase
{
    /// <summary>
    /// Copy of DataMgr.Instance.CSPointInfo taken in fillContent; a later change to CSPointInfo
    /// shows here only after fillContent runs again.
    /// </summary>
    private PointInfo m_info;

    private readonly string UIAssetName = "FarmPOP";

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="uidata"></param>
    /// <param name="data"></param>
    public override void Open(UIData uidata, object data = null)
    {

        base.Open(uidata, data);

        // UIAssetName picks the prefab inside the "ui.ab" bundle, and onLoadRes receives the
        // loaded objects.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);


    }

    /// <summary>
    /// 资源加载回掉
    /// </summary>
    /// <param name="gos"></param>
    protected override void onLoadRes(List<GameObject> gos)
    {

        base.onLoadRes(gos);

    }

    protected override void addEventListener()
    {

    }

    /// <summary>
    /// 填充界面内容
    /// </summary>
    protected override void fillContent()
    {
        // m_info must be set before InitPage runs, because every label and icon below reads from
        // it.
        m_info = DataMgr.Instance.CSPointInfo;
        InitPage();
    }

    /// <summary>
    /// 替换文本
    /// </summary>
    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {

    }

    protected override void afterFillContent()
    {

    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();

    }

    //--------------------------------------------------
    // 以上为固定格式的代码
    //--------------------------------------------------

    public void InitPage()
    {
        // The title is looked up in the gather point table by army id and grid level, so points of
        // one kind at different levels can show different names.
        getElement<UILabel>("Lbl_Title").text = FGetTableValue.Get_Gather_point_Name(m_info.castle_Army_ID, m_info.grid_level);
        Transform CurTran = getChild("Mid");
        getElement<UISprite>(CurTran, "Icon").spriteName = FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "model");
        // "res_amount" is stored as a string and parsed with int.Parse, so an empty or non-numeric
        // value throws FormatException here; N0 adds the current culture's group separators, e.g.
        // 150000 becomes "150,000".
        getElement<UILabel>(CurTran, "Lbl_info/Lbl_Total").text = string.Format("{0}: {1:N0}", I18N.T("btn_city_management_res_2"), int.Parse(FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "res_amount")));
        // The remaining amount comes straight from the point info rather than from the table,
        // unlike the total on the line above.
        getElement<UILabel>(CurTran, "Lbl_info/Lbl_Left").text = string.Format("{0}: {1:N0}", I18N.T("barbarian_4"), m_info.res_army_count);
        // The resource type enum is cast to int to index the item_bag table; the one "icon_s"
        // sprite is used for both the total and the remaining rows.
        string _ReIcon = ConfigMgr.Instance.getValue((int)m_info.Rtype,"icon_s","item_bag").ToString();
        getElement<UISprite>(CurTran, "Lbl_info/icon1").spriteName = _ReIcon;
        getElement<UISprite>(CurTran, "Lbl_info/icon2").spriteName = _ReIcon;
        Init_Res();
        
        // The handler is bound by the method name "OnReturn", so renaming that method breaks the
        // mask without any compile error.
        setButtonClickEvent(getChild("Bg_mask").GetComponent<UIButton>(), this, "OnReturn");
    }

    /// <summary>
    /// Fills the four drop slots: slot Icon_itemN reads the table column "drop" + (N + 1), so
    /// Icon_item0 shows drop1 and Icon_item3 shows drop4.
    /// </summary>
    private void Init_Res()
    {
        // Indexing bagTab with a drop id that is not a key of item_bag throws
        // KeyNotFoundException.
        Dictionary<string, Dictionary<string, string>> bagTab = ConfigMgr.Instance.getTable("item_bag");
        getElement<UILabel>("Bottom/Lbl_Dis").text = I18N.T("resource point_1");
        Transform CurTran = getChild("Bottom/Grid");
        getElement<UISprite>(CurTran, "Icon_item0").spriteName = ConfigMgr.Instance.getValue(FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop1"), "icon", "item_bag");
        // The frame sprite comes from the item's "rare" value through Utils.GetQ.
        getElement<UISprite>(CurTran, "Icon_item0/Box").spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop1"), "rare", "item_bag"));
        Utils.CreateItemCount(getElement<UISprite>(CurTran, "Icon_item0/Box"), ConfigMgr.Instance.getTable("item_bag")[FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop1")], false, 0);
        string _str = FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop1");
        // The localized "key_name" text is a format string whose {0} receives the item's "lv"
        // value.
        UIUsefulTool.DisposeLabelClamp(getElement<UILabel>(CurTran, "Icon_item0/Lbl"), string.Format(I18N.T(bagTab[_str]["key_name"]), bagTab[_str]["lv"]));

        getElement<UISprite>(CurTran, "Icon_item1").spriteName = ConfigMgr.Instance.getValue(FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop2"), "icon", "item_bag");
        getElement<UISprite>(CurTran, "Icon_item1/Box").spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop2"), "rare", "item_bag"));
        Utils.CreateItemCount(getElement<UISprite>(CurTran, "Icon_item1/Box"), ConfigMgr.Instance.getTable("item_bag")[FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop2")], false, 0);
        _str = FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop2");
        UIUsefulTool.DisposeLabelClamp(getElement<UILabel>(CurTran, "Icon_item1/Lbl"), string.Format(I18N.T(bagTab[_str]["key_name"]), bagTab[_str]["lv"]));

        getElement<UISprite>(CurTran, "Icon_item2").spriteName = ConfigMgr.Instance.getValue(FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop3"), "icon", "item_bag");
        getElement<UISprite>(CurTran, "Icon_item2/Box").spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop3"), "rare", "item_bag"));
        Utils.CreateItemCount(getElement<UISprite>(CurTran, "Icon_item2/Box"), ConfigMgr.Instance.getTable("item_bag")[FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop3")], false, 0);
        _str = FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop3");
        UIUsefulTool.DisposeLabelClamp(getElement<UILabel>(CurTran, "Icon_item2/Lbl"), string.Format(I18N.T(bagTab[_str]["key_name"]), bagTab[_str]["lv"]));

        getElement<UISprite>(CurTran, "Icon_item3").spriteName = ConfigMgr.Instance.getValue(FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop4"), "icon", "item_bag");
        getElement<UISprite>(CurTran, "Icon_item3/Box").spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop4"), "rare", "item_bag"));
        Utils.CreateItemCount(getElement<UISprite>(CurTran, "Icon_item3/Box"), ConfigMgr.Instance.getTable("item_bag")[FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop4")], false, 0);
        _str = FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop4");
        UIUsefulTool.DisposeLabelClamp(getElement<UILabel>(CurTran, "Icon_item3/Lbl"), string.Format(I18N.T(bagTab[_str]["key_name"]), bagTab[_str]["lv"])); 

        // A second pass over the same four slots attaches press tips; the index-to-column mapping
        // must match the four blocks above.
        for (int i=0;i<4;i++)
        {
            UISprite _Icon = getElement<UISprite>(CurTran, "Icon_item" + i);
            // _Dic and showTips are declared inside the loop body, so each delegate captures the
            // text for its own slot.
            Dictionary<string, string> _Dic = bagTab[FGetTableValue.Get_Gather_point_String(m_info.castle_Army_ID, "drop" + (i + 1))];
            string showTips = string.Format("{0}\n{1}", string.Format(I18N.T(_Dic["key_name"]), _Dic["lv"]), I18N.T(_Dic["key_description"]));
            // The delegate receives both the press and the release, and passes state to
            // ExplainTips for each.
            UIEventListener.Get(_Icon.gameObject).onPress = delegate(GameObject go, bool state)
            {
                Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                // The tip is pinned to x = 0 and raised 55 in y from the icon's screen position,
                // growing bottom to top.
                tipsPostion.x = 0;
                tipsPostion.y += 55;
                UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top);
            };
        }
    }

    /// <summary>
    /// Takes a GameObject parameter to match the signature used by the button click binding.
    /// </summary>
    private void OnReturn(GameObject go)
    {
        Close();
    }
}
