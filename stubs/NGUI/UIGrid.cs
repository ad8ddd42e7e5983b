// Stand-in for NGUI's UIGrid: lays its children out in cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted = false;
    public bool hideInactive = true;

    protected bool mReposition = false;

    /// <summary>Asks for a Reposition on the next Update.</summary>
    public bool repositionNow
    {
        set
        {
            if (value)
            {
                mReposition = true;
                enabled = true;
            }
        }
    }

    protected virtual void Start()
    {
        Reposition();
    }

    protected virtual void Update()
    {
        if (mReposition) Reposition();
    }

    /// <summary>The children to lay out, in order (by name when sorted); inactive ones left out when hideInactive.</summary>
    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || (t && t.gameObject.activeSelf)) list.Add(t);
        }
        if (sorted) list.Sort(delegate(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); });
        return list;
    }

    public virtual void Reposition()
    {
        mReposition = false;
        List<Transform> list = GetChildList();
        int x = 0;
        int y = 0;
        foreach (Transform t in list)
        {
            float depth = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                : new Vector3(cellWidth * y, -cellHeight * x, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
