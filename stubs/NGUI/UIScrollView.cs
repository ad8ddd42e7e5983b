// Stand-in for NGUI's UIScrollView: a draggable area; ResetPosition brings its content back to the start.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

    private Vector3 mStartPosition;
    private bool mStartKnown;

    void Awake()
    {
        mStartPosition = transform.localPosition;
        mStartKnown = true;
    }

    /// <summary>Moves the view back to where it started (its content at contentPivot).</summary>
    public void ResetPosition()
    {
        if (!mStartKnown)
        {
            mStartPosition = transform.localPosition;
            mStartKnown = true;
        }
        transform.localPosition = mStartPosition;
    }
}
