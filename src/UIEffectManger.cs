/*
 * Spawns UI effect prefabs from Resources under given anchors and tracks them, so ClearEffect can
 * destroy them all at once. Each destroy runs the effect's onEnd through UIEffectAnchor.
 */
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// UI 特效管理：在锚点下创建特效，ClearEffect 清除创建过的全部特效
/// </summary>
public class UIEffectManger : Singleton<UIEffectManger>
{
    private List<UIEffectAnchor> m_lEffects = new List<UIEffectAnchor>();

    /// <summary>
    /// 在 anchor 下创建 effectPath（Resources 路径）的特效，返回它的 UIEffectAnchor
    /// </summary>
    public UIEffectAnchor SetEffectAnchor(GameObject anchor, string effectPath)
    {
        GameObject prefab = Resources.Load(effectPath) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("UIEffectManger: no effect " + effectPath);
            return null;
        }
        GameObject obj = NGUITools.AddChild(anchor, prefab);
        UIEffectAnchor effect = obj.GetComponent<UIEffectAnchor>();
        // Every tracked effect gets an anchor component for onEnd, even when the prefab lacks one.
        if (effect == null)
        {
            effect = obj.AddComponent<UIEffectAnchor>();
        }
        m_lEffects.Add(effect);
        return effect;
    }

    /// <summary>
    /// 清除所有创建过的特效
    /// </summary>
    public void ClearEffect()
    {
        foreach (UIEffectAnchor effect in m_lEffects)
        {
            // Effects already destroyed elsewhere compare equal to null and are skipped.
            if (effect != null)
            {
                Object.Destroy(effect.gameObject);
            }
        }
        m_lEffects.Clear();
    }
}
