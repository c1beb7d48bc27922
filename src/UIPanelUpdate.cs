/*
 * After a 0.3 second delay, sets the panel alpha to 0 and then 1, and turns disableDragIfFits off
 * on every scroll view in the grid.
 */
using UnityEngine;

public class UIPanelUpdate : MonoBehaviour {

    public GameObject grid;

    public void Updata()
    {
        Invoke("UpdataPanel", 0.3f);
    }

    void UpdataPanel()
    {
        transform.GetComponent<UIPanel>().alpha = 0;
        transform.GetComponent<UIPanel>().alpha = 1;
        SetAllChildDragIfFits(false);
    }

    public void SetAllChildDragIfFits(bool set)
    {
        UIGrid Grids = grid.transform.GetComponent<UIGrid>();

        var childs = Grids.GetChildList();

        for (int i = 0; i < childs.Count; i++)
        {
            // Each grid child must carry a UIScrollView, as it is read without a check.
            childs[i].GetComponent<UIScrollView>().disableDragIfFits = set;
        }
    }
}
