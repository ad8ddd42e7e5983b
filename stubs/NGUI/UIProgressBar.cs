// Stand-in for NGUI's UIProgressBar and UISlider: a 0..1 value.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour, IHostDescribed
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [HideInInspector][SerializeField] protected float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            if (current == null)
            {
                current = this;
                EventDelegate.Execute(onChange);
                current = null;
            }
        }
    }

    string IHostDescribed.Describe()
    {
        return GetType().Name + " value=" + mValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
    }
}

public class UISlider : UIProgressBar
{
}
