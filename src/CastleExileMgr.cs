using UnityEngine;

/// <summary>
/// Exile effect on a kingdom tile's castle: Init(x, y) plays it (the "FX_exile" child when the UI
/// object has one) and removes the component after Duration seconds.
/// </summary>
public class CastleExileMgr : MonoBehaviour
{
    public float Duration = 3f;
    public int LandX;
    public int LandY;
    GameObject m_Effect;

    public void Init(int x, int y)
    {
        LandX = x;
        LandY = y;
        Transform fx = transform.Find("FX_exile");
        if (fx != null)
        {
            m_Effect = fx.gameObject;
            m_Effect.SetActive(true);
        }
        Invoke("Finish", Duration);
    }

    void Finish()
    {
        if (m_Effect != null) m_Effect.SetActive(false);
        Destroy(this);
    }
}
