using UnityEngine;

/// <summary>
/// 挂在 UI 特效上；特效被清除时调用 onEnd
/// </summary>
public class UIEffectAnchor : MonoBehaviour
{
    public delegate void OnEffectEnd();

    public OnEffectEnd onEnd;

    void OnDestroy()
    {
        if (onEnd != null)
        {
            onEnd();
            onEnd = null;
        }
    }
}
