/// <summary>
/// 棋盘上的一个格子。消除棋盘本身不在这些脚本里，这里只有类型。
/// </summary>
public class GameGrid
{
}
