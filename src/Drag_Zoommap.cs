using UnityEngine;

/// <summary>
/// Drag of the thumbnail (whole-kingdom) map. Set_Smooth_Pos glides the map to an offset given in
/// half-map units (1 is half the map, centred on tile 512); isMovingTarget is true while it glides.
/// isTop says whether the map is seen from the top side (labels are flipped otherwise).
/// </summary>
public class Drag_Zoommap : MonoBehaviour
{
    public static Drag_Zoommap Instance;
    public static bool isTop = true;
    public static bool isMovingTarget;

    /// <summary>Half the map's extent in local units.</summary>
    public float HalfSize = 512f;
    public float Speed = 5f;
    Vector3 m_Target;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }

    public void Set_Smooth_Pos(float x, float y)
    {
        m_Target = new Vector3(x * HalfSize, y * HalfSize, transform.localPosition.z);
        isMovingTarget = true;
    }

    void Update()
    {
        if (!isMovingTarget) return;
        transform.localPosition = Vector3.Lerp(transform.localPosition, m_Target, Time.deltaTime * Speed);
        if ((transform.localPosition - m_Target).sqrMagnitude < 0.25f)
        {
            transform.localPosition = m_Target;
            isMovingTarget = false;
        }
    }
}
