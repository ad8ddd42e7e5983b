/*
 * Handles the prop slots beneath this object. It finds a slot by name at any depth to anchor a
 * selection effect, refreshes counts through a child UIPropManager, and charges gold when a prop
 * is paid for directly. Awake sets the static instance, and OnDestroy clears it only while it
 * still points here.
 */
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 游戏里的道具按钮（道具格 "Tool1".."Tool9" 在它下面）。
/// </summary>
public class PropsButton : MonoBehaviour
{
    public static PropsButton instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        // Keeps a newer instance's reference intact when an older object is destroyed.
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// 在名为 toolName 的道具格上播放点击（选中）特效。
    /// </summary>
    public void ShowClickEffect(string toolName)
    {
        Transform tool = FindTool(transform, toolName);
        if (tool == null)
        {
            // An unknown slot name does nothing.
            return;
        }
        Singleton<UIEffectManger>.Instance.SetEffectAnchor(tool.gameObject, "Effect/efc_12_ui_mubiaoguan");
    }

    /// <summary>
    /// 买到道具后刷新道具格的数量。
    /// </summary>
    public void UsedPropsTools()
    {
        UIPropManager props = GetComponentInChildren<UIPropManager>();
        if (props != null)
        {
            props.UpdateProps();
        }
    }

    /// <summary>
    /// 没有道具时直接付金币：够就扣 gold 金币，不够就弹出金币不足。
    /// </summary>
    public void IsPayShow(int gold)
    {
        // Equal gold is enough; for example, 100 gold pays a price of 100 and leaves 0.
        if (Singleton<PlayerPropMgr>.Instance.Gold >= gold)
        {
            Singleton<PlayerPropMgr>.Instance.Gold -= gold;
            return;
        }
        GameHallSceneCtrl.Instance.OpenLackGold();
    }

    private Transform FindTool(Transform parent, string toolName)
    {
        // Searches depth-first and returns the first match in child order; the root object itself
        // is never compared.
        foreach (Transform child in parent)
        {
            if (child.name == toolName)
            {
                return child;
            }
            Transform found = FindTool(child, toolName);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
