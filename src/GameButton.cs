/// <summary>
/// 游戏里的按钮状态。
/// </summary>
public class GameButton
{
    /// <summary>
    /// 体力不够时按了“下一关”：关掉体力面板时回大厅，然后清掉。
    /// </summary>
    public static bool IsNextGame;
}
