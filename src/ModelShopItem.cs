/// <summary>
/// 商品表（表 123）的一行
/// </summary>
public class ModelShopItem : DataModelBase
{
    /// <summary>显示名</summary>
    public string Name;
    /// <summary>图标：图集中的精灵名，也是 UITextureMgr 的贴图名</summary>
    public string Icon;
    /// <summary>商品类型表（表 152）的行 ID</summary>
    public int Pproperty;
    /// <summary>金币价格</summary>
    public int Cost;
    /// <summary>1 = 用人民币购买的金币</summary>
    public int MoneyJudge;
    /// <summary>1 = 游戏中可购买的道具</summary>
    public int PropType;
}
