/*
 * Destroys its GameObject two seconds after the component's Start runs.
 */
using UnityEngine;

    public class TemPropAnimation : MonoBehaviour
    {

        void Start()
        {
            Destroy(gameObject, 2.0f);
        }
    }
