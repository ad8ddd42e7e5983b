// Stand-in for NGUI's UIProgressBar and UISlider: a 0..1 value.
using UnityEngine;

public class UIProgressBar : MonoBehaviour, IHostDescribed
{
    [HideInInspector][SerializeField] protected float mValue = 1f;

    public float value
    {
        get { return mValue; }
        // Clamped to 0..1 as in NGUI, but no onChange delegates are run here.
        set { mValue = Mathf.Clamp01(value); }
    }

    string IHostDescribed.Describe()
    {
        return GetType().Name + " value=" + mValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
    }
}

public class UISlider : UIProgressBar
{
}
