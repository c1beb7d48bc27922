using UnityEngine;

/// <summary>
/// The alliance scene's camera: Set_distance_Smooth eases the field of view (from one value to
/// another, or from the current one), Set_Pos_Smooth glides the camera over ground point (x, z),
/// Change_Label_Scale sizes the map labels to the zoom.
/// </summary>
public class Drag_Alliance : MonoBehaviour
{
    public float SmoothSpeed = 3f;
    public Transform LabelRoot;
    Camera m_Camera;
    float m_TargetFov;
    Vector3 m_TargetPos;
    float m_PosSpeed;
    bool m_MovingPos;

    void Awake()
    {
        m_Camera = GetComponent<Camera>();
        m_TargetFov = m_Camera != null ? m_Camera.fieldOfView : 60f;
    }

    public void Set_distance_Smooth(float toFov)
    {
        m_TargetFov = toFov;
    }

    public void Set_distance_Smooth(float toFov, float fromFov)
    {
        if (m_Camera != null) m_Camera.fieldOfView = fromFov;
        m_TargetFov = toFov;
    }

    public void Set_Pos_Smooth(float x, float z, int speed)
    {
        m_TargetPos = new Vector3(x, transform.position.y, z);
        m_PosSpeed = Mathf.Max(1, speed);
        m_MovingPos = true;
    }

    /// <summary>Labels keep their screen size: scaled by the field of view against 60.</summary>
    public void Change_Label_Scale()
    {
        if (LabelRoot == null || m_Camera == null) return;
        LabelRoot.localScale = Vector3.one * (m_Camera.fieldOfView / 60f);
    }

    void LateUpdate()
    {
        if (m_Camera != null && Mathf.Abs(m_Camera.fieldOfView - m_TargetFov) > 0.01f)
        {
            m_Camera.fieldOfView = Mathf.Lerp(m_Camera.fieldOfView, m_TargetFov, Time.deltaTime * SmoothSpeed);
            Change_Label_Scale();
        }
        if (m_MovingPos)
        {
            transform.position = Vector3.Lerp(transform.position, m_TargetPos, Time.deltaTime * m_PosSpeed);
            if ((transform.position - m_TargetPos).sqrMagnitude < 0.01f) m_MovingPos = false;
        }
    }
}
