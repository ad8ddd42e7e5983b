using System;
using UnityEngine;

/// <summary>
/// 大厅引导的一步：Key 是步骤号。轮到这一步时（Register）显示手势，Next 交给 MainCityGuide 走下一步。
/// </summary>
public class GuideItem : MonoBehaviour
{
    /// <summary>步骤号</summary>
    public int Key;
    /// <summary>这一步是否显示手势</summary>
    public bool HasGesture = true;
    /// <summary>手势</summary>
    public GameObject Gesture;

    protected void Awake()
    {
        ShowGesture(false);
    }

    /// <summary>
    /// 轮到这一步：显示手势
    /// </summary>
    public void Register()
    {
        ShowGesture(HasGesture);
    }

    /// <summary>
    /// 从引导中去掉这一步
    /// </summary>
    public void UnRegister()
    {
        MainCityGuide.Instance.RemoveListener(this);
    }

    /// <summary>
    /// 这一步还没开始时开始这一步；正在进行时结束它并开始下一步。之后调用 onDone（可为 null）
    /// </summary>
    public void Next(Action onDone)
    {
        MainCityGuide.Instance.Next(this, onDone);
    }

    /// <summary>
    /// 显示或隐藏手势
    /// </summary>
    public void ShowGesture(bool show)
    {
        if (Gesture != null)
        {
            Gesture.SetActive(show);
        }
    }
}
