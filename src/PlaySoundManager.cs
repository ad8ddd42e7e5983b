/*
 * Keeps the scene background music name. SetSceneSound stores a pending name derived from the
 * scene name, and PlaySceneSound promotes it to the value reported by PlayingSceneSound.
 */
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 音效管理：记下当前场景的背景音乐（这里不出声，音效不播放）
/// </summary>
public class PlaySoundManager : Singleton<PlaySoundManager>
{
    private string m_sSceneSound;
    private string m_sPlayingSceneSound;

    /// <summary>正在播放的场景背景音乐</summary>
    public string PlayingSceneSound
    {
        get { return m_sPlayingSceneSound; }
    }

    public void PlaySound(int soundId, float volume)
    {
    }

    public void PlaySound(GameObject source, int soundId)
    {
    }

    public void PlayTipSound()
    {
    }

    public void PlayButtonSound()
    {
    }

    public void PlayPanelActiveSound()
    {
    }

    public void PlayPanelHideSound()
    {
    }

    /// <summary>
    /// 按场景名选背景音乐
    /// </summary>
    public void SetSceneSound(string sceneName)
    {
        // For the scene "Hall" this stores "bgm_Hall"; PlayingSceneSound only changes on the next
        // PlaySceneSound call.
        m_sSceneSound = "bgm_" + sceneName;
    }

    public void PlaySceneSound()
    {
        m_sPlayingSceneSound = m_sSceneSound;
    }
}
