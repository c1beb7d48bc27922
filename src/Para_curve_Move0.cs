using UnityEngine;

/// <summary>
/// Flies its object from one world point to another along a parabola (height = a third of the
/// distance) in Duration seconds. Init again turns it toward a new target from where it is.
/// </summary>
public class Para_curve_Move0 : MonoBehaviour
{
    public float Duration = 0.5f;
    Vector3 m_From;
    Vector3 m_To;
    float m_Start;
    bool m_Moving;

    public void Init(Vector3 from, Vector3 to)
    {
        m_From = from;
        m_To = to;
        m_Start = Time.time;
        m_Moving = true;
        transform.position = from;
    }

    void Update()
    {
        if (!m_Moving) return;
        float t = Mathf.Clamp01((Time.time - m_Start) / Mathf.Max(0.0001f, Duration));
        Vector3 p = Vector3.Lerp(m_From, m_To, t);
        p.y += Vector3.Distance(m_From, m_To) / 3f * 4f * t * (1f - t);
        transform.position = p;
        if (t >= 1f) m_Moving = false;
    }
}
