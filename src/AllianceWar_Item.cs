using UnityEngine;

/// <summary>
/// Per-row countdown for alliance war items, ticking once a second and raising an event keyed by
/// the row's name when time runs out.
/// </summary>
public class AllianceWar_Item : MonoBehaviour {
    private GameObject m_go;
    private int count_Time;
    private int m_Total_Time;
    private UISlider m_Slider;
    private UILabel m_lbl;
    /// <summary>
    /// Chooses which event is raised at zero: 0 attack, anything else defence.
    /// </summary>
    private int m_state;    //0进攻 1防守
    /// <summary>
    /// Starts the rally countdown with the specified _TotalTime and _LeftTime.
    /// </summary>
    /// <param name="go">The item object.</param>
    /// <param name="_TotalTime">_ total time.</param>
    /// <param name="_LeftTime">_ left time.</param>
    public void Init_Mass(GameObject go, int _TotalTime, int _LeftTime)
    {
        m_go = go;
        count_Time = _LeftTime;
        m_Total_Time = _TotalTime;
        m_Slider = go.transform.FindChild("Bar_right").GetComponent<UISlider>();
        m_lbl = m_Slider.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        m_lbl.text = UIUsefulTool.FormatTimeStr(count_Time);
        // _TotalTime must be non-zero; with integers cast to float, a zero total gives NaN or
        // infinity.
        m_Slider.value = (float)_LeftTime / (float)_TotalTime;
        InvokeRepeating("Count_Mass_Time", 1f, 1f);
    }

    /// <summary>
    /// Counts the time.
    /// </summary>
    private void Count_Mass_Time()
    {
        // The repeating invoke is cancelled at zero, so the event is raised only once.
        count_Time--;
        if (count_Time <= 0)
        {
            CancelInvoke("Count_Mass_Time");
            //时间到了做的操作，做刷新操作
            EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_Alliance_war_Delete_Mass_Item, m_go.name));
           
        }
        else
        {
            //做ui的倒计时数据显示
            m_lbl.text = UIUsefulTool.FormatTimeStr(count_Time);
            m_Slider.value = (float)count_Time / (float)m_Total_Time;
        }
    }
    /// <summary>
    /// Inits the attack_ defence.
    /// </summary>
    /// <param name="go">The item object.</param>
    /// <param name="_TotalTime">_ total time.</param>
    /// <param name="_LeftTime">_ left time.</param>
    /// <param name="_State">0 attack, 1 defence.</param>
    public void Init_Attack_Defence(GameObject go, int _TotalTime, int _LeftTime,int _State)
    {
        m_state = _State;
        m_go = go;
        count_Time = _LeftTime;
        m_Total_Time = _TotalTime;
        m_lbl =go.transform.FindChild("Lbl_time").GetComponent<UILabel>();
        m_lbl.text = UIUsefulTool.FormatTimeStr(count_Time);
        InvokeRepeating("Count_Attack_Defence_Time", 1f, 1f);
    }

    private void Count_Attack_Defence_Time()
    {
        count_Time--;
        if (count_Time <= 0)
        {
            CancelInvoke("Count_Attack_Defence_Time");
            //时间到了之后的按钮操作刷新
            if (m_state == 0)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_Alliance_war_Delete_Attack_Item, m_go.name));
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_Alliance_war_Delete_Defence_Item, m_go.name));
            }
        }
        else
        {
            m_lbl.text = UIUsefulTool.FormatTimeStr(count_Time);
        }
    }
}
