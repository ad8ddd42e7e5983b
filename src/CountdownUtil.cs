using UnityEngine;
using System;
/// <summary>
/// 倒计时工具，结束时调用回调
/// </summary>
public class CountdownUtil : MonoBehaviour
{
    public delegate void OnEndtime();
    public static CountdownUtil Instance;//单例
    public OnEndtime EndTime;

    private double LastTime = 0;//最后入场时间
    private UILabel label;//倒计时文本Label
    private bool StartTime = false; //是否开始计时
    /// <summary>
    /// 时间显示类型
    /// </summary>
    public enum TimeType
    {
        type1,//00:00:00
        type2,//3天20小时50分01秒
    }
    public TimeType type = TimeType.type1;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        label = this.GetComponent<UILabel>();
    }

    //计时逻辑 转化时间结构
    void Update()
    {
        // Waits until Start has found the UILabel and StartCountdown has been called.
        if (label == null || !StartTime) return;
        LastTime -= Time.deltaTime;

        // Below zero the text stays at zero.
        TimeSpan ts = TimeSpan.FromSeconds(Math.Max(LastTime, 0));

        switch (type)
        {
            // "hh:mm:ss", the hours counted in full, so a day and an hour is "25:00:00".
            case TimeType.type1: label.text = string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds); break;
            case TimeType.type2: label.text = TypeA_Time(ts); break;
        }

        // EndTime fires once and is cleared; with no callback set, the countdown keeps running and
        // shows zero.
        if (ts.TotalSeconds <= 0 && EndTime != null)
        {
            EndTime();
            EndTime = null;
            StopCountdown();
        }
    }

    /// <summary>
    /// 开始计时
    /// </summary>
    /// <param name="time">时间秒</param>
    public void StartCountdown(long time, TimeType type)
    {
        this.type = type;
        // Each call restarts from the given seconds; EndTime is left as it was, so set it again
        // after it has fired.
        LastTime = time;
        StartTime = true;
    }

    public void StopCountdown()
    {
        StartTime = false;
    }

    /// <summary>
    /// 显示时间  类型2
    /// </summary>
    /// <param name="ts"></param>
    /// <returns></returns>
    private string TypeA_Time(TimeSpan ts)
    {
        // Word 323 is a format string taking days, hours, minutes and seconds as {0}..{3}.
        return string.Format(NorberoEngine.Singleton<WordTool>.Instance.GetWord(323), ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
    }
}
