/*
 * Keeps a static pointer to the enabled instance and shows or hides the backdrop object through
 * SystemSetBg and PowerReady.
 */
using UnityEngine;

/// <summary>
/// 模糊背景：打开菜单或面板时显示在后面的遮罩。
/// </summary>
public class FuzzyScript : MonoBehaviour
{
    public static FuzzyScript instance;

    public GameObject obj;      //模糊背景

    void OnEnable()
    {
        instance = this;
    }

    void OnDisable()
    {
        // Clears the pointer only when it still refers to this object, so disabling an older copy
        // leaves a newer one in place.
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// 打开系统菜单：显示模糊背景。
    /// </summary>
    public void SystemSetBg()
    {
        obj.SetActive(true);
    }

    /// <summary>
    /// 体力够了，继续：收起模糊背景。
    /// </summary>
    public void PowerReady()
    {
        obj.SetActive(false);
    }
}
