/// <summary>
/// 时装表（表 131）的一行
/// </summary>
public class ModelSuitProperty : DataModelBase
{
    /// <summary>时装动画资源路径（"res/..."）</summary>
    public string ResObj;
    /// <summary>时装图标贴图名</summary>
    public string SuitIcon;
    /// <summary>1 = 正在进行的时装活动送的时装（RoleManager.GetActivitySuit）</summary>
    public int Activity;
}
