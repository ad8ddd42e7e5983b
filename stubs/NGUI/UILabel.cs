// Stand-in for NGUI's UILabel: a text widget.
using UnityEngine;

public class UILabel : UIWidget, IHostDescribed
{
    [HideInInspector][SerializeField] protected string mText = "";
    [HideInInspector][SerializeField] protected int mFontSize = 16;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = value; }
    }

    string IHostDescribed.Describe()
    {
        return "UILabel \"" + mText.Replace("\n", "\\n") + "\"";
    }
}
