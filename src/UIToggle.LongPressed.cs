using UnityEngine;

/// <summary>
/// The project's addition to NGUI's UIToggle: LongPressed tells, from the release on, whether the
/// last press was held at least LongPressTime seconds, so a click handler can tell a long press
/// (selection only) from a plain click.
/// </summary>
public partial class UIToggle
{
    public float LongPressTime = 0.5f;
    public bool LongPressed { get; private set; }

    float mPressStartTime = -1f;

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            mPressStartTime = Time.realtimeSinceStartup;
            LongPressed = false;
        }
        else if (mPressStartTime >= 0f)
        {
            LongPressed = Time.realtimeSinceStartup - mPressStartTime >= LongPressTime;
            mPressStartTime = -1f;
        }
    }
}
