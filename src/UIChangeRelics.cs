/*
 * Lets the player choose which owned relic goes into one relic slot; the slot arrives as the page
 * data. Setup builds a grid of every relic the current castle owns, each with its own countdown,
 * and blacks out relics whose type2 is already used by another occupied slot. Clicking an allowed
 * relic plays a short fly animation, then fills the upper panel with its icon, quality, name,
 * attributes and countdown. The preview button rewrites the shared TemporaryRelicPosInfo list in
 * RelicsDataMgr and opens the preview page, which reads that list.
 */
using DG.Tweening;
using proto;
using proto.new_message;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;

/// <summary>
/// Open requests the Holy_SwitchUI asset from ui.ab, and fillContent hands all wiring to OnInit.
/// </summary>
public class UIChangeRelics : UIBase
{
    readonly String UIAssetName = "Holy_SwitchUI";
    Transform currentRelics;
    UISprite relicsIcon;
    UISprite relicsQuality;
    Transform relicsItem;
    UITable relicsTable;
    UIScrollView view;
    /// <summary>
    /// The slot being edited; its relic_pos is copied into every candidate built in
    /// CreateRelicsItem.
    /// </summary>
    RelicPosInfo posInfo;//当前选中
    /// <summary>
    /// Only occupied slots other than posInfo's; used solely to decide which candidates clash by
    /// type2.
    /// </summary>
    List<RelicPosInfo> nextPosInfos;//其他圣物位置信息
    UIGrid attriGrid;
    UIScrollView attriView;
    UILabel attriModel;
    UIButton preview;
    UserCastleInfo cInfo;
    //飞动效果
    RelicPosInfo SelectRelic = null;
    /// <summary>
    /// SelectRelic holds the relic last shown by SetRelicInfo and makes re-clicking it a no-op;
    /// flyRelics is the overlay holding relicsTrans, the copy that flies from a clicked list icon
    /// to the top panel.
    /// </summary>
    Transform flyRelics;
    Transform relicsTrans;
    /// <summary>
    /// Selection marker of the last chosen list item, hidden when another item finishes its fly
    /// animation.
    /// </summary>
    Transform curSelectIcon;//当前显示的选中

    public UIChangeRelics() : base()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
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

    /// <summary>
    /// 空间初始化
    /// </summary>
    void OnInit()
    {
        // m_Data must be a non-null RelicPosInfo, since its relic_pos is read on the next line.
        posInfo = (RelicPosInfo)m_Data;//当前选中
        // this_id 0 marks an empty slot; for example, with slot 2 being edited and slot 3 empty
        // among slots 1 to 4, only slots 1 and 4 remain.
        nextPosInfos = RelicsDataMgr.Instance.RelicPosInfo.FindAll(x =>x.relic_pos!=posInfo.relic_pos&&x.this_id!=0);//其他信息

        currentRelics = getElement<Transform>("upper/CurrentHoly/relics");
        relicsIcon = getElement<UISprite>(currentRelics, "Icon");
        relicsQuality = getElement<UISprite>(currentRelics, "Icon_Q");
        relicsItem = getElement<Transform>("Info_Holy");
        relicsTable = getElement<UITable>("DragPanel/Panel/Grid");
        view = getElement<UIScrollView>("DragPanel/Panel");
        attriGrid = getElement<UIGrid>("upper/attri/grid");
        attriView = getElement<UIScrollView>("upper/attri");
        attriModel = getElement<UILabel>("upper/Lbl_info1");
        UIButton close = getElement<UIButton>("Top/Btn_return");
        preview = getElement<UIButton>("upper/Btn");
        //飞动
        flyRelics = getElement<Transform>("selectRelics/flyRelics");
        relicsTrans = getElement<Transform>("selectRelics/flyRelics/relics");
        flyRelics.gameObject.SetActive(false);
        cInfo = DataMgr.Instance.GetCurCastleInfo();

        // Stays disabled unless SetRelicInfo shows a relic that is not equipped in any slot.
        preview.isEnabled=false;

        // The return button does not close the page here; it only sends the worship request for
        // the current castle.
        close.onClick.Add(new EventDelegate(ClosePanel));
        // A Screen_Scale at or below 1 gives 4 columns with padding 15, larger scales give 6
        // columns with padding 7; both are set before CreateRelicsItem repositions the table.
        relicsTable.padding.x = Constants.Screen_Scale <= 1f ? 15 : 7;
        relicsTable.columns = Constants.Screen_Scale <= 1f ? 4 : 6;
        CreateRelicsItem();
        // Showing the slot's current relic first also sets SelectRelic, so clicking that same
        // relic in the list does nothing.
        SetRelicInfo(posInfo);
        ShowKey();
    }

  
    void ClosePanel()
    {
        RelicsDataMgr.Instance.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
    }
    /// <summary>
    /// 设置圣物信息
    /// </summary>
    /// <param name="selectRelic"></param>
    void SetRelicInfo(RelicPosInfo selectRelic)
    {
        // No selection or an empty slot clears the attribute rows and hides the icon; SelectRelic
        // and the preview button keep their previous state.
        if (selectRelic==null||  selectRelic.this_id == 0)
        {
            attriGrid.transform.RemoveAllChildImmediate();

            currentRelics.gameObject.SetActive(false);//圣物
            return;
        }
        SelectRelic = selectRelic;//当前选中的圣物

        // Enabled only when the relic sits in no slot at all, this one included, so the slot's
        // current relic cannot be previewed.
        preview.isEnabled = RelicsDataMgr.Instance.RelicPosInfo.Find(x => x.this_id == selectRelic.this_id) == null;
        // Cleared before each new handler so repeated selections do not stack click handlers.
        preview.onClick.Clear();
        uint relicID = RelicsDataMgr.Instance.GetRelicsItemr(selectRelic.this_id);
        //判断类型是否相同
        string tipsType = ConfigMgr.Instance.getValue(relicID, "type2", "relic_attribute");
        //预览
        preview.onClick.Add(new EventDelegate(delegate
        {
            //移除该条数据
            int i = RelicsDataMgr.Instance.TemporaryRelicPosInfo.FindIndex(x => x.this_id == selectRelic.this_id);
            // Each step removes at most the first match: an earlier preview of this same relic,
            // then whatever is previewed for this slot, then one preview with the same type2.
            // Example: the list holds A in slot 2 and B of type X in slot 3; choosing C of type X
            // for slot 2 removes A, then B, then adds C.
            if (i != -1) RelicsDataMgr.Instance.TemporaryRelicPosInfo.RemoveAt(i);
            i = RelicsDataMgr.Instance.TemporaryRelicPosInfo.FindIndex(x => x.relic_pos == selectRelic.relic_pos);//相同位置删除
            if (i != -1) RelicsDataMgr.Instance.TemporaryRelicPosInfo.RemoveAt(i);
            i = RelicsDataMgr.Instance.TemporaryRelicPosInfo.FindIndex(x => tipsType.Equals(ConfigMgr.Instance.getValue(RelicsDataMgr.Instance.GetRelicsItemr(x.this_id), "type2", "relic_attribute")));//相同类型删除
            if (i != -1) RelicsDataMgr.Instance.TemporaryRelicPosInfo.RemoveAt(i);
            //添加当前选中
            RelicsDataMgr.Instance.TemporaryRelicPosInfo.Add(selectRelic);
            // The preview page builds its slot list from TemporaryRelicPosInfo, so the list must
            // be final before this call.
            UIMgr.Instance.Open(EUIPage.UI_Change_Relics_Preview, null);
        }));




        currentRelics.gameObject.SetActive(true);
        string icon = ConfigMgr.Instance.getValue(relicID, "icon", "relic_attribute");
        relicsIcon.spriteName = icon;
        string quality = ConfigMgr.Instance.getValue(relicID, "level", "relic_attribute");
        // The config level value is turned into a frame sprite name by GetQuality.
        relicsQuality.spriteName = RelicsDataMgr.Instance.GetQuality(quality);
        CreateCurrentAttri(selectRelic);
    }
    /// <summary>
    /// 生成属性
    /// </summary>
    /// <param name="selectRelic"></param>
    void CreateCurrentAttri(RelicPosInfo selectRelic)
    {
        // Clearing destroys the previous countdown row, which stops its timer; rows are then
        // appended as name, attributes, countdown.
        attriGrid.transform.RemoveAllChildImmediate();
        CreateRelicsName(selectRelic);
        CreateAttri(selectRelic);
        // attriModel still carries the last attribute text here; RelicsTimer replaces it with the
        // countdown text.
        CreateRelicsTimer(attriModel.transform, selectRelic.this_id);
        attriGrid.Reposition();
        attriView.ResetPosition();
    }
    /// <summary>
    /// 圣物名称
    /// </summary>
    /// <param name="selectRelic"></param>
    void CreateRelicsName(RelicPosInfo selectRelic)
    {
        uint id = RelicsDataMgr.Instance.GetRelicsItemr(selectRelic.this_id);
        string type = ConfigMgr.Instance.getValue(id, "type", "relic_attribute");
        string quality = ConfigMgr.Instance.getValue(id, "level", "relic_attribute");
        string name = ConfigMgr.Instance.getValue(id, "name", "relic_attribute");
        // Template relic_13 receives the localized type, the localized name and the raw level
        // value.
        attriModel.text = string.Format(I18N.T("relic_13"), I18N.T(RelicsDataMgr.Instance.GetType(type)), I18N.T(name), quality);
        //生成
        Transform attri = UnityEngine.Object.Instantiate(attriModel.transform) as Transform;
        attri.SetParent(attriGrid.transform, false);
        attri.gameObject.SetActive(true);

    }

    /// <summary>
    /// 圣物倒计时
    /// </summary>
    /// <param name="model"></param>
    /// <param name="this_id"></param>
    void CreateRelicsTimer(Transform model, uint this_id)
    {
        // Instantiate copies the label as it is now, so the clone starts with whatever text
        // attriModel last held.
        Transform attri = UnityEngine.Object.Instantiate(model) as Transform;
        attri.SetParent(attriGrid.transform, false);
        attri.gameObject.SetActive(true);
        UILabel timeLble = attri.GetComponent<UILabel>();
        timeLble.color = Color.white;
        RelicsTimer(timeLble, RelicsDataMgr.Instance.GetRelicsTimer(this_id));
    }
    /// <summary>
    /// Countdown for one list item: each tick writes the time, then decrements, so a start of 2
    /// shows 2, 1, 0 and on the next tick (-1) destroys the label's parent item and lays out the
    /// list again. Once the label is destroyed, the callback returns false without touching the UI.
    /// </summary>
    void CreateRelicsTimer(UILabel relicsTimer, int timer)
    {
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!relicsTimer || timer < 0)
            {
                if (relicsTimer)
                {
                    UnityEngine.Object.DestroyImmediate(relicsTimer.transform.parent.gameObject);
                    relicsTable.Reposition();
                    view.ResetPosition();
                }
                return false;
            }
            relicsTimer.text = UIUsefulTool.FormatTimeStr(timer);
            timer--;
            return true;
        }, 0f, 1f, 0f);
    }
    /// <summary>
    /// Countdown for the selected relic's row, with the same tick pattern; expiry clears the whole
    /// attribute panel, hides the current icon and disables preview. Choosing another relic clears
    /// the grid, destroying this label, so this countdown ends on its next tick.
    /// </summary>
    void RelicsTimer(UILabel relicsTimer, int timer)
    {
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!relicsTimer || timer < 0)
            {
                if (relicsTimer)
                {
                    attriGrid.transform.RemoveAllChildImmediate();
                    attriView.ResetPosition();
                    currentRelics.gameObject.SetActive(false);
                    preview.isEnabled = false;
                }
                return false;

            }

            relicsTimer.text = string.Format(I18N.T("relic_29"), UIUsefulTool.FormatTimeStr(timer));
            timer--;
            return true;
        }, 0f, 1f, 0f);
    }
    /// <summary>
    /// 生成属性
    /// </summary>
    /// <param name="selectRelic"></param>
    void CreateAttri(RelicPosInfo selectRelic)
    {
        List<EquipAttribute> attrs = new List<EquipAttribute>();
        // Castle relic buffs apply only when showing the relic already in this slot; any other
        // candidate gets multipliers of 1.
        float relicsAdd = (selectRelic.this_id != posInfo.this_id) ? 1 : cInfo.BuffAttri.Relic_Attr_Add;
        float attrGold = (selectRelic.this_id != posInfo.this_id) ? 1 : cInfo.BuffAttri.Relic_Attr_Gold_Add;
        float attrPeople = (selectRelic.this_id != posInfo.this_id) ? 1 : cInfo.BuffAttri.Relic_Attr_People_Add;

        // The constant attributes receive the gold and people multipliers, then the remaining
        // attributes receive relicsAdd.
        attrs.AddRange(RelicsDataMgr.Instance.GetRelicsConstantAttribute((int)RelicsDataMgr.Instance.GetRelicsItemr(selectRelic.this_id), attrGold, attrPeople));
        attrs.AddRange(RelicsDataMgr.Instance.GetRelicsAttribute((int)RelicsDataMgr.Instance.GetRelicsItemr(selectRelic.this_id), relicsAdd));
        for (int i = 0, length = attrs.Count; i < length; i++)
        {
            // Each attribute key is a localisation template that receives the value.
            attriModel.text = string.Format(I18N.T(attrs[i].attriKey), attrs[i].attriValue);
            //生成
            Transform attri = UnityEngine.Object.Instantiate(attriModel.transform) as Transform;
            attri.gameObject.SetActive(true);
            attri.SetParent(attriGrid.transform, false);
        }

    }

    /// <summary>
    /// 生成圣物列表
    /// </summary>
    void CreateRelicsItem()
    {
        // Rebuilt from scratch; destroying the old items also ends their countdowns.
        relicsTable.transform.RemoveAllChildImmediate();
        UserCastleInfo cInfo = DataMgr.Instance.GetCurCastleInfo();
        List<CityRelicInfo> relicInfos = cInfo.RelicInfos;
        for (int i = 0, length = relicInfos.Count; i < length; i++)
        {
            Transform relicsItemCopy = UnityEngine.Object.Instantiate(relicsItem) as Transform;
            relicsItemCopy.SetParent(relicsTable.transform, false);
            Transform selectRelics = getElement<Transform>(relicsItemCopy, "Icon_bg");
            Transform selectIcon = getElement<Transform>(relicsItemCopy, "Icon_sel");
            selectIcon.gameObject.SetActive(false);
            // Each candidate is modelled as an entry for the edited slot, so previewing it places
            // it at posInfo.relic_pos.
            RelicPosInfo selectRelic = new RelicPosInfo() { relic_pos = posInfo.relic_pos, this_id = relicInfos[i].this_id };

            UISprite Icon = getElement<UISprite>(relicsItemCopy, "Icon");
            UISprite Quality = getElement<UISprite>(relicsItemCopy, "Icon_box");
            string tipsType = ConfigMgr.Instance.getValue(relicInfos[i].relic_id, "type2", "relic_attribute");
            // Allowed when no other occupied slot holds the same type2; a relic of the same type
            // as this slot's own can still replace it, because nextPosInfos leaves this slot out.
            if (nextPosInfos.Count <= 0 || nextPosInfos.Find(x => tipsType.Equals(ConfigMgr.Instance.getValue(RelicsDataMgr.Instance.GetRelicsItemr(x.this_id), "type2", "relic_attribute"))) == null)
            {
                UIEventListener.Get(selectRelics.gameObject).onClick = delegate (GameObject go)
                {
                    if (SelectRelic != null && SelectRelic.this_id == selectRelic.this_id)
                    {
                        return;
                    }
                    // The copy starts on the clicked icon with its sprites, grows to 1.5 while
                    // sliding to local x 0 in 0.15 s, then in a timer callback shrinks back and
                    // rises to local y 345 in 0.1 s.
                    relicsTrans.position = selectRelics.position;
                    getElement<UISprite>(relicsTrans, "Icon").spriteName = Icon.spriteName;
                    getElement<UISprite>(relicsTrans, "Icon_box").spriteName = Quality.spriteName;
                    flyRelics.gameObject.SetActive(true);
                    relicsTrans.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.15f).SetEase(Ease.Linear);
                    relicsTrans.DOLocalMoveX(0, 0.15f, false).SetEase(Ease.Linear).OnComplete(delegate ()
                    {
                        TimerMgr.Instance.AddTimer(delegate ()
                        {
                            // Stops if the page was destroyed before the callback ran.
                            if (!relicsTrans) return false;
                            relicsTrans.DOScale(Vector3.one, 0.1f).SetEase(Ease.Linear);
                            relicsTrans.DOLocalMoveY(345, 0.1f, false).SetEase(Ease.Linear).OnComplete(() =>
                            {
                                // The selection switches only when the flight ends and the page
                                // still exists; the old marker is hidden before the new one is
                                // shown.
                                if (flyRelics)
                                {
                                    if (curSelectIcon) curSelectIcon.gameObject.SetActive(false);
                                    flyRelics.gameObject.SetActive(false);
                                    selectIcon.gameObject.SetActive(true);
                                    SetRelicInfo(selectRelic);
                                    curSelectIcon = selectIcon;
                                }
                            });
                            // Returning false makes this callback one-shot once the second tween
                            // is scheduled.
                            return false;

                        }, 0.3f, 0f, 0f);
                    });

                };
            }
            else
            {
                UIEventListener.Get(selectRelics.gameObject).onClick = delegate (GameObject go)
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("relic_36"));//圣物不可重复装备
                };
                // The black icon marks a relic that clashes by type.
                Icon.color = Color.black;
            }


            //修改图标
            string icon = ConfigMgr.Instance.getValue(relicInfos[i].relic_id, "icon", "relic_attribute");
            Icon.spriteName = icon;
            string quality = ConfigMgr.Instance.getValue(relicInfos[i].relic_id, "level", "relic_attribute");
            Quality.spriteName = RelicsDataMgr.Instance.GetQuality(quality);

            UILabel relicsTimer = getElement<UILabel>(relicsItemCopy, "Lbl_time");
            // Every list item runs its own countdown and removes itself on expiry.
            CreateRelicsTimer(relicsTimer, RelicsDataMgr.Instance.GetRelicsTimer(relicInfos[i].this_id));
        }
        // Laid out once, after all items exist.
        relicsTable.Reposition();
        view.ResetPosition();

    }

    /// <summary>
    /// 多语言
    /// </summary>
    void ShowKey()
    {
        this.getElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("relic_14");
        this.getElement<UILabel>("upper/Btn/Lbl_info").text = I18N.T("relic_15");//预览
        this.getElement<UILabel>("Mid/Lbl_name").text = I18N.T("relic_16");//当前圣物附带属性
        this.getElement<UILabel>("Info_Lbl/Lbl_info1").text = I18N.T("relic_info_7");
        this.getElement<UILabel>("Info_Lbl/Lbl_info2").text = I18N.T("relic_info_8");
        this.getElement<UILabel>("Info_Lbl/Lbl_info3").text = I18N.T("relic_info_9");
        this.getElement<UILabel>("Info_Lbl/Lbl_info4").text = I18N.T("relic_info_10");


    }
}
