/// <summary>
/// 大厅头像表（表 159）的一行
/// </summary>
public class ModelHallHeadShow : DataModelBase
{
    /// <summary>头像贴图名</summary>
    public string HeadName;
    /// <summary>头像框贴图名</summary>
    public string HeadBgName;
}
