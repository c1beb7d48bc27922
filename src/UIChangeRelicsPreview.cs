/*
 * Shows the relic slots as they would be after the changes queued in
 * RelicsDataMgr.TemporaryRelicPosInfo, along with the resulting attribute differences. OnInit
 * merges the live slot list with queued entries per slot, binds the slot circles to that merged
 * list, fills the comparison panel and starts one countdown per filled slot. Expired relics are
 * dropped from both the merged and queued lists, and the view is rebuilt. The bottom button opens
 * the use-item page or sends the change request, depending on whether a queued relic replaces an
 * occupied slot. Clicking an unlocked slot reopens the change page for it.
 */
using System.Collections.Generic;
using proto.new_message;
using ProtoBuf;
using proto;
using UnityEngine;
using System;
public class UIChangeRelicsPreview : UIBase
{
    readonly String UIAssetName = "Holy_switch_previewUI";
    /// <summary>
    /// Slot number to circle transform, filled by BindRelicsPos; slot numbers start at 1.
    /// </summary>
    Dictionary<int, Transform> relicsTransforms;
    Transform relicsWorship;
    int cloisterLv;//修道院等级
    /// <summary>
    /// Merged list: live slots with any queued entry for the same slot swapped in.
    /// </summary>
    List<RelicPosInfo> relicPosInfo;
    UIButton relicsDetails;
    UIGrid attriGrid;
    Transform attriModle;

    /// <summary>
    /// Set by CreateRelicPosInfo when a queued relic replaces a slot that already holds one.
    /// </summary>
    bool IsUseItem = false;
    UserCastleInfo cInfo;

    public UIChangeRelicsPreview() : base()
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
        relicsTransforms = new Dictionary<int, Transform>();
        // Built first, so IsUseItem is settled before the button can be clicked.
        relicPosInfo = CreateRelicPosInfo();
        relicsWorship = getElement<Transform>("Mid/relicsWorship");
        attriGrid = getElement<UIGrid>("DragPanel/Panel/Grid");
        attriModle= getElement<Transform>("Info_2");
        cInfo = DataMgr.Instance.GetCurCastleInfo();

        getElement<UIButton>("Top/Btn_return").onClick.Add(new EventDelegate(Close));
        cloisterLv = DataMgr.Instance.GetHighestLvByBuildType(BuildingType.btype_cloister);
        getElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("relic_14");//属性预览
        getElement<UILabel>("Bottom/Btn/Lbl_donation").text = I18N.T("relic_28");//调整圣物
        relicsDetails = getElement<UIButton>("Bottom/Btn");
        relicsWorship.SetMaterialRenderQueue(4500);
        relicsDetails.onClick.Add(new EventDelegate(() => {
            // Replacing an occupied slot goes through the use-item page, while filling only empty
            // slots sends the change at once; both routes receive the merged list.
            if (IsUseItem)
            {
                UIMgr.Instance.Open(EUIPage.UI_Change_Relics_Use_Item, relicPosInfo);//弹窗

            }
            else
            {
                RelicsDataMgr.Instance.SendChangeRelic(DataMgr.CCastleGuid, relicPosInfo);
            }
        }));
        // UpRelicsInfo needs relicsWorship, attriGrid, attriModle and cInfo, all set above.
        UpRelicsInfo();
        UpRelicsState();

    }

    List<RelicPosInfo> CreateRelicPosInfo()
    {
        // Output follows the live slot order. Example: live slot 1 holds A and slot 2 is empty; C
        // queued for slot 2 gives [A, C] with IsUseItem false, while C queued for slot 1 gives [C,
        // empty] with IsUseItem true. Queued slots missing from the live list are ignored.
        List<RelicPosInfo> relics = new List<RelicPosInfo>();
        //替换剩余的数据
        for (int i = 0, length = RelicsDataMgr.Instance.RelicPosInfo.Count; i < length; i++)
        {
            RelicPosInfo posInfo = RelicsDataMgr.Instance.RelicPosInfo[i];
            RelicPosInfo tempPosInfo = RelicsDataMgr.Instance.TemporaryRelicPosInfo.Find(x => x.relic_pos == posInfo.relic_pos);
            if (tempPosInfo != null)
            {
                if (posInfo.this_id != 0 && IsUseItem == false)
                {
                    IsUseItem = true;
                }
                posInfo = tempPosInfo;
            }
            relics.Add(posInfo);
        }
        return relics;
    }
    /// <summary>
    /// 绑定圣物位置
    /// </summary>
    void BindRelicsPos()
    {
        // With no filled slot in the merged list the confirm button is disabled; nothing here
        // enables it again.
        if (relicPosInfo.Find(x => x.this_id != 0) == null)
        {
            relicsDetails.isEnabled = false;
        }
        for (int i = 0, length = relicsWorship.childCount; i < length; i++)
        {
            Transform relics = relicsWorship.GetChild(i);
            // Child i of relicsWorship is slot i + 1, so child order must match slot numbers.
            int pos = i + 1;
            relicsTransforms[pos] = relics;
            ModifyRelics(relics, pos);
        }
    }
    void ModifyRelics(Transform relics, int pos)
    {
        // UnlockData is indexed by slot number; a slot whose unlock level exceeds the highest
        // cloister level stays locked and unclickable.
        int lv = RelicsDataMgr.Instance.UnlockData[pos];//解锁等级
        //圣物面板 
        UIButton circle = getElement<UIButton>(relics, "circle");
        // Cleared so repeated UpRelicsInfo calls do not stack handlers.
        circle.onClick.Clear();
        Transform circle_lock = getElement<Transform>(relics, "circle_lock");
        Transform circle_unlock = getElement<Transform>(relics, "icon_active");
        Transform add = getElement<Transform>(relics, "circle_lock/add");
        Transform unlock = getElement<Transform>(relics, "circle_lock/lock");
        UISprite relicsIcon = getElement<UISprite>(relics, "icon_active/relicsIcon");
        UISprite box_quality = getElement<UISprite>(relics, "icon_active/box_quality");
        // Every circle starts with locked visuals, and the branches below switch it to the add or
        // filled state.
        circle_unlock.gameObject.SetActive(false);
        circle_lock.gameObject.SetActive(true);
        add.gameObject.SetActive(false);
        unlock.gameObject.SetActive(true);
        if (lv > cloisterLv)
        {
            //不操作
            return;
        }

        // Looked up in the merged list, so a relic removed on expiry by UpRelicsState shows as
        // empty.
        RelicPosInfo posInfo = relicPosInfo.Find(x => x.relic_pos == pos);
        // The change page receives the merged entry for this slot, which may be a queued one.
        circle.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_Change_Relics, posInfo);
            Close();
        }));



        // An unlocked but empty slot shows the add marker instead of the lock.
        if (relicPosInfo == null || posInfo == null || posInfo.this_id == 0)
        {
            add.gameObject.SetActive(true);
            unlock.gameObject.SetActive(false);
            return;
        }
        circle_unlock.gameObject.SetActive(true);
        circle_lock.gameObject.SetActive(false);
        uint relicsItem = RelicsDataMgr.Instance.GetRelicsItemr(posInfo.this_id);
        string icon = ConfigMgr.Instance.getValue(relicsItem, "icon", "relic_attribute");
        relicsIcon.spriteName = icon;
        string quality = ConfigMgr.Instance.getValue(relicsItem, "level", "relic_attribute");
        box_quality.spriteName = RelicsDataMgr.Instance.GetQuality(quality);




    }


    /// <summary>
    /// 属性变化
    /// </summary>
    private void UpRelicsState()
    {
        // One countdown per filled slot; each closure keeps its own time and posInfo.
        for (int i = 0, length = relicPosInfo.Count; i < length; i++)
        {
            RelicPosInfo posInfo = relicPosInfo[i];
            if (posInfo.this_id == 0) continue;
            int time = RelicsDataMgr.Instance.GetRelicsTimer(posInfo.this_id);
            TimerMgr.Instance.AddTimer(() =>
            {
                // On expiry the entry leaves the merged list, any queued entry for that slot is
                // discarded, and slots and attributes are rebuilt. Once relicsWorship is
                // destroyed, the callback returns false without touching state.
                if (time < 0 || !relicsWorship)
                {
                    if (relicsWorship)
                    {
                        relicPosInfo.Remove(posInfo);
                        RelicsDataMgr.Instance.TemporaryRelicPosInfo.RemoveAll(x => x.relic_pos == posInfo.relic_pos);
                        UpRelicsInfo();
                    }
                    return false;
                }
                time--;
                return true;
            }, 0f, 1f, 0f);
        }
    }
    void CreateAttriChange()
    {
        // Nothing is shown when the merged list is empty, for example after every entry has
        // expired.
        if (relicPosInfo.Count <= 0) return;
        Transform attri = UnityEngine.Object.Instantiate(attriModle) as Transform;
        attri.SetParent(attriGrid.transform, false);
        getElement<UILabel>(attri, "Lbl_name").text = I18N.T("relic_27");
        UIGrid itemGrid = getElement<UIGrid>(attri, "grid");
        UILabel attriLbl = getElement<UILabel>(attri, "Lbl_1");
        UIWidget attriBg = getElement<UIWidget>(attri, "Bg");
        // Current totals use the live slots with castle buffs; the next totals use the previewed
        // slots with the same castle buffs.
        Dictionary<string, float> currAttri = CreateAttri(RelicsDataMgr.Instance.RelicPosInfo, cInfo.BuffAttri.Relic_Attr_Add, cInfo.BuffAttri.Relic_Attr_Gold_Add, cInfo.BuffAttri.Relic_Attr_People_Add);
        Dictionary<string, float> nextAttri = CreateAttri(relicPosInfo, cInfo.BuffAttri.Relic_Attr_Add, cInfo.BuffAttri.Relic_Attr_Gold_Add, cInfo.BuffAttri.Relic_Attr_People_Add);
        // With no resulting attributes the current totals are reused, so every line shows as
        // unchanged.
        if (nextAttri.Count <= 0) nextAttri = currAttri;
        List<string> attris = CreateAttri(currAttri, nextAttri);
        for (int i = 0, length = attris.Count; i < length; i++)
        {
            attriLbl.text = attris[i];
            //生成
            Transform attriItem = UnityEngine.Object.Instantiate(attriLbl.transform) as Transform;
            attriItem.SetParent(itemGrid.transform, false);
            attriItem.gameObject.SetActive(true);
            //设置节点绝对偏移量
            attriBg.bottomAnchor.Set(attriItem, 0, -33);
        }
        itemGrid.Reposition();
    }
    /// <summary>
    /// Collects the attributes of every filled slot and merges them by key through GetAllAttri;
    /// empty slots and relic ids of 0 are skipped.
    /// </summary>
    Dictionary<string, float> CreateAttri(List<RelicPosInfo> selectRelics, float relicsAdd = 1, float attrGold = 1, float attrPeople = 1)
    {
        List<EquipAttribute> attrs = new List<EquipAttribute>();
        for (int i = 0, length = selectRelics.Count; i < length; i++)
        {
            RelicPosInfo posInfo = selectRelics[i];
            if (posInfo.this_id == 0) continue;
            uint id = RelicsDataMgr.Instance.GetRelicsItemr(posInfo.this_id);
            if (id <= 0) continue;
            attrs.AddRange(RelicsDataMgr.Instance.GetRelicsConstantAttribute((int)id, attrGold, attrPeople));
            attrs.AddRange(RelicsDataMgr.Instance.GetRelicsAttribute((int)id, relicsAdd));
        }
        return RelicsDataMgr.Instance.GetAllAttri(attrs);
    }

    List<string> CreateAttri(Dictionary<string, float> currAttri, Dictionary<string, float> nextAttri)
    {
        List<string> attri = new List<string>();
        List<string> attris = new List<string>();
        List<string> currAttriList = new List<string>(currAttri.Keys);
        List<string> nextAttriList = new List<string>(nextAttri.Keys);
        attris.AddRange(currAttriList);
        // Key order: all current keys first, then keys present only in the preview.
        attris.AddRange(nextAttriList.FindAll(x => !currAttriList.Contains(x)));

        for (int i = 0, length = attris.Count; i < length; i++)
        {
            String o1 = string.Empty;
            string o2 = string.Empty;
            // Example: current 10 and preview 15 gives the template with 15 followed by a green
            // (+5); 15 to 10 gives a red (-5), since the difference is already negative; equal
            // values show in gold. A "%" in the localized template appends "%" to the difference.
            // The colour tags are NGUI [RRGGBB]...[-] markup.
            if (nextAttri.ContainsKey(attris[i]) && currAttri.ContainsKey(attris[i]))
            {
                if (nextAttri[attris[i]] > currAttri[attris[i]])//利用属性提升
                {
                    o2 = I18N.T(attris[i]);
                    string b = (o2.Contains("%")) ? "%" : string.Empty;
                    o1 = string.Format(o2, nextAttri[attris[i]]);
                    o1 += string.Format("[00F600](+{0}{1})[-]", nextAttri[attris[i]] - currAttri[attris[i]], b);
                }
                else if (nextAttri[attris[i]] < currAttri[attris[i]])
                {
                    o2 = I18N.T(attris[i]);
                    string b = (o2.Contains("%")) ? "%" : string.Empty;
                    o1 = string.Format(o2, nextAttri[attris[i]]);
                    o1 += string.Format("[FF0000]({0}{1})[-]", nextAttri[attris[i]] - currAttri[attris[i]], b);
                }
                else
                {
                    o2 = string.Format(I18N.T(attris[i]), nextAttri[attris[i]]);
                    o1 = string.Format("[FFD695]{0}[-]", o2);
                }

            }
            else
            {
                // A key found only in the preview shows the new value with a green (+value); a key
                // found only in the current totals shows 0 with a red (-value).
                o2 = I18N.T(attris[i]);
                string b = (o2.Contains("%")) ? "%" : string.Empty;
                if (!currAttri.ContainsKey(attris[i]))
                {
                    o1 = string.Format(o2, nextAttri[attris[i]]);
                    o1 += string.Format("[00F600](+{0}{1})[-]", nextAttri[attris[i]], b);
                }
                if (!nextAttri.ContainsKey(attris[i]))
                {
                    o1 = string.Format(o2, 0);
                    o1 += string.Format("[FF0000](-{0}{1})[-]", currAttri[attris[i]], b);
                }
          
            }
            attri.Add(o1);
        }
        return attri;
    }



    void UpRelicsInfo()
    {
        // Rebinds the slots, then clears and rebuilds the comparison panel.
        BindRelicsPos();
        attriGrid.transform.RemoveAllChildImmediate();
        CreateAttriChange();
        attriGrid.Reposition();
    }
}
