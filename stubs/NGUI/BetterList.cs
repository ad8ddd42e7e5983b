// Stand-in for NGUI's BetterList<T>: the list type of UICamera.list.
using System.Collections.Generic;

public class BetterList<T>
{
    private readonly List<T> mList = new List<T>();

    public void Add(T item) { mList.Add(item); }
    public void Remove(T item) { mList.Remove(item); }
    public void Clear() { mList.Clear(); }
}
