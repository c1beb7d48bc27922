/*
 * Tweens a transform's local position and rotation over a fixed time. Init_Pos_Rot captures the
 * start pose and start time and turns the tween on. Update then recomputes the interpolated values
 * from the elapsed time each frame until the duration has passed.
 */
using UnityEngine;

public class Custom_Tween : MonoBehaviour
{

    bool isTweening = false;

    bool isTween_Position = false;
    bool isTween_Alpha = false;
    bool isTween_Rotation = false;

    UIRect mRect;

    Vector3 Pos_Star;
    Vector3 Pos_End;
    Vector3 Pos_Cur = new Vector3(0, 0, 0);

    Quaternion Qua_Star;
    Quaternion Qua_End;
    Quaternion Qua_Cur = Quaternion.Euler(0,0,0);

    float m_RunTime;
    float m_TWeen_Time;

    /// <summary>
    /// Must be called to start a tween; calling it again restarts from the current local pose.
    /// </summary>
    public void Init_Pos_Rot(float _Ttime, Vector3 _pos, Quaternion _que)
    {
        m_RunTime = Time.time;
        m_TWeen_Time = _Ttime;

        Pos_Star = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        Pos_End = _pos;
        Qua_Star = Quaternion.Euler(transform.localRotation.x, transform.localRotation.y, transform.localRotation.z);
        Qua_End = _que;
        Qua_Cur = Quaternion.Euler(0,0,0);

        isTween_Position = true;
        isTween_Rotation = true;

        isTweening = true;
    }

    void Update()
    {

        if (isTweening)
        {
            // Stops on the first frame past the duration without writing a final value, so the
            // transform keeps the last interpolated pose.
            if (Time.time - m_RunTime > m_TWeen_Time)
            {
                isTweening = false;
                return;
            }

            if (isTween_Position)
            {
                
                GetCurPos();
                transform.localPosition = Pos_Cur;
            }

            if (isTween_Alpha)
            {
                mRect.alpha = Mathf.Lerp(1.0f, 0.0f, (Time.time - m_RunTime) / m_TWeen_Time);
            }

            if(isTween_Rotation)
            {
                GetCurQua();
                transform.localRotation = Qua_Cur;
            }
        }
    }

    void GetCurPos()
    {
        // Fraction is elapsed time over duration, clamped by Mathf.Lerp, e.g. 0.5 s into 2 s gives
        // 0.25 of the way; only x and y are written.
        Pos_Cur.x = Mathf.Lerp(Pos_Star.x, Pos_End.x, (Time.time - m_RunTime) / m_TWeen_Time);
        Pos_Cur.y = Mathf.Lerp(Pos_Star.y, Pos_End.y, (Time.time - m_RunTime) / m_TWeen_Time);
    }

    void GetCurQua()
    {
        Qua_Cur.x = Mathf.Lerp(Qua_Star.x, Qua_End.x, (Time.time - m_RunTime) / m_TWeen_Time);
        Qua_Cur.y = Mathf.Lerp(Qua_Star.y, Qua_End.y, (Time.time - m_RunTime) / m_TWeen_Time);
    }
}
