/// <summary>
/// 对战
/// </summary>
public class Battle
{
    /// <summary>
    /// 对战关卡
    /// </summary>
    public enum Type
    {
        BATTLE_ONE,
        BATTLE_TWO,
        BATTLE_THREE,
        BATTLE_FOUR
    }
}
