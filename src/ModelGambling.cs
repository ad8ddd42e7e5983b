/// <summary>
/// 幸运转盘表的一行（ID 1..N 即转盘的第几格）
/// </summary>
public class ModelGambling : DataModelBase
{
    /// <summary>这一格奖励的商品 ID</summary>
    public int RewardID;
}
