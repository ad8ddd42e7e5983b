/// <summary>
/// 渠道表（表 161）的一行，ID = Resources/Platform 中的渠道号
/// </summary>
public class ModelPlatform : DataModelBase
{
    /// <summary>渠道名（SDK init 的第一个参数）</summary>
    public string PlatformName;
    public string AppId;
    public string AppKey;
}
