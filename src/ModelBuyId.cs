/// <summary>
/// 计费点表（表 158）的一行
/// </summary>
public class ModelBuyId : DataModelBase
{
    /// <summary>计费代码，支付结果按它对应回计费点</summary>
    public string CodeId;
    /// <summary>商品名（付费时显示）</summary>
    public string Name;
    /// <summary>商品描述（付费时显示）</summary>
    public string Desc;
    /// <summary>价格（人民币元）</summary>
    public int Price;
}
