/*
 * Cycles a UISprite through named frames. Update advances the frame index by elapsed time, and
 * Pause rewinds to the first frame and shows it. Both share the frame and time fields.
 */
using UnityEngine;

/// <summary>
/// 逐帧动画：播放时按 FrameTime 依次把本物体的 UISprite 换成 SpriteNames 中的精灵，暂停时停在第一帧
/// </summary>
public class UIFrameAnimation : MonoBehaviour
{
    public string[] SpriteNames = new string[0];
    public float FrameTime = 0.1f;

    private UISprite sprite;
    private bool playing;
    private int frame;
    private float time;

    void Awake()
    {
        sprite = GetComponent<UISprite>();
    }

    public void Play()
    {
        playing = true;
    }

    public void Pause()
    {
        playing = false;
        frame = 0;
        time = 0f;
        ShowFrame();
    }

    void Update()
    {
        if (!playing || SpriteNames.Length == 0 || FrameTime <= 0f)
        {
            return;
        }
        time += Time.deltaTime;
        // Catches up on long frames. With a FrameTime of 0.1 and a 0.25 s delta, two frames
        // advance and 0.05 s carries over.
        while (time >= FrameTime)
        {
            time -= FrameTime;
            // Wraps back to frame 0 after the last name.
            frame = (frame + 1) % SpriteNames.Length;
        }
        ShowFrame();
    }

    private void ShowFrame()
    {
        if (sprite != null && SpriteNames.Length > 0)
        {
            sprite.spriteName = SpriteNames[frame];
        }
    }
}
