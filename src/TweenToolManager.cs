using UnityEngine;

/// <summary>
/// 动画工具。
/// </summary>
public class TweenToolManager
{
    /// <summary>
    /// 取物体上的 T 组件，没有就加一个。
    /// </summary>
    public static T Get<T>(GameObject go) where T : Component
    {
        T t = go.GetComponent<T>();
        if (t == null)
        {
            t = go.AddComponent<T>();
        }
        return t;
    }
}
