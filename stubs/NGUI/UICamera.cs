// Stand-in for NGUI's UICamera: the event cameras, listed in UICamera.list.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static BetterList<UICamera> list = new BetterList<UICamera>();

    void Awake()
    {
        list.Add(this);
    }

    void OnDestroy()
    {
        list.Remove(this);
    }
}
