using UnityEngine;
using NorberoEngine;

/// <summary>
/// 新手教学管理。
/// </summary>
public class TeachingManger : Singleton<TeachingManger>
{
    /// <summary>
    /// 游戏被强制退出或中断时保存游戏（玩家数据都在 PlayerPrefs 里）。
    /// </summary>
    public void ExitGame()
    {
        PlayerPrefs.Save();
    }
}
