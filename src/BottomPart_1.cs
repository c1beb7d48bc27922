using UnityEngine;

/// <summary>Reserve-service page, reserve panel: the rows' grid and the call-up button.</summary>
public class BottomPart_1 : MonoBehaviour
{
    public UIGrid my_Grid;
    public GameObject callupUIButton;

    void Awake()
    {
        if (my_Grid == null) my_Grid = GetComponentInChildren<UIGrid>();
        if (callupUIButton == null)
        {
            Transform t = transform.Find("Btn_callup");
            if (t != null) callupUIButton = t.gameObject;
        }
        // The call-up button opens the selection panel (UIReserveService listens).
        if (callupUIButton != null) UIEventListener.Get(callupUIButton).onClick = go => EventSysteam.Raise_callupUIButtonOnclick();
    }
}
