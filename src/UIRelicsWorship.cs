/*
 * Shows the shrine, with one relic slot per child of Mid/relicsWorship, and keeps it in step with
 * the relic data. CreateRelicsState runs on open and on every EID_Up_Relics_Worship event. It
 * rereads RelicPosInfo, rebinds each slot, plays the disappear effect for RelicDisappearInfo
 * entries, and starts countdowns that send the worship request again when a relic's time runs out.
 * A slot can be opened only when its UnlockData value is at most the highest cloister level. The
 * back button clears TemporaryRelicPosInfo before closing. Opening the details page or a slot
 * closes this page.
 */
using System.Collections.Generic;
using DG.Tweening;
using proto.new_message;
using UnityEngine;

public class UIRelicsWorship : UIBase
{
    private readonly string UIAssetName = "Holy_ShrineUI";

    /// <summary>
    /// Slot transforms keyed by position, starting at 1, filled by BindRelicsPos.
    /// </summary>
    private Dictionary<int, Transform> relicsTransforms;
    private Transform relicsWorship;
    /// <summary>
    /// Highest cloister building level. It is read once in OnInit and compared with each slot's
    /// UnlockData value.
    /// </summary>
    private int cloisterLv;
    private List<proto.new_message.RelicPosInfo> relicPosInfo;
    private UIButton relicsDetails;


    public UIRelicsWorship()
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
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Up_Relics_Worship, UpRelicsState);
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
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Up_Relics_Worship, UpRelicsState);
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
        relicsTransforms = new Dictionary<int, Transform>();
        relicsWorship = getElement<Transform>("Mid/relicsWorship");
        UIButton backBtn = getElement<UIButton>("Top/Btn_return");
        backBtn.onClick.Add(new EventDelegate(()=>
        {
            RelicsDataMgr.Instance.TemporaryRelicPosInfo.Clear();
            Close();
        }));
        cloisterLv = DataMgr.Instance.GetHighestLvByBuildType(BuildingType.btype_cloister);
        relicsDetails = getElement<UIButton>("Bottom/Btn");
        getElement<UILabel>("Bottom/Btn/Lbl_donation").text = I18N.T("relic_26");
        getElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("relic_34");

        relicsWorship.SetMaterialRenderQueue(4500);
        relicsDetails.onClick.Add(new EventDelegate(()=>
        {
            UIMgr.Instance.Open(EUIPage.UI_Relics_Details,null);
            Close();
        }));
        CreateRelicsState();
    }

    private void BindRelicsPos()
    {
        // The details button is disabled when no entry has a nonzero this_id.
        if (relicPosInfo.Find((RelicPosInfo x) => x.this_id != 0) == null)
        {
            relicsDetails.isEnabled = false;
        }
        for (int i = 0, imax = relicsWorship.childCount; i < imax; i++)
        {
            Transform relics = relicsWorship.GetChild(i);
            // Child i is slot i+1, matching relic_pos and the UnlockData index.
            int pos = i + 1;
            relicsTransforms[pos] = relics;
            ModifyRelics(relics, pos);
        }
    }

    private void ModifyRelics(Transform relics, int pos)
    {
        var lockStatus = RelicsDataMgr.Instance.UnlockData[pos];
        UIButton btn = getElement<UIButton>(relics, "circle");
        // Clearing the handlers first matters because each slot is rebound on every refresh;
        // without it, the handlers would stack.
        btn.onClick.Clear();
        Transform posLock = getElement<Transform>(relics, "circle_lock");
        Transform posActive = getElement<Transform>(relics, "icon_active");
        Transform lockAdd = getElement<Transform>(relics, "circle_lock/add");
        Transform lockLock = getElement<Transform>(relics, "circle_lock/lock");
        UISprite relicsIcon = getElement<UISprite>(relics, "icon_active/relicsIcon");
        UISprite relicsQuality = getElement<UISprite>(relics, "icon_active/box_quality");
        Transform Break = getElement<Transform>(relics, "FX_Break");
        // Every call first resets the slot to the locked look, then the checks below decide how
        // far to unlock it.
        Break.gameObject.SetActive(false);
        posActive.gameObject.SetActive(false);
        posLock.gameObject.SetActive(true);
        lockAdd.gameObject.SetActive(false);
        lockLock.gameObject.SetActive(true);
        // If the slot needs a higher level than cloisterLv, it keeps the lock look and a click
        // only shows the relic_35 notice.
        if (lockStatus > cloisterLv)
        {
            btn.onClick.Add(new EventDelegate(() =>
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("relic_35"));
            }));
            return;
        }
        RelicPosInfo posInfo =
            relicPosInfo.Find((RelicPosInfo x) =>
            {
                return x.relic_pos == pos;
            });
        // An unlocked slot opens UI_Change_Relics with its entry, which is null when the position
        // has none, and then closes this page.
        btn.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_Change_Relics, posInfo);
            Close();
        }));
        // For an open slot without a relic, the add marker is shown in place of the lock.
        if (relicPosInfo == null || posInfo == null || posInfo.this_id == 0)
        {
            lockAdd.gameObject.SetActive(true);
            lockLock.gameObject.SetActive(false);
            return;
        }
        posActive.gameObject.SetActive(true);
        posLock.gameObject.SetActive(false);
        uint itemId = RelicsDataMgr.Instance.GetRelicsItemr(posInfo.this_id);
        var iconStr = ConfigMgr.Instance.getValue(itemId, "icon", "relic_attribute");
        relicsIcon.spriteName = iconStr;
        var iconBoxStr = ConfigMgr.Instance.getValue(itemId, "level", "relic_attribute");
        relicsQuality.spriteName = RelicsDataMgr.Instance.GetQuality(iconBoxStr);
    }

    private void RelicsDisappear()
    {
        // These four pages are closed on every refresh, even when nothing has disappeared.
        UIMgr.Instance.Close(EUIPage.UI_Change_Relics);
        UIMgr.Instance.Close(EUIPage.UI_Relics_Details);
        UIMgr.Instance.Close(EUIPage.UI_Change_Relics_Preview);
        UIMgr.Instance.Close(EUIPage.UI_Change_Relics_Use_Item);
        // The i-th disappear entry is shown on the i-th slot child, counting from the first child.
        // The icon is cleared at once, and the lock look with FX_Break follows after the 0.5f
        // timer.
        for (int i = 0, imax = RelicsDataMgr.Instance.RelicDisappearInfo.Count; i < imax; i++)
        {
            var relics = relicsWorship.GetChild(i);
            var Break = getElement<Transform>(relics, "FX_Break");
            var relicsIcon = getElement<UISprite>(relics, "icon_active/relicsIcon");
            var posLock = getElement<Transform>(relics, "circle_lock");
            var posActive = getElement<Transform>(relics, "icon_active");
            posLock.gameObject.SetActive(false);
            posActive.gameObject.SetActive(true);
            relicsIcon.spriteName = string.Empty;
            TimerMgr.Instance.AddTimer(() =>
            {
                // The destroyed check skips the effect if the icon's object is gone before the
                // timer fires.
                if (relicsIcon)
                {
                    posLock.gameObject.SetActive(true);
                    posActive.gameObject.SetActive(false);
                    Break.gameObject.SetActive(true);
                }
                return false;
            },0.5f, 0, 0);
        }
    }

    /// <summary>
    /// Only relics with time left get a timer. For example, time 2 counts down to 1, 0 and then -1,
    /// and on the fourth tick the worship request is sent. Each timer id is added to
    /// RelicsDataMgr.Instance.RelicsInts.
    /// </summary>
    private void UpRelicsState()
    {
        for (int i = 0, imax = relicPosInfo.Count;i<imax;i++)
        {
            var relicatFun = relicPosInfo[i];
            if (relicatFun.this_id ==0)
            {
                continue;
            }
            int time = RelicsDataMgr.Instance.GetRelicsTimer(relicatFun.this_id);
            if (time>0)
            {
                int idx = TimerMgr.Instance.AddTimer(() =>
                {
                    if (time < 0 || relicsWorship == null)
                    {
                        if (relicsWorship != null)
                        {
                            RelicsDataMgr.Instance.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
                        }
                        return false;
                    }
                    time--;
                    return true;
                },0, 1, 0);
                RelicsDataMgr.Instance.RelicsInts.Add(idx);
            }
        }
    }

    /// <summary>
    /// The int payload is ignored, so any worship event rebuilds the whole state.
    /// </summary>
    private void UpRelicsState(CoreEvent<int> e)
    {
        CreateRelicsState();
    }

    private void CreateRelicsState()
    {
        relicPosInfo = RelicsDataMgr.Instance.RelicPosInfo;
        BindRelicsPos();
        RelicsDisappear();
        UpRelicsState();
    }

}
