/// <summary>
/// 关卡的星级分数
/// </summary>
public class ModelLevelDetail : DataModelBase
{
    /// <summary>一星分数</summary>
    public int Scores1;
    /// <summary>二星分数</summary>
    public int Scores2;
    /// <summary>三星分数</summary>
    public int Scores3;
    /// <summary>过关条件（eLevelWinCondition 的值）</summary>
    public int[] WinConditions;
    /// <summary>每个过关条件要收集的数量，和 WinConditions 一一对应</summary>
    public int[] WinCounts;
    /// <summary>步数（限步关卡）</summary>
    public int Steps;
    /// <summary>秒数（大于 0 为限时关卡）</summary>
    public int Seconds;
}
