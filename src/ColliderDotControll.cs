/*
 * Each frame records the name of the first item, in array order, within radius of this object;
 * when no item is in range, the previous name stays.
 */
using UnityEngine;

/// <summary>
/// 碰撞点：记下点碰到的物体的名字（"Item0".."Item3"），碰到的意思是点在物体 radius 范围内。
/// </summary>
public class ColliderDotControll : MonoBehaviour
{
    public string colliderName;

    public Transform[] items = new Transform[0];
    public float radius = 50f;

    void Update()
    {
        foreach (Transform item in items)
        {
            if (Vector3.Distance(item.position, transform.position) <= radius)
            {
                colliderName = item.name;
                return;
            }
        }
    }
}
