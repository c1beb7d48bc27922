using UnityEngine;

/// <summary>
/// Countdown bar of a march or the alliance shop. CreatTimeInfo(value, total, isCountDown): value is
/// the time left when isCountDown, else the time already passed. The bar fills with the passed
/// share and the label shows the time left, each second, until it reaches zero.
/// </summary>
public class TimeBar : MonoBehaviour
{
    public UIProgressBar m_Bar;
    public UILabel m_Label;

    float m_Total;
    float m_EndTime;

    public float LeftTime { get { return Mathf.Max(0f, m_EndTime - Time.time); } }

    void Awake()
    {
        if (m_Bar == null) m_Bar = GetComponentInChildren<UIProgressBar>();
        if (m_Label == null) m_Label = GetComponentInChildren<UILabel>();
    }

    public void CreatTimeInfo(float value, long total, bool isCountDown)
    {
        m_Total = Mathf.Max(1f, total);
        float left = isCountDown ? value : total - value;
        m_EndTime = Time.time + Mathf.Clamp(left, 0f, m_Total);
        CancelInvoke("Tick");
        Tick();
        InvokeRepeating("Tick", 1f, 1f);
    }

    void Tick()
    {
        float left = LeftTime;
        if (m_Bar != null) m_Bar.value = 1f - left / m_Total;
        if (m_Label != null) m_Label.text = DateTimeUtil.FormatSeconds((long)Mathf.Ceil(left));
        if (left <= 0f) CancelInvoke("Tick");
    }
}
