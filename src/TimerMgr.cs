/*
 * Runs frame-driven callbacks. AddTimer converts a delay, an interval and a duration into integer
 * units of 1/100000 s and stores them under a new id. Update advances every timer by
 * Time.deltaTime, calls its action when due, and drops the timer when the action returns false or
 * its duration has passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimerMgr : MonoBehaviour
{
    private struct TimerInfo
    {
        public ulong delayed;
        public ulong interval;
        public ulong duration;

        public ulong time;
        public ulong count;

        public System.Func<bool> action;
    }
    /// <summary>
    /// 计时器队列
    /// </summary>
    private Dictionary<int, TimerInfo> timerDictionary;

    private List<int> timerInts;

    static TimerMgr m_Instance;
    public static TimerMgr Instance
    {
        get { return m_Instance; }
    }

    private int count;

    void Awake()
    {
        m_Instance = this;
        count = 1;
        timerDictionary = new Dictionary<int, TimerInfo>();
    }

    protected void Update()
    {
        // Keys are copied first because actions may remove timers during the loop; ids removed
        // earlier in the same pass are skipped.
        timerInts = new List<int>(timerDictionary.Keys);
        for (int i = 0; i < timerInts.Count; i++)
        {
            // 遍历过程中可能会被之前处理删除
            if (!timerDictionary.ContainsKey(timerInts[i])) continue;

            var info = timerDictionary[timerInts[i]];

            // 不处理延迟计时器
            if (info.time >= info.delayed)
            {
                // With interval 0 this fires on every frame after the delay. Otherwise it fires on
                // the first due frame, then whenever time - delayed reaches interval * (count -
                // 1). Example: delay 10 s and interval 10 s fire at 10, 20 and 30 s.
                if (info.interval == 0 || info.count == 1 || (info.interval != 0 && ((info.time - info.delayed) >= info.interval * (info.count - 1))))
                {
                    bool isTimerActive = info.action();
                    if (!isTimerActive)
                    {
                        // 不活动的计时器，删除
                        RemoveTimer(timerInts[i]);
                        continue;
                    }
                    else if (info.interval != 0)
                    {
                        info.count++;
                    }
                }
            }

            // 计时器达到持续时间
            if (info.duration != 0 && info.time >= info.duration)
            {
                // Duration counts from AddTimer and includes the delay; 0 means the timer never
                // expires.
                RemoveTimer(timerInts[i]);
                continue;
            }

            // Time advances after the checks, so a timer with no delay fires in its first Update.
            info.time += (ulong)(Time.deltaTime * (ulong)100000);

            // TimerInfo is a struct, so the changed copy has to be written back.
            timerDictionary[timerInts[i]] = info;
        }
    }

    /// <summary>
    /// A null action returns 0, which is never a real id, because count starts at 1 and is raised
    /// before each use.
    /// </summary>
    public int AddTimer(System.Func<bool> action, float delayed = 0, float interval = 0, float duration = 0)
    {
        if (action == null)
        {
            return 0;
        }

        count++;

        TimerInfo info = new TimerInfo();

        info.delayed = (ulong)(delayed * (ulong)100000);
        info.duration = (ulong)(duration * (ulong)100000);
        info.interval = (ulong)(interval * (ulong)100000);
        info.count = 1;
        info.action = action;

        timerDictionary[count] = info;

        return count;
    }

    /// <summary>
    /// Unknown ids are ignored, so removing the same timer twice does nothing.
    /// </summary>
    public void RemoveTimer(int timerId)
    {
        if (timerDictionary.ContainsKey(timerId))
        {
            timerDictionary.Remove(timerId);
        }
    }
}
