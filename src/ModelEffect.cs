/// <summary>
/// 特效表（表 116）的一行
/// </summary>
public class ModelEffect : DataModelBase
{
    /// <summary>资源路径，以 "res/" 开头</summary>
    public string ObjName;
}
