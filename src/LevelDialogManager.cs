/// <summary>
/// 关卡对话框（开始、暂停、结算）共用的状态。
/// </summary>
public class LevelDialogManager
{
    /// <summary>
    /// 1 = 体力面板是从关卡对话框打开的（体力够了就开始关卡，而不是买体力）；用完清成 0。
    /// </summary>
    public static int PowerSign;
}
