/// <summary>
/// 数据表 ID
/// </summary>
public enum Tables
{
    /// <summary>商品表</summary>
    TABLE_SHOPITEM = 123,
    /// <summary>商品类型表</summary>
    TABLE_SHOPITEMTYPE = 152,
    /// <summary>首充奖励表</summary>
    TABLE_FIRSTRECHARGE = 156,
    /// <summary>累计充值表</summary>
    TABLE_RECHARGECUMULATIVE = 157,
    /// <summary>计费点表</summary>
    TABLE_BUYID = 158,
}
