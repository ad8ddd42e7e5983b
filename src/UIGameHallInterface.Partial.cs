/*
 * Copies the player's gold and silver counts from the property manager into the hall's labels in
 * LateUpdate, then calls UpdatePlayerCurrency to refresh the remaining currency display.
 */
using UnityEngine;

/// <summary>
/// 大厅界面的另一部分：晶钻不足窗口，和金币、银币的显示
/// </summary>
public partial class UIGameHallInterface
{
    /// <summary>
    /// 晶钻不足窗口
    /// </summary>
    public UIPanel DiamondDeficiency;

    public UILabel goldIcon;
    public UILabel silverIcon;

    /// <summary>
    /// 每帧在其他脚本改动之后刷新金币、银币、晶钻
    /// </summary>
    void LateUpdate()
    {
        PlayerPropMgr props = NorberoEngine.Singleton<PlayerPropMgr>.Instance;
        goldIcon.text = props.Gold.ToString();
        silverIcon.text = props.Silver.ToString();
        UpdatePlayerCurrency();
    }
}
