/// <summary>
/// 加载好的资源
/// </summary>
public class ResourceObject
{
    /// <summary>加载出的资源对象</summary>
    public UnityEngine.Object ResObject;
}
