/// <summary>
/// 最近一次兑奖的结果（服务器的兑换信息）：
/// exchangerResult 1 = 只有道具，2 = 只有时装，其他 = 第 0 格是时装、之后是道具
/// </summary>
public class ServerBaseMessageExpiry
{
    public static int exchangerResult;
    /// <summary>各奖品的商品 ID</summary>
    public static int[] Expiryl = new int[0];
    /// <summary>各奖品的数量</summary>
    public static int[] ExpiryCount = new int[0];
    /// <summary>时装的商品 ID</summary>
    public static int DressId;
    /// <summary>玩家已经有这件时装</summary>
    public static bool HaveDress;
}
