using UnityEngine;
using NorberoEngine;

/// <summary>
/// 通用工具
/// </summary>
public class Utils
{
    /// <summary>
    /// 加载名为 name 的预设（Resources 路径）并实例化到 parent 下
    /// </summary>
    public static GameObject LoadPrefab(string name, Transform parent)
    {
        return Singleton<CreateObj>.Instance.CreateObjByString(parent, name);
    }
}
