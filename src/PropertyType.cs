/// <summary>
/// 商品类型（ModelShopItemType.ItemType）
/// </summary>
public enum PropertyType
{
    /// <summary>时装</summary>
    HEROCARD = 9,
    /// <summary>永久时装</summary>
    ForeverHEROCARD = 11,
}
