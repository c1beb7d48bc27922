using UnityEngine;

/// <summary>
/// Reserve-service row: a troop type (ArmyID, ArmyNum available) with a slider and an input for
/// the chosen count; the page keeps CurSelectCount in step with both.
/// </summary>
public class Slider_Item : MonoBehaviour
{
    public int ArmyID;
    public int ArmyNum;
    public int CurSelectCount;

    public UISlider m_Slider;
    public UIInput m_Input;
    public UISprite Icon;
    public UILabel ArmyTypeName;

    void Awake()
    {
        if (m_Slider == null) m_Slider = GetComponentInChildren<UISlider>();
        if (m_Input == null) m_Input = GetComponentInChildren<UIInput>();
        if (Icon == null) Icon = Find<UISprite>("IconGroup/Icon");
        if (ArmyTypeName == null) ArmyTypeName = Find<UILabel>("InfoGroup/name");
    }

    T Find<T>(string path) where T : Component
    {
        Transform t = transform.Find(path);
        return t != null ? t.GetComponent<T>() : null;
    }
}
