// Stand-in for NGUI's UITweener: the base of the tweens (delay, duration, easing, once or loop).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// NGUI's UITweener also offers EaseIn, EaseOut, EaseInOut and BounceOut.
    /// </summary>
    public enum Method
    {
        Linear,
        BounceIn
    }

    /// <summary>
    /// This stub has no PingPong style, unlike NGUI's UITweener.
    /// </summary>
    public enum Style
    {
        Once,
        Loop
    }

    [HideInInspector] public Method method = Method.Linear;
    [HideInInspector] public Style style = Style.Once;
    [HideInInspector] public float delay = 0f;
    [HideInInspector] public float duration = 1f;

    bool mStarted = false;
    float mStartTime = 0f;
    float mDirection = 1f;
    float mFactor = 0f;

    protected virtual void Start()
    {
        Update();
    }

    // As NGUI's default, the tween runs on unscaled time.
    void Update()
    {
        float time = Time.unscaledTime;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime) return;

        mFactor += mDirection * (duration > 0f ? Time.unscaledDeltaTime / duration : 1000f);
        if (style == Style.Loop && mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor);

        // A finished Once tween here only disables itself, while NGUI's tweener would also run its
        // onFinished delegates.
        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor);
            enabled = false;
        }
        else Sample(mFactor);
    }

    private void Sample(float factor)
    {
        float val = Mathf.Clamp01(factor);
        if (method == Method.BounceIn)
        {
            if (val < 0.363636f) val = 7.5685f * val * val;
            else if (val < 0.727272f) val = 7.5625f * (val -= 0.545454f) * val + 0.75f;
            else if (val < 0.90909f) val = 7.5625f * (val -= 0.818181f) * val + 0.9375f;
            else val = 7.5625f * (val -= 0.9545454f) * val + 0.984375f;
        }
        OnUpdate(val);
    }

    public void Play() { PlayForward(); }

    public void PlayForward() { Play(1f); }

    public void PlayReverse() { Play(-1f); }

    private void Play(float direction)
    {
        mDirection = direction;
        enabled = true;
        Update();
    }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor);
    }

    protected abstract void OnUpdate(float factor);
}
