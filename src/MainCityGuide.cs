/*
 * Hall guide that runs registered steps in step-number order. AddListener keeps waiting steps
 * sorted, Next starts a step or finishes the current one and moves on, and Show makes a step
 * current and calls its register action. The reached step number is saved in PlayerPrefs on every
 * change, so a new session resumes there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 大厅引导：各步骤（GuideItem）用 AddListener 登记，按步骤号依次进行。
/// schedule 是当前（或下一个要进行的）步骤号，存在 PlayerPrefs 里，走过的步骤不会再来。
/// </summary>
public class MainCityGuide : Singleton<MainCityGuide>
{
    private const string ScheduleKey = "GuideSchedule";

    private class Listener
    {
        public GuideItem Item;
        public Action Register;
    }

    /// <summary>
    /// 当前（或下一个要进行的）步骤号
    /// </summary>
    public int schedule;

    // 登记了、还没进行的步骤，按步骤号排序
    private List<Listener> m_lListeners = new List<Listener>();
    // 正在进行的步骤
    private GuideItem m_Current;
    // 上一步刚结束、下一步还没登记
    private bool m_bWaitNext;

    public MainCityGuide()
    {
        // Without a saved value, the guide starts at step 1.
        schedule = PlayerPrefs.GetInt(ScheduleKey, 1);
    }

    /// <summary>
    /// 登记步骤 item，轮到它时调用 register。上一步结束时正等着的就是它，就马上开始
    /// </summary>
    public void AddListener(GuideItem item, Action register)
    {
        // Registering the same item again replaces its earlier entry.
        RemoveListener(item);
        Listener listener = new Listener();
        listener.Item = item;
        listener.Register = register;
        int index = 0;
        // A new entry goes after any with an equal step number, so the list stays sorted.
        while (index < m_lListeners.Count && m_lListeners[index].Item.Key <= item.Key)
        {
            index++;
        }
        m_lListeners.Insert(index, listener);

        // A step registered after the previous one ended starts at once when it is the awaited
        // number.
        if (m_bWaitNext && item.Key == schedule)
        {
            Show(listener);
        }
    }

    /// <summary>
    /// 去掉步骤 item；它正在进行时手势也收起
    /// </summary>
    public void RemoveListener(GuideItem item)
    {
        m_lListeners.RemoveAll(l => l.Item == item);
        if (m_Current == item)
        {
            if (item != null)
            {
                item.ShowGesture(false);
            }
            m_Current = null;
        }
    }

    /// <summary>
    /// item 还没开始：开始它。item 正在进行：结束它，进行下一个登记了的步骤（还没登记就等它登记）
    /// </summary>
    public void Next(GuideItem item, Action onDone)
    {
        if (m_Current != item)
        {
            Listener listener = m_lListeners.Find(l => l.Item == item);
            if (listener != null)
            {
                Show(listener);
            }
        }
        else
        {
            item.ShowGesture(false);
            m_Current = null;
            SetSchedule(item.Key + 1);
            m_bWaitNext = true;
            // Unity's null check drops entries whose objects were destroyed before they are
            // searched.
            m_lListeners.RemoveAll(l => l.Item == null);
            // The first waiting step at or after the new schedule is shown, so gaps are skipped:
            // finishing step 2 with steps 4 and 5 registered shows step 4 and saves 4.
            Listener next = m_lListeners.Find(l => l.Item.Key >= schedule);
            if (next != null)
            {
                Show(next);
            }
        }
        if (onDone != null)
        {
            onDone();
        }
    }

    private void Show(Listener listener)
    {
        if (m_Current != null && m_Current != listener.Item)
        {
            m_Current.ShowGesture(false);
        }
        // A shown step leaves the waiting list, so it is not offered again.
        m_lListeners.Remove(listener);
        m_Current = listener.Item;
        m_bWaitNext = false;
        SetSchedule(listener.Item.Key);
        listener.Register();
    }

    private void SetSchedule(int key)
    {
        schedule = key;
        PlayerPrefs.SetInt(ScheduleKey, key);
    }
}
