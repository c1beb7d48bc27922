using UnityEngine;

/// <summary>Reserve-service page, call-up selection panel: sliders' grid, chosen count and time, and
/// the button that starts the call-up.</summary>
public class BottomPart_2 : MonoBehaviour
{
    public UIGrid my_Grid;
    public UILabel NumShow;
    public UILabel MaxNumShow;
    public GameObject callupButton;

    void Awake()
    {
        if (my_Grid == null) my_Grid = GetComponentInChildren<UIGrid>();
        if (NumShow == null) NumShow = Find("lbl_Num");
        if (MaxNumShow == null) MaxNumShow = Find("lbl_MaxNum");
        if (callupButton == null)
        {
            Transform t = transform.Find("Btn_callup");
            if (t != null) callupButton = t.gameObject;
        }
        // Sends the chosen counts (UIReserveService listens).
        if (callupButton != null) UIEventListener.Get(callupButton).onClick = go => EventSysteam.Raise_Start_callupButtonOnclick();
    }

    UILabel Find(string path)
    {
        Transform t = transform.Find(path);
        return t != null ? t.GetComponent<UILabel>() : null;
    }
}
