/// <summary>
/// 商品类型表（表 152）的一行
/// </summary>
public class ModelShopItemType : DataModelBase
{
    /// <summary>类型：0 金币 1 晶钻 3 体力瓶 4 加步数 5 游戏道具 9 时装 10 礼包</summary>
    public int ItemType;
    /// <summary>金币/晶钻：每份的数量；体力瓶：体力点；加步数：步数；礼包：礼包 ID（0 = 随机）；时装：0 = 直接解锁活动时装</summary>
    public int ItemValue;
    /// <summary>一次给出的数量</summary>
    public int ItemTypeNum;
}
