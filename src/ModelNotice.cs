/// <summary>
/// 公告表（表 127）的一行
/// </summary>
public class ModelNotice : DataModelBase
{
    /// <summary>公告标题</summary>
    public string title;
    /// <summary>公告内容</summary>
    public string context;
}
