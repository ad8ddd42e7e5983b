using UnityEngine;

/// <summary>
/// 大厅界面和关卡内界面的基类
/// </summary>
public class BaseUIInterface : MonoBehaviour
{
    /// <summary>
    /// 购买道具窗口
    /// </summary>
    public UIPanel BuyPropsWindow;
}
