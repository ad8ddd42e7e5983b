/// <summary>
/// 礼包表（表 155）的一行（ID 从 1 连续编号）
/// </summary>
public class ModelGreatGiftPackage : DataModelBase
{
    /// <summary>礼包里的商品 ID</summary>
    public int[] ItemID;
}
