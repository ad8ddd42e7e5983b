using UnityEngine;

/// <summary>
/// 社交账号里的一个玩家（自己或好友）
/// </summary>
[System.Serializable]
public class FaceBookUserInfo
{
    public string ID;
    public string Name;
    public int HighScore;
    /// <summary>头像，下载到之前为 null</summary>
    public Texture HeadImage;
}
