using UnityEngine;

/// <summary>
/// The dragon circling over the city. Reset starts a new flight from where it is; only one exists
/// (Instance), the city scene destroys the old one first. A tap on it (as on a plot, SelectLand)
/// opens its gifts, the dragon's gold and card boxes (UIDragonGift), once TickMgr holds them.
/// </summary>
public class DragonFly : MonoBehaviour
{
    public static DragonFly Instance;

    public float Radius = 30f;
    public float Speed = 0.3f;
    Vector3 m_Center;
    float m_Angle;

    public void Reset()
    {
        Instance = this;
        m_Center = transform.position - new Vector3(Radius, 0f, 0f);
        m_Angle = 0f;
    }

    void Start()
    {
        // The city scene's own dragon flies from the start; a reload (CitySceneMgr) replaces it.
        if (Instance == null) Reset();
    }

    void Update()
    {
        m_Angle += Speed * Time.deltaTime;
        Vector3 p = m_Center + new Vector3(Mathf.Cos(m_Angle) * Radius, 0f, Mathf.Sin(m_Angle) * Radius);
        transform.LookAt(p);
        transform.position = p;
    }

    Vector3 m_MouseDownPos;

    void OnMouseDown()
    {
        m_MouseDownPos = Input.mousePosition;
    }

    void OnMouseUp()
    {
        if (Vector3.Distance(Input.mousePosition, m_MouseDownPos) > UIMgr.Instance.TouchOffset)
            return;
        if (UICamera.hoveredObject != UICamera.mainCamera.gameObject || UIMgr.Instance.UICamera_is_changing)
            return;
        if (TickMgr.Instance != null && TickMgr.Instance.dragonGoldBox != null && TickMgr.Instance.dragonMagicBox != null)
        {
            UIMgr.Instance.Open(EUIPage.UI_Dragon_Gift);
        }
        else
        {
            Log.W("DragonFly: no dragon boxes yet, the gift page stays closed");
        }
    }

    void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }
}
