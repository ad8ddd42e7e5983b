/*
 * Clamps the object's local x and y into the box between min and max after each frame's movement,
 * and leaves z untouched.
 */
using UnityEngine;

/// <summary>
/// 拖动限制：开着的时候把所在物体的位置（x、y）限制在 min 和 max 之间。有面板打开时关掉。
/// </summary>
public class UILimitDrag : MonoBehaviour
{
    public Vector3 min;
    public Vector3 max;

    void LateUpdate()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Clamp(pos.x, min.x, max.x);
        pos.y = Mathf.Clamp(pos.y, min.y, max.y);
        transform.localPosition = pos;
    }
}
