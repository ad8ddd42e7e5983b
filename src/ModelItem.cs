/// <summary>
/// 关卡元素表的一行
/// </summary>
public class ModelItem : DataModelBase
{
}
