/*
 * Slides an object linearly between two local positions over duration seconds, then fires a
 * one-shot callback.
 */
using UnityEngine;

/// <summary>
/// 窗口的进出动画：StartTween(false) 从当前位置移到 to（显示），StartTween(true) 移回 from（收起）。
/// </summary>
public class TweenPosTool : MonoBehaviour
{
    public delegate void FinishDelegate();

    /// <summary>
    /// 动画结束时调用一次，调用后清掉。
    /// </summary>
    public FinishDelegate OnFinish;

    public Vector3 from;            //收起时的位置
    public Vector3 to;              //显示时的位置
    public float duration = 0.3f;

    private Vector3 m_StartPos;
    private Vector3 m_EndPos;
    private float m_Elapsed;
    private bool m_bRunning = false;

    public void StartTween(bool reverse)
    {
        gameObject.SetActive(true);
        // Starting from the current position lets a reverse requested mid-slide continue from
        // where the object is, without jumping to the other end.
        m_StartPos = transform.localPosition;
        m_EndPos = reverse ? from : to;
        m_Elapsed = 0;
        m_bRunning = true;
    }

    void Update()
    {
        if (!m_bRunning)
        {
            return;
        }
        m_Elapsed += Time.deltaTime;
        // A duration of 0 or less finishes on the first Update.
        float t = duration > 0 ? Mathf.Clamp01(m_Elapsed / duration) : 1f;
        transform.localPosition = Vector3.Lerp(m_StartPos, m_EndPos, t);
        if (t >= 1f)
        {
            m_bRunning = false;
            FinishDelegate finish = OnFinish;
            // Cleared before the call, so the callback may set a new OnFinish and start another
            // tween without it being wiped.
            OnFinish = null;
            if (finish != null)
            {
                finish();
            }
        }
    }
}
