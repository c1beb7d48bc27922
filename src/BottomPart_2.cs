using UnityEngine;

/// <summary>Reserve-service page, call-up selection panel: sliders' grid, chosen count and time.</summary>
public class BottomPart_2 : MonoBehaviour
{
    public UIGrid my_Grid;
    public UILabel NumShow;
    public UILabel MaxNumShow;

    void Awake()
    {
        if (my_Grid == null) my_Grid = GetComponentInChildren<UIGrid>();
        if (NumShow == null) NumShow = Find("lbl_Num");
        if (MaxNumShow == null) MaxNumShow = Find("lbl_MaxNum");
    }

    UILabel Find(string path)
    {
        Transform t = transform.Find(path);
        return t != null ? t.GetComponent<UILabel>() : null;
    }
}
