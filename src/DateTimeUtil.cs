using System;

/// <summary>
/// Server-time helpers. Server timestamps are whole seconds since 1970-01-01 UTC, as
/// NetMgr.ServerTime counts them. GetServerTime and GetCurrentServerUTCTime give UTC DateTimes, so
/// they can be subtracted from each other; GetTime gives the device's local time for display.
/// </summary>
public static class DateTimeUtil
{
    static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>The current server time in seconds; NetMgr's clock unless replaced (tests).</summary>
    public static Func<long> ServerNow = () => (long)NetMgr.Instance.ServerTime;

    /// <summary>A timestamp in seconds as UTC time; empty or non-numeric text gives 1970-01-01.</summary>
    public static DateTime GetServerTime(string seconds)
    {
        return Epoch.AddSeconds(ParseSeconds(seconds));
    }

    /// <summary>A timestamp in seconds as the device's local time.</summary>
    public static DateTime GetTime(string seconds)
    {
        return GetServerTime(seconds).ToLocalTime();
    }

    public static DateTime GetCurrentServerUTCTime()
    {
        return Epoch.AddSeconds(ServerNow());
    }

    /// <summary>The current server time as a timestamp in seconds.</summary>
    public static long NowtoUTP()
    {
        return ServerNow();
    }

    /// <summary>Seconds from time to now: positive once time has passed, negative before it.</summary>
    public static long GetTimeSpanSeconds(long time, long now)
    {
        return now - time;
    }

    public static long GetTimeSpanSeconds(long time)
    {
        return GetTimeSpanSeconds(time, ServerNow());
    }

    /// <summary>The span from start to end as "HH:MM:SS", or "nD HH:MM:SS" from one day on; never negative.</summary>
    public static string GetTimeSpan(long start, long end)
    {
        return FormatSeconds(end - start);
    }

    /// <summary>The time passed since time, as GetTimeSpan(time, now).</summary>
    public static string GetTimeSpan(long time)
    {
        return GetTimeSpan(time, ServerNow());
    }

    public static string FormatSeconds(long seconds)
    {
        if (seconds < 0) seconds = 0;
        long day = seconds / 86400;
        long hour = seconds % 86400 / 3600;
        long minute = seconds % 3600 / 60;
        long second = seconds % 60;
        if (day > 0)
            return string.Format("{0}D {1:D2}:{2:D2}:{3:D2}", day, hour, minute, second);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
    }

    static long ParseSeconds(string seconds)
    {
        long value;
        if (string.IsNullOrEmpty(seconds) || !long.TryParse(seconds.Trim(), out value)) return 0;
        return value;
    }
}
