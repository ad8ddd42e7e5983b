// Stand-in for NGUI's UITexture: a widget showing a texture.
using UnityEngine;

public class UITexture : UIWidget, IHostDescribed
{
    [HideInInspector][SerializeField] protected Texture mTexture;
    [HideInInspector][SerializeField] protected Material mMat;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }

    // Also sized to the texture.
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture != null)
        {
            // Takes the texture size as it is, while NGUI's UITexture also scales it by its
            // uvRect.
            width = mTexture.width;
            height = mTexture.height;
        }
    }

    string IHostDescribed.Describe()
    {
        string text = "UITexture texture=" + (mTexture != null ? mTexture.name : "none");
        return mMat != null ? text + " material=" + mMat.name : text;
    }
}
