// Stand-in for NGUI's UIWidget: colour, depth and size of a drawn element.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        Top
    }

    public Color color = Color.white;
    public int depth = 0;
    [HideInInspector][SerializeField] protected int mWidth = 100;
    [HideInInspector][SerializeField] protected int mHeight = 100;

    public int width
    {
        get { return mWidth; }
        set { mWidth = value < 2 ? 2 : value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value < 2 ? 2 : value; }
    }

    public Vector2 localSize
    {
        get { return new Vector2(mWidth, mHeight); }
    }

    // Snaps the widget to whole pixels with a unit scale.
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3((float)System.Math.Round(pos.x), (float)System.Math.Round(pos.y), (float)System.Math.Round(pos.z));
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(scale.x < 0f ? -1f : 1f, scale.y < 0f ? -1f : 1f, 1f);
    }
}
