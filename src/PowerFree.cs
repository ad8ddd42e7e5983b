/*
 * Reports the remaining unlimited-stamina time from an end moment saved as text under
 * PowerFreeTime. Both properties derive it from TimeLeft, which treats a missing or unparsable
 * value as zero.
 */
using System;
using UnityEngine;

/// <summary>
/// 无限体力：到 PlayerPrefs "PowerFreeTime" 记下的时刻为止体力不限
/// </summary>
public class PowerFree
{
    public static PowerFree instance = new PowerFree();

    private const string FreeKey = "PowerFreeTime";

    /// <summary>
    /// 无限体力还剩的分钟数（不足一分钟算一分钟），没有时为 0
    /// </summary>
    public int GetFreeNum
    {
        get
        {
            TimeSpan left = TimeLeft();
            // For example, 2 min 10 s left gives 3, and a past end time gives 0.
            return left > TimeSpan.Zero ? (int)Math.Ceiling(left.TotalMinutes) : 0;
        }
    }

    /// <summary>
    /// 无限体力还剩的时间 "mm:ss"
    /// </summary>
    public string TimeLabel
    {
        get
        {
            TimeSpan left = TimeLeft();
            if (left < TimeSpan.Zero)
            {
                left = TimeSpan.Zero;
            }
            // Uses whole total minutes, so 75 minutes shows "75:00" rather than rolling into
            // hours.
            return ((int)left.TotalMinutes).ToString("00") + ":" + left.Seconds.ToString("00");
        }
    }

    private TimeSpan TimeLeft()
    {
        DateTime end;
        if (!DateTime.TryParse(PlayerPrefs.GetString(FreeKey, string.Empty), out end))
        {
            return TimeSpan.Zero;
        }
        return end - DateTime.Now;
    }
}
