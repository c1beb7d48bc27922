using UnityEngine;

/// <summary>
/// Moves its object to a local position over moveTime seconds, then destroys it delay seconds
/// later (a card flying off the ready row).
/// </summary>
public class Delete_GameObj : MonoBehaviour
{
    Vector3 m_From;
    Vector3 m_To;
    float m_Start;
    float m_MoveTime;

    public void Init(float moveTime, float delay, Vector3 targetLocalPos)
    {
        m_From = transform.localPosition;
        m_To = targetLocalPos;
        m_Start = Time.time;
        m_MoveTime = Mathf.Max(0.0001f, moveTime);
        Invoke("DestroySelf", moveTime + delay);
    }

    void Update()
    {
        if (m_MoveTime <= 0f) return;
        transform.localPosition = Vector3.Lerp(m_From, m_To, Mathf.Clamp01((Time.time - m_Start) / m_MoveTime));
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }
}
