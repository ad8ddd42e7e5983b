// Stand-in for NGUI's UITexture: a widget showing a texture (or a material's texture).
using UnityEngine;

public class UITexture : UIWidget, IHostDescribed
{
    [HideInInspector][SerializeField] protected Texture mTexture;
    [HideInInspector][SerializeField] protected Material mMat;

    public override Texture mainTexture
    {
        get
        {
            if (mTexture != null) return mTexture;
            return mMat != null ? mMat.mainTexture : null;
        }
        set { mTexture = value; }
    }

    public override Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        Texture tex = mainTexture;
        if (tex != null)
        {
            width = tex.width;
            height = tex.height;
        }
    }

    string IHostDescribed.Describe()
    {
        Texture tex = mainTexture;
        string text = "UITexture texture=" + (tex != null ? tex.name : "none");
        if (mMat != null) text += " material=" + mMat.name;
        return text;
    }
}
