using UnityEngine;

/// <summary>
/// The "use several" pop-up: a slider and an input choosing how many (1..MaxCount). InstDate
/// starts it at one.
/// </summary>
public class UIUseMultiItem : MonoBehaviour
{
    public UISlider m_Slider;
    public UIInput m_Input;
    public int MaxCount = 1;
    public int CurCount = 1;

    void Awake()
    {
        if (m_Slider == null) m_Slider = GetComponentInChildren<UISlider>();
        if (m_Input == null) m_Input = GetComponentInChildren<UIInput>();
    }

    public void InstDate()
    {
        if (MaxCount < 1) MaxCount = 1;
        CurCount = 1;
        if (m_Input != null) m_Input.value = CurCount.ToString();
        if (m_Slider != null) m_Slider.value = (float)CurCount / MaxCount;
    }
}
