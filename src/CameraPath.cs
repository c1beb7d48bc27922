using UnityEngine;

/// <summary>
/// The city camera's mover. MoveTarget glides the camera over the ground point (x, z) keeping its
/// height; isMoving stays true until it arrives (callers wait on it). StartCamera/PauseCamera/
/// StopCarmera switch the motion; ResetCamera puts it back where it started.
/// </summary>
public class CameraPath : MonoBehaviour
{
    public bool isMoving;
    /// <summary>Whether the current move should be timed by the caller (kept for the guide).</summary>
    public bool need_count_time;

    Vector3 m_StartPos;
    Vector3 m_Target;
    float m_Speed = 1f;
    bool m_Running = true;
    bool m_HasTarget;

    void Awake()
    {
        m_StartPos = transform.position;
    }

    public void StartCamera()
    {
        m_Running = true;
    }

    public void PauseCamera()
    {
        m_Running = false;
    }

    public void StopCarmera()
    {
        m_Running = false;
        m_HasTarget = false;
        isMoving = false;
    }

    public void ResetCamera()
    {
        StopCarmera();
        transform.position = m_StartPos;
        m_Running = true;
    }

    /// <summary>speed is in world units per second times 10 (4 crosses 40 units a second).</summary>
    public void MoveTarget(float x, float z, float speed)
    {
        m_Target = new Vector3(x, transform.position.y, z);
        m_Speed = Mathf.Max(0.01f, speed) * 10f;
        m_HasTarget = true;
        isMoving = true;
    }

    void Update()
    {
        if (!m_Running || !m_HasTarget) return;
        transform.position = Vector3.MoveTowards(transform.position, m_Target, m_Speed * Time.deltaTime);
        if ((transform.position - m_Target).sqrMagnitude < 0.0001f)
        {
            m_HasTarget = false;
            isMoving = false;
        }
    }
}
