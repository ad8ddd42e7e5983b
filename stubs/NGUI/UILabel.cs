// Stand-in for NGUI's UILabel: a text widget.
using UnityEngine;

public class UILabel : UIWidget, IHostDescribed
{
    [HideInInspector][SerializeField] protected string mText = "";

    /// <summary>
    /// Only stores the string, while NGUI's UILabel also rebuilds and draws the text when it
    /// changes.
    /// </summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize = 16;

    string IHostDescribed.Describe()
    {
        return "UILabel \"" + mText.Replace("\n", "\\n") + "\"";
    }
}
