using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On/off switch. A click flips value; any change of value (by click or by code) runs onSwich and
/// shows the "On" or "Off" child.
/// </summary>
public class mSwitchButton : MonoBehaviour
{
    public List<EventDelegate> onSwich = new List<EventDelegate>();
    public GameObject onObj;
    public GameObject offObj;

    [SerializeField]
    bool mValue;

    public bool value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            Refresh();
            EventDelegate.Execute(onSwich);
        }
    }

    void Awake()
    {
        if (onObj == null) { Transform t = transform.Find("On"); if (t != null) onObj = t.gameObject; }
        if (offObj == null) { Transform t = transform.Find("Off"); if (t != null) offObj = t.gameObject; }
        Refresh();
    }

    void OnClick()
    {
        value = !mValue;
    }

    void Refresh()
    {
        if (onObj != null) onObj.SetActive(mValue);
        if (offObj != null) offObj.SetActive(!mValue);
    }
}
