using UnityEngine;

/// <summary>
/// The dragon circling over the city. Reset starts a new flight from where it is; only one exists
/// (Instance), the city scene destroys the old one first.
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

    void Update()
    {
        m_Angle += Speed * Time.deltaTime;
        Vector3 p = m_Center + new Vector3(Mathf.Cos(m_Angle) * Radius, 0f, Mathf.Sin(m_Angle) * Radius);
        transform.LookAt(p);
        transform.position = p;
    }

    void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }
}
