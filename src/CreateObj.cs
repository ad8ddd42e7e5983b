/*
 * Instantiates a prefab from a Resources path under a given parent. When the path loads no
 * GameObject, it logs an error and returns null.
 */
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 按 Resources 路径创建预设的实例
/// </summary>
public class CreateObj : Singleton<CreateObj>
{
    /// <summary>
    /// 加载 resourcesPath 的预设，实例化为 parent 的子物体，保留预设自己的本地位置、旋转和缩放
    /// </summary>
    public GameObject CreateObjByString(Transform parent, string resourcesPath)
    {
        GameObject prefab = Resources.Load(resourcesPath) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("CreateObj: no prefab " + resourcesPath);
            return null;
        }
        GameObject obj = Object.Instantiate(prefab);
        Transform t = obj.transform;
        // Assigning parent keeps the world pose and so changes the local values; the next three
        // lines restore the prefab's own local ones.
        t.parent = parent;
        t.localPosition = prefab.transform.localPosition;
        t.localRotation = prefab.transform.localRotation;
        t.localScale = prefab.transform.localScale;
        return obj;
    }
}
