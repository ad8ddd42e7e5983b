/*
 * Start button of the level-ready window: spends LevelPower unless free play is active and enters
 * GameScene through LOADING, or, when power is short, marks PowerSign and opens the power panel.
 */
using UnityEngine;

/// <summary>
/// 关卡对话框（开始、暂停、结算）共用的状态；挂在关卡准备窗口上，开始关卡。
/// </summary>
public class LevelDialogManager : MonoBehaviour
{
    /// <summary>
    /// 开始一关要的体力（体力面板在 5 点以上时显示“开始游戏”）。
    /// </summary>
    public const int LevelPower = 5;

    /// <summary>
    /// 1 = 体力面板是从关卡对话框打开的（体力够了就开始关卡，而不是买体力）；用完清成 0。
    /// </summary>
    public static int PowerSign;

    /// <summary>
    /// 关卡准备窗口的“开始”：体力够（或无限体力）就扣体力、经 loading 进入关卡；不够就打开体力面板。
    /// </summary>
    public void StartLevel()
    {
        PlayerInfo player = PlayerInfo.GetInstence();
        // Any remaining free count means the level starts without spending or checking power.
        bool free = PowerFree.instance.GetFreeNum > 0;
        if (!free && player.GetPower() < LevelPower)
        {
            // The flag is set before the panel opens so that the panel starts the level once power
            // is enough.
            PowerSign = 1;
            UIGameHallInterface.instance.ClickPowerBtn();
            return;
        }
        if (!free)
        {
            player.AddPlayerPower(-LevelPower);
        }
        ScreenManager.Instance.ChangeScreen(this, "GameScene", "LOADING");
    }
}
