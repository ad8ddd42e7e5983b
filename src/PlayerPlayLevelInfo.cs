/// <summary>
/// 玩家选中（正在玩）的关卡：关卡 ID 和该关的最高分
/// </summary>
public class PlayerPlayLevelInfo
{
    public int LevelID;
    public int Score;
}
