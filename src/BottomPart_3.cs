using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

/// <summary>Reserve-service page, call-up in progress: the timer bar, the rows' grid and a summary line.</summary>
public class BottomPart_3 : MonoBehaviour
{
    public UIGrid my_Grid;
    public mProgressBar m_ProGress;
    public UILabel m_Info;

    void Awake()
    {
        if (my_Grid == null) my_Grid = GetComponentInChildren<UIGrid>();
        if (m_ProGress == null) m_ProGress = GetComponentInChildren<mProgressBar>();
        if (m_Info == null)
        {
            Transform t = transform.Find("lbl_Info");
            if (t != null) m_Info = t.GetComponent<UILabel>();
        }
    }

    /// <summary>Shows which city calls up how many troops in total.</summary>
    public void ShowCallUpInfo(string cityName, List<army_num_info> armies)
    {
        long total = 0;
        if (armies != null)
        {
            foreach (army_num_info a in armies) total += a.all_count;
        }
        if (m_Info != null) m_Info.text = string.Format("{0}: {1}", cityName, total.ToPermil());
    }
}
