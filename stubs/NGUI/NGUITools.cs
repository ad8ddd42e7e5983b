// Stand-in for NGUI's NGUITools: adding children.
using UnityEngine;

public static class NGUITools
{
    // An instance of prefab as a child of parent (a root when parent is null), at the parent's origin.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }
        return go;
    }
}
