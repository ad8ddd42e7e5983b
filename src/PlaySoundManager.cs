using UnityEngine;
using NorberoEngine;

/// <summary>
/// 音效管理：记下当前场景的背景音乐和最后播放的音效 ID（这里不出声）
/// </summary>
public class PlaySoundManager : Singleton<PlaySoundManager>
{
    /// <summary>提示音</summary>
    public const int TipSoundId = 10;
    /// <summary>按钮音</summary>
    public const int ButtonSoundId = 11;
    /// <summary>面板打开音</summary>
    public const int PanelActiveSoundId = 13;
    /// <summary>面板关闭音</summary>
    public const int PanelHideSoundId = 14;

    private string m_sSceneSound;
    private string m_sPlayingSceneSound;
    private int m_iLastSoundId = -1;

    /// <summary>选定的场景背景音乐</summary>
    public string SceneSound
    {
        get { return m_sSceneSound; }
    }

    /// <summary>正在播放的场景背景音乐</summary>
    public string PlayingSceneSound
    {
        get { return m_sPlayingSceneSound; }
    }

    /// <summary>最后播放的音效 ID（-1 = 还没有）</summary>
    public int LastSoundId
    {
        get { return m_iLastSoundId; }
    }

    public void PlaySound(int soundId, float volume)
    {
        m_iLastSoundId = soundId;
    }

    public void PlaySound(GameObject source, int soundId)
    {
        m_iLastSoundId = soundId;
    }

    public void PlayTipSound()
    {
        m_iLastSoundId = TipSoundId;
    }

    public void PlayButtonSound()
    {
        m_iLastSoundId = ButtonSoundId;
    }

    public void PlayPanelActiveSound()
    {
        m_iLastSoundId = PanelActiveSoundId;
    }

    public void PlayPanelHideSound()
    {
        m_iLastSoundId = PanelHideSoundId;
    }

    /// <summary>
    /// 按场景名选背景音乐
    /// </summary>
    public void SetSceneSound(string sceneName)
    {
        m_sSceneSound = "bgm_" + sceneName;
    }

    public void PlaySceneSound()
    {
        m_sPlayingSceneSound = m_sSceneSound;
    }
}
