// Stand-in for NGUI's UISprite: a widget showing one named sprite of an atlas.
using UnityEngine;

public class UISprite : UIWidget, IHostDescribed
{
    [HideInInspector][SerializeField] protected string mSpriteName = "";

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value ?? ""; }
    }

    string IHostDescribed.Describe()
    {
        return "UISprite sprite=" + mSpriteName;
    }
}
