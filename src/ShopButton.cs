/// <summary>
/// 商店按钮状态。
/// </summary>
public class ShopButton
{
    /// <summary>
    /// 商店打开的标记；体力面板关闭时记为 2。
    /// </summary>
    public static int ShopMark;
}
