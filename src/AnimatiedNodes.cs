/*
 * Cycles objects as a loading indicator: all start hidden, then every spacing seconds one more
 * appears; after the last, all hide and the cycle restarts.
 */
using UnityEngine;

public class AnimatiedNodes : MonoBehaviour
{

    public GameObject[] LodingPoint;

    int index = 0;

    public float spacing = 1;


    // Use this for initialization
    void Start()
    {
        foreach (var item in LodingPoint)
        {
            item.SetActive(false);
        }
        // Invoked by name, so renaming UpdatePointAni stops it.
        InvokeRepeating("UpdatePointAni", spacing, spacing);

    }

    private void UpdatePointAni()
    {
        if (index >= LodingPoint.Length)
        {
            index = 0;
            foreach (var item in LodingPoint)
            {
                item.SetActive(false);
            }
        }
        LodingPoint[index].SetActive(true);
        index++;

    }
}
