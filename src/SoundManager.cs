/*
 * Keeps a static handle to the live SoundManager for other code.
 */
using UnityEngine;

/// <summary>
/// 场景中的声音宿主（也用来跑资源加载的协程），Awake 时设 Instance
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;

    public static SoundManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        // A newer copy that already took over is left in place.
        if (instance == this)
        {
            instance = null;
        }
    }
}
