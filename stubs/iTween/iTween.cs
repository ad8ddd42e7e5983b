// Stand-in for the iTween plug-in: RotateAdd as a component that turns its object, eased, then calls oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeInQuart,
        easeOutQuart,
        easeInOutQuart,
        easeInQuint,
        easeOutQuint,
        easeInOutQuint,
        easeInSine,
        easeOutSine,
        easeInOutSine,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeInCirc,
        easeOutCirc,
        easeInOutCirc,
        linear,
        spring,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic
    }

    private Vector3 amount;
    private float time = 1f;
    private float delay;
    private EaseType easeType = EaseType.easeOutExpo;
    private Space space = Space.Self;
    private bool ignoreTimeScale;
    private string onComplete;
    private GameObject onCompleteTarget;
    private object onCompleteParams;

    private float runningTime;
    private float lastEased;
    private bool isRunning;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2) table.Add(args[i], args[i + 1]);
        return table;
    }

    /// <summary>Turns target by "amount" (or "x"/"y"/"z") degrees over "time" seconds.</summary>
    public static void RotateAdd(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        if (args.Contains("amount"))
        {
            tween.amount = (Vector3)args["amount"];
        }
        else
        {
            if (args.Contains("x")) tween.amount.x = ToFloat(args["x"]);
            if (args.Contains("y")) tween.amount.y = ToFloat(args["y"]);
            if (args.Contains("z")) tween.amount.z = ToFloat(args["z"]);
        }
        if (args.Contains("time")) tween.time = ToFloat(args["time"]);
        if (args.Contains("delay")) tween.delay = ToFloat(args["delay"]);
        if (args.Contains("easetype"))
        {
            object e = args["easetype"];
            tween.easeType = e is EaseType ? (EaseType)e : (EaseType)Enum.Parse(typeof(EaseType), e.ToString(), true);
        }
        if (args.Contains("space")) tween.space = (Space)args["space"];
        if (args.Contains("ignoretimescale")) tween.ignoreTimeScale = (bool)args["ignoretimescale"];
        if (args.Contains("oncomplete")) tween.onComplete = (string)args["oncomplete"];
        tween.onCompleteTarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
        if (args.Contains("oncompleteparams")) tween.onCompleteParams = args["oncompleteparams"];
    }

    private static float ToFloat(object o)
    {
        return Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture);
    }

    void Start()
    {
        isRunning = delay <= 0f;
    }

    void Update()
    {
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!isRunning)
        {
            delay -= dt;
            if (delay > 0f) return;
            isRunning = true;
            dt = -delay;
        }
        runningTime += dt;
        float percentage = time > 0f ? Mathf.Clamp01(runningTime / time) : 1f;
        float eased = Ease(easeType, percentage);
        transform.Rotate(amount * (eased - lastEased), space);
        lastEased = eased;
        if (percentage >= 1f)
        {
            isRunning = false;
            enabled = false;
            if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
            {
                if (onCompleteParams != null)
                    onCompleteTarget.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
                else
                    onCompleteTarget.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
            }
            Destroy(this);
        }
    }

    /// <summary>The eased share (0 at the start, 1 at the end) of the way at percentage t.</summary>
    internal static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return -t * (t - 2f);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutCubic: { float u = t - 1f; return u * u * u + 1f; }
            case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : (t - 1f) * (2f * t - 2f) * (2f * t - 2f) + 1f;
            case EaseType.easeInQuart: return t * t * t * t;
            case EaseType.easeOutQuart: { float u = t - 1f; return 1f - u * u * u * u; }
            case EaseType.easeInOutQuart: { if (t < 0.5f) return 8f * t * t * t * t; float u = t - 1f; return 1f - 8f * u * u * u * u; }
            case EaseType.easeInQuint: return t * t * t * t * t;
            case EaseType.easeOutQuint: { float u = t - 1f; return u * u * u * u * u + 1f; }
            case EaseType.easeInOutQuint: { if (t < 0.5f) return 16f * t * t * t * t * t; float u = t - 1f; return 1f + 16f * u * u * u * u * u; }
            case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
            case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
            case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
            case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInOutExpo:
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
            case EaseType.easeInCirc: return 1f - Mathf.Sqrt(1f - t * t);
            case EaseType.easeOutCirc: { float u = t - 1f; return Mathf.Sqrt(1f - u * u); }
            case EaseType.easeInOutCirc:
                return t < 0.5f ? 0.5f * (1f - Mathf.Sqrt(1f - 4f * t * t)) : 0.5f * (Mathf.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
            case EaseType.spring:
                return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
            case EaseType.easeInBounce: return 1f - BounceOut(1f - t);
            case EaseType.easeOutBounce: return BounceOut(t);
            case EaseType.easeInOutBounce: return t < 0.5f ? 0.5f * (1f - BounceOut(1f - 2f * t)) : 0.5f * BounceOut(2f * t - 1f) + 0.5f;
            case EaseType.easeInBack: { const float s = 1.70158f; return t * t * ((s + 1f) * t - s); }
            case EaseType.easeOutBack: { const float s = 1.70158f; float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
            case EaseType.easeInOutBack:
            {
                const float s = 1.70158f * 1.525f;
                if (t < 0.5f) { float u = 2f * t; return 0.5f * (u * u * ((s + 1f) * u - s)); }
                float v = 2f * t - 2f;
                return 0.5f * (v * v * ((s + 1f) * v + s) + 2f);
            }
            case EaseType.easeInElastic:
                if (t <= 0f || t >= 1f) return t;
                return -Mathf.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1.075f) * (2f * Mathf.PI) / 0.3f);
            case EaseType.easeOutElastic:
                if (t <= 0f || t >= 1f) return t;
                return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
            case EaseType.easeInOutElastic:
                if (t <= 0f || t >= 1f) return t;
                if (t < 0.5f) return -0.5f * Mathf.Pow(2f, 20f * t - 10f) * Mathf.Sin((20f * t - 11.125f) * (2f * Mathf.PI) / 4.5f);
                return 0.5f * Mathf.Pow(2f, -20f * t + 10f) * Mathf.Sin((20f * t - 11.125f) * (2f * Mathf.PI) / 4.5f) + 1f;
            default:
                return t;
        }
    }

    private static float BounceOut(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
}
