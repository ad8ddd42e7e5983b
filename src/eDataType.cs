/// <summary>
/// 数据表 ID
/// </summary>
public enum eDataType
{
    /// <summary>关卡元素表</summary>
    DT_ITEM = 117,
}
