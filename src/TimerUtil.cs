using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Countdown timers that need no component of their own: a hidden "TimerUtil" object ticks them
/// on real time. Ids start at 1, so 0 (an unset int field) is never a live timer.
/// </summary>
public static class TimerUtil
{
    public delegate void TimeoutDelegate();

    class Timer
    {
        public int id;
        public float interval;
        public float next;
        /// <summary>Calls left; negative repeats until cleared.</summary>
        public int remaining;
        public TimeoutDelegate callback;
    }

    class Runner : MonoBehaviour
    {
        void Update()
        {
            Tick(Time.realtimeSinceStartup);
        }
    }

    static readonly List<Timer> s_Timers = new List<Timer>();
    static int s_NextId = 1;
    static Runner s_Runner;

    /// <summary>Calls callback once after seconds.</summary>
    public static int SetCountdown(float seconds, TimeoutDelegate callback)
    {
        return SetCountdownRepeat(1, seconds, callback);
    }

    /// <summary>Calls callback every interval seconds, count times; a negative count repeats until ClearTimer.</summary>
    public static int SetCountdownRepeat(int count, float interval, TimeoutDelegate callback)
    {
        if (callback == null || count == 0) return 0;
        EnsureRunner();
        Timer t = new Timer();
        t.id = s_NextId++;
        t.interval = Mathf.Max(0f, interval);
        t.next = Time.realtimeSinceStartup + t.interval;
        t.remaining = count;
        t.callback = callback;
        s_Timers.Add(t);
        return t.id;
    }

    public static void ClearTimer(int id)
    {
        s_Timers.RemoveAll(t => t.id == id);
    }

    /// <summary>Runs every timer that is due at now; called each frame by the hidden runner.</summary>
    public static void Tick(float now)
    {
        Timer[] due = s_Timers.FindAll(t => t.next <= now).ToArray();
        foreach (Timer t in due)
        {
            // A callback may have cleared this timer already.
            if (!s_Timers.Contains(t)) continue;
            if (t.remaining > 0 && --t.remaining == 0)
                s_Timers.Remove(t);
            else
                t.next = now + t.interval;
            try
            {
                t.callback();
            }
            catch (System.Exception ex)
            {
                Log.E("TimerUtil timer {0} failed: {1}", t.id, ex);
            }
        }
    }

    static void EnsureRunner()
    {
        if (s_Runner != null) return;
        GameObject go = new GameObject("TimerUtil");
        Object.DontDestroyOnLoad(go);
        s_Runner = go.AddComponent<Runner>();
    }
}
