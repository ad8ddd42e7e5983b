/// <summary>
/// 正在玩的这一关的信息（MainGameManager.curLevelinfo）。
/// </summary>
public class PlayingLevelInfo
{
    /// <summary>
    /// 本关到现在的得分。
    /// </summary>
    public int m_CountScore;
}
