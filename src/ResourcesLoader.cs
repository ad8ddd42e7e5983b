/*
 * Loads Unity assets from Resources and caches each successful load under its type and path, so
 * later requests get the same ResourceObject. Both AddWaitLoadResource overloads end in Load. The
 * first runs it at once and calls back before returning. The second waits one frame in a coroutine
 * on the host. Load drops a leading res/ before asking Resources, but the cache key keeps the path
 * as given.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 资源加载：路径写作 "res/..."，去掉 "res/" 后从 Resources 加载；加载过的资源按类型和路径留下。
/// </summary>
public class ResourcesLoader : Singleton<ResourcesLoader>
{
    public delegate void LoadSuccessHandler(ResourceObject ro);

    private const string ResPrefix = "res/";

    /// <summary>
    /// Keyed by GetKey's type:path string, and only successful loads are stored.
    /// </summary>
    private Dictionary<string, ResourceObject> m_dLoaded = new Dictionary<string, ResourceObject>();

    /// <summary>
    /// 这个资源是否已经加载过
    /// </summary>
    public bool IsHave(string resType, string path, object param)
    {
        // True only after a successful Load for the same type and path, because failed loads leave
        // no entry.
        return m_dLoaded.ContainsKey(GetKey(resType, path));
    }

    /// <summary>
    /// 加载资源，加载完成后调用 onLoaded（可为 null）
    /// </summary>
    public void AddWaitLoadResource(string resType, int priority, string path, object param, LoadSuccessHandler onLoaded)
    {
        ResourceObject ro = Load(resType, path);
        if (onLoaded != null)
        {
            onLoaded(ro);
        }
    }

    /// <summary>
    /// 由 host 的协程加载，在之后的一帧调用 onLoaded；host 为 null 时同上面立即加载
    /// </summary>
    public void AddWaitLoadResource(MonoBehaviour host, string resType, int priority, string path, object param, LoadSuccessHandler onLoaded)
    {
        if (host == null)
        {
            AddWaitLoadResource(resType, priority, path, param, onLoaded);
            return;
        }
        // The coroutine runs on host, so if host is destroyed or deactivated before the next
        // frame, neither the load nor the callback happens.
        host.StartCoroutine(LoadLater(resType, path, onLoaded));
    }

    private IEnumerator LoadLater(string resType, string path, LoadSuccessHandler onLoaded)
    {
        yield return null;
        ResourceObject ro = Load(resType, path);
        if (onLoaded != null)
        {
            onLoaded(ro);
        }
    }

    private ResourceObject Load(string resType, string path)
    {
        string key = GetKey(resType, path);
        ResourceObject ro;
        if (m_dLoaded.TryGetValue(key, out ro))
        {
            return ro;
        }
        ro = new ResourceObject();
        ro.ResObject = Resources.Load(GetResourcesPath(path));
        // Callers still receive a non-null ResourceObject, but its ResObject is null.
        if (ro.ResObject == null)
        {
            // 加载失败的不留下，下次再加载
            Debug.LogError("ResourcesLoader: cannot load " + resType + " " + path);
            return ro;
        }
        m_dLoaded.Add(key, ro);
        return ro;
    }

    private static string GetKey(string resType, string path)
    {
        // Example: ("Animation", "res/role/a") gives "Animation:res/role/a", so "res/role/a" and
        // "role/a" make two keys for one asset.
        return resType + ":" + path;
    }

    private static string GetResourcesPath(string path)
    {
        // Example: "res/ui/icon" becomes "ui/icon", and a path without the prefix is passed
        // unchanged.
        if (path.StartsWith(ResPrefix))
        {
            return path.Substring(ResPrefix.Length);
        }
        return path;
    }
}
