/*
 * Pins each test to a known clock by replacing the static DateTimeUtil.ServerNow delegate, then
 * restores the saved one in Dispose, which xUnit calls after every test, so a fake clock never
 * leaks into later tests.
 */
using System;
using UnityEngine;
using Xunit;

// Tests for the rules of server-time arithmetic (DateTimeUtil) and the time text
// (UnityEngineExtends.Convert_time).
public class HelpersTests : IDisposable
{
    readonly Func<long> _savedNow = DateTimeUtil.ServerNow;

    public void Dispose()
    {
        DateTimeUtil.ServerNow = _savedNow;
    }

    [Fact]
    public void ServerTimestampsAreUtcSecondsSince1970()
    {
        // 86461 seconds is one day plus 61 seconds, so the result is 00:01:01 on the second day of
        // 1970.
        DateTime t = DateTimeUtil.GetServerTime("86461");
        Assert.Equal(new DateTime(1970, 1, 2, 0, 1, 1), t);
        Assert.Equal(DateTimeKind.Utc, t.Kind);
        // Empty or unparsable text gives the epoch itself instead of throwing.
        Assert.Equal(new DateTime(1970, 1, 1), DateTimeUtil.GetServerTime(""));
        Assert.Equal(new DateTime(1970, 1, 1), DateTimeUtil.GetServerTime("not a number"));
        Assert.Equal(DateTimeUtil.GetServerTime("1500000000").ToLocalTime(), DateTimeUtil.GetTime("1500000000"));
    }

    [Fact]
    public void NowComesFromTheServerClock()
    {
        DateTimeUtil.ServerNow = () => 1500000000L;
        Assert.Equal(1500000000L, DateTimeUtil.NowtoUTP());
        Assert.Equal(DateTimeUtil.GetServerTime("1500000000"), DateTimeUtil.GetCurrentServerUTCTime());
        // An end time 90 s from now: the span is -90 (still ahead), 40 s ago: +40.
        Assert.Equal(-90L, DateTimeUtil.GetTimeSpanSeconds(1500000090L));
        Assert.Equal(40L, DateTimeUtil.GetTimeSpanSeconds(1499999960L));
        Assert.Equal(25L, DateTimeUtil.GetTimeSpanSeconds(100L, 125L));
        // Elapsed since a logout one hour, one minute and five seconds ago.
        Assert.Equal("01:01:05", DateTimeUtil.GetTimeSpan(1500000000L - 3665));
        // With the clock at 1500000000, a difference of exactly 3600 shows that GetTimeStamp(true)
        // returns the server clock's seconds.
        Assert.Equal(3600L, UnityEngineExtends.GetTimeStamp(true) - (1500000000L - 3600));
    }

    [Fact]
    public void SpansFormatAsHoursMinutesSecondsWithDaysFromOneDayOn()
    {
        Assert.Equal("00:00:00", DateTimeUtil.GetTimeSpan(10L, 10L));
        // A start after the end gives zero, not a negative span.
        Assert.Equal("00:00:00", DateTimeUtil.GetTimeSpan(20L, 10L));
        Assert.Equal("08:00:00", DateTimeUtil.GetTimeSpan(0L, 28800L));
        Assert.Equal("23:59:59", DateTimeUtil.GetTimeSpan(0L, 86399L));
        Assert.Equal("1D 00:00:00", DateTimeUtil.GetTimeSpan(0L, 86400L));
        Assert.Equal("2D 03:04:05", DateTimeUtil.GetTimeSpan(0L, 2 * 86400L + 3 * 3600 + 4 * 60 + 5));
    }

    [Fact]
    public void ConvertTimeFormatsSecondsAndFillsTheLabel()
    {
        Assert.Equal("00:00:59", 59.Convert_time());
        Assert.Equal("00:01:00", 60.Convert_time());
        Assert.Equal("01:00:00", 3600.Convert_time());
        Assert.Equal("00:00:00", (-5).Convert_time());
        // 90001 seconds is 86400 + 3600 + 1, which is one day, one hour and one second.
        Assert.Equal("1D 01:00:01", 90001.Convert_time());
        Assert.Equal("00:02:03", UnityEngineExtends.Convert_time(123));
        UILabel label = new GameObject("lbl").AddComponent<UILabel>();
        // 7322 is 2·3600 + 2·60 + 2. The text is both returned and written to the label.
        string text = UnityEngineExtends.Convert_time(7322, label);
        Assert.Equal("02:02:02", text);
        Assert.Equal("02:02:02", label.text);
        UnityEngineExtends.Convert_time(5, null); // no label: nothing to fill, no error
    }
}
