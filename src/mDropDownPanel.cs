using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The main menu's time-bar drop-down: collapsed it shows the first bar only, expanded (button)
/// every bar; the button label counts the bars.
/// </summary>
public class mDropDownPanel : MonoBehaviour
{
    UIWidget m_Panel;
    UIButton m_Button;
    UIGrid m_Grid;
    UILabel m_NumLabel;
    int m_ItemHeight;
    bool m_Expanded;
    readonly List<GameObject> m_Items = new List<GameObject>();

    public void InitFields(UIWidget panel, UIButton button, UIGrid grid, UILabel numLabel, int itemHeight)
    {
        m_Panel = panel;
        m_Button = button;
        m_Grid = grid;
        m_NumLabel = numLabel;
        m_ItemHeight = itemHeight;
        if (m_Button != null)
        {
            UIEventListener.Get(m_Button.gameObject).onClick = delegate(GameObject go)
            {
                m_Expanded = !m_Expanded;
                RefreshPanel();
            };
        }
    }

    /// <summary>Adds a bar (in display order); a bar added again moves to the end.</summary>
    public void SetItem(GameObject item)
    {
        if (item == null) return;
        m_Items.Remove(item);
        m_Items.Add(item);
        if (m_Grid != null) item.transform.parent = m_Grid.transform;
    }

    public void RefreshPanel()
    {
        // A bar disposed this frame has left the grid (mProgressBar.Dispose) but is destroyed only at the frame's end.
        m_Items.RemoveAll(i => i == null || i.transform.parent == null);
        for (int i = 0; i < m_Items.Count; i++)
        {
            m_Items[i].SetActive(m_Expanded || i == 0);
            m_Items[i].transform.SetSiblingIndex(i);
        }
        int shown = m_Expanded ? m_Items.Count : Mathf.Min(1, m_Items.Count);
        if (m_Panel != null) m_Panel.height = Mathf.Max(2, shown * m_ItemHeight);
        if (m_NumLabel != null) m_NumLabel.text = m_Items.Count.ToString();
        if (m_Button != null) m_Button.gameObject.SetActive(m_Items.Count > 1);
        if (m_Grid != null) m_Grid.repositionNow = true;
    }
}
