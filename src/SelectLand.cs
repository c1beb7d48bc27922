using UnityEngine;

/// <summary>
/// A land plot of the city (object "land&lt;id&gt;"). OnGetLandInfo selects the plot and opens its
/// touch panel (target id kept for the task guide); ProclandId does the same for the land guide;
/// SetLandTwinkle blinks the plot.
/// </summary>
public class SelectLand : MonoBehaviour
{
    public int LandID;
    public uint TargetID;
    public float TwinkleSpeed = 4f;
    bool m_Twinkle;

    void Awake()
    {
        int id;
        if (name.StartsWith("land") && int.TryParse(name.Substring(4), out id)) LandID = id;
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
        UIMgr.Instance.Open(EUIPage.UI_TouchPanel, info);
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
