using UnityEngine;

/// <summary>
/// A land plot of the city (object "land&lt;id&gt;"). A tap (OnMouseDown/OnMouseUp, as ALandMgr and
/// KLandMgr take it) selects the plot: OnGetLandInfo opens the touch panel of its building, the
/// building list for an empty plot (target id kept for the task guide), the unlock page for a
/// locked one or the reward of one just unlocked; ProclandId does the same for the land guide;
/// SetLandTwinkle blinks the plot.
/// </summary>
public class SelectLand : MonoBehaviour
{
    public int LandID;
    public uint TargetID;
    public float TwinkleSpeed = 4f;
    bool m_Twinkle;
    Vector3 MouseDownPos;

    void Awake()
    {
        int id;
        if (name.StartsWith("land") && int.TryParse(name.Substring(4), out id)) LandID = id;
    }

    void OnMouseDown()
    {
        MouseDownPos = Input.mousePosition;
    }

    void OnMouseUp()
    {
        if (Vector3.Distance(Input.mousePosition, MouseDownPos) > UIMgr.Instance.TouchOffset)
            return;
        if (UIMgr.Instance.isTouchPanelOpen)
        {
            UIMgr.Instance.CloseUITouchPanel();
        }
        else if (null != UICamera.hoveredObject && UICamera.hoveredObject == UICamera.mainCamera.gameObject
            && !UIMgr.Instance.UICamera_is_changing)
        {
            EventSysteam.Raise_Touchfloor(LandID);
            OnGetLandInfo(LandID, 0);
        }
    }

    public void OnGetLandInfo(int landId, uint targetId)
    {
        LandID = landId;
        TargetID = targetId;
        GridInfo info = DataMgr.Instance.CSGridInfo ?? new GridInfo();
        info.obj = gameObject;
        info.CityLandID = landId;
        info.Build = DataMgr.Instance.GetCityBuildInfo(DataMgr.CCastleGuid, landId);
        DataMgr.Instance.CSGridInfo = info;
        CityLandInfo land = DataMgr.Instance.GetCityLandInfo(DataMgr.CCastleGuid, landId);
        if (land != null && land.State == landState.wait)
        {
            // Unlocked, its reward not taken yet: the reward (type 1, the plot's) shows in UI_Reward.
            NetMgr.Instance.UINetCastleMsg.Send_Get_RewardInfo_Request(DataMgr.Instance.UserData.UserID, DataMgr.CCastleGuid, 1, landId);
        }
        else if (land != null && land.State != landState.normal)
        {
            UIMgr.Instance.Open(EUIPage.UI_UnlockLand, null);
        }
        else if (info.Build == null)
        {
            UIMgr.Instance.Open(EUIPage.UI_BuildingList, targetId);
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_TouchPanel, info);
        }
    }

    public void ProclandId(int landId)
    {
        OnGetLandInfo(landId, 0);
    }

    public void SetLandTwinkle(bool on)
    {
        m_Twinkle = on;
        if (!on) SetAlpha(1f);
    }

    void Update()
    {
        if (m_Twinkle) SetAlpha(0.5f + 0.5f * Mathf.Abs(Mathf.Sin(Time.time * TwinkleSpeed)));
    }

    void SetAlpha(float a)
    {
        foreach (SpriteRenderer r in GetComponentsInChildren<SpriteRenderer>(true)) r.color = r.color.SetAlpha(a);
    }
}
