/// <summary>
/// 累计充值表的一行（一档）
/// </summary>
public class ModelRechargeCumulative : DataModelBase
{
    /// <summary>这一档要累计充值的金额（元）</summary>
    public int CostRMB;
    /// <summary>这一档奖励的商品 ID</summary>
    public int[] RewardID;
}
