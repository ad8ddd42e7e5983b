// Stand-in for NGUI's UIScrollView: a draggable area; ResetPosition brings its content back to the start.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.Top;

    private Vector3 mStartPosition;

    void Awake()
    {
        mStartPosition = transform.localPosition;
    }

    public void ResetPosition()
    {
        transform.localPosition = mStartPosition;
    }
}
