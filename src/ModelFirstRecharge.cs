/// <summary>
/// 首充奖励表的一行（ID 从 0 开始，一行一个奖励格）
/// </summary>
public class ModelFirstRecharge : DataModelBase
{
    /// <summary>奖励的商品 ID</summary>
    public int RewardID;
}
