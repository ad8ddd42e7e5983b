/// <summary>
/// 数据表 ID（直接作 DataManager 的表参数）
/// </summary>
public static class ModelType
{
    /// <summary>系统表</summary>
    public const int SYS = 2;
    /// <summary>商品表</summary>
    public const int SHOPITEM = 123;
    /// <summary>时装表</summary>
    public const int SUITPROPERTY = 131;
    /// <summary>商品类型表</summary>
    public const int SHOPITEMTYPE = 152;
    /// <summary>幸运转盘表</summary>
    public const int GAMBLING = 154;
}
