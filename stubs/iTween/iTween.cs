// Stand-in for the iTween plug-in: RotateAdd as a component that turns its object, eased, then calls oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only one ease type exists here, and it is also the default; iTween itself defines many.
    /// </summary>
    public enum EaseType
    {
        easeOutQuart
    }

    private Vector3 amount;
    private float time = 1f;
    private EaseType easeType;
    private string onComplete;
    private GameObject onCompleteTarget;
    private object onCompleteParams;

    private float runningTime;
    private float lastEased;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length - 1; i += 2) table.Add(args[i], args[i + 1]);
        return table;
    }

    // Turns target by "amount" degrees (in its own axes) over "time" seconds.
    public static void RotateAdd(GameObject target, Hashtable args)
    {
        // Keys other than amount, time, easetype and the oncomplete ones are ignored; iTween also
        // honours delay, space and looptype.
        iTween tween = target.AddComponent<iTween>();
        tween.amount = (Vector3)args["amount"];
        if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
        if (args.Contains("easetype")) tween.easeType = (EaseType)args["easetype"];
        tween.onComplete = (string)args["oncomplete"];
        tween.onCompleteTarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
        tween.onCompleteParams = args["oncompleteparams"];
    }

    void Update()
    {
        runningTime += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(runningTime / time) : 1f;
        float u = t - 1f;
        float eased = easeType == EaseType.easeOutQuart ? 1f - u * u * u * u : t;
        transform.Rotate(amount * (eased - lastEased));
        lastEased = eased;
        if (t >= 1f)
        {
            enabled = false;
            if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
                onCompleteTarget.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
            Destroy(this);
        }
    }
}
