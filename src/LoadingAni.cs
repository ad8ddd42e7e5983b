/*
 * Starts six loading-dot Animators in three pairs, 0.7 seconds apart, through a coroutine launched
 * from Start.
 */
using UnityEngine;
using System.Collections;

public class LoadingAni : MonoBehaviour
{
    public Animator[] LodingPoint;
    private int index;
    public float spacing = 1.0f;
    
    void Start ()
    {
        StartCoroutine(UpdatePointAni());
    }
    /// <summary>
    /// Needs at least six LodingPoint entries; the sequence runs once, and the last pair starts 1.4
    /// seconds after Start.
    /// </summary>
    IEnumerator UpdatePointAni()
    {
        LodingPoint[0].enabled = true;
        LodingPoint[3].enabled = true;
         yield return new WaitForSeconds(0.7f);
         LodingPoint[1].enabled = true;
         LodingPoint[4].enabled = true;
         yield return new WaitForSeconds(0.7f);
         LodingPoint[2].enabled = true;
         LodingPoint[5].enabled = true;
        index++;
     }
}
