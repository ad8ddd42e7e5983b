/*
 * Gives each screen its own cache of loaded resources: GetResourceOfAssetPath loads a path from
 * Resources once and returns the same ResourceObject on later calls, and ReleaseScreen empties the
 * cache when the screen is left.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 画面（场景）的基类：ScreenManager 进入画面时调用 ScreenStart，离开时调用 ReleaseScreen。
/// 画面用到的资源按路径取一次后留在画面上。
/// </summary>
public class BaseScreen : MonoBehaviour
{
    private Dictionary<string, ResourceObject> m_dResources = new Dictionary<string, ResourceObject>();

    public virtual void ScreenStart()
    {
    }

    public virtual void ReleaseScreen()
    {
        m_dResources.Clear();
    }

    /// <summary>
    /// 路径 assetPath（"res/..." 形式，res/ 之后是 Resources 下的路径）的资源；找不到时 ResObject 为 null
    /// </summary>
    public ResourceObject GetResourceOfAssetPath(string assetPath)
    {
        ResourceObject ro;
        if (!m_dResources.TryGetValue(assetPath, out ro))
        {
            // "res/ui/icon" loads "ui/icon"; a path without the prefix is used unchanged.
            string path = assetPath.StartsWith("res/") ? assetPath.Substring(4) : assetPath;
            ro = new ResourceObject();
            ro.ResObject = Resources.Load(path);
            if (ro.ResObject == null)
            {
                Debug.LogError("BaseScreen: no resource " + assetPath);
            }
            // Failed loads are cached too, so the error is logged once and later calls return the
            // same object with a null ResObject.
            m_dResources.Add(assetPath, ro);
        }
        return ro;
    }
}
