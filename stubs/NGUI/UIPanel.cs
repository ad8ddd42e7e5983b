// Stand-in for NGUI's UIPanel: a group of widgets drawn together.
using UnityEngine;

public class UIPanel : UIRect
{
    [HideInInspector][SerializeField] protected float mAlpha = 1f;
    [HideInInspector][SerializeField] protected int mDepth = 0;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }
}
