/// <summary>
/// 关卡失败：回到大厅时重新打开失败的那一关
/// </summary>
public class Fail
{
    /// <summary>回大厅时重新打开失败的关卡</summary>
    public static bool IsDownAgain;
    /// <summary>失败关卡的序号（从 0 起，关卡号 - 1）</summary>
    public static int LevelLag;
}
