using NorberoEngine;

/// <summary>
/// 体力（大厅界面用的名字）
/// </summary>
public class Strength
{
    /// <summary>
    /// 体力上限 = 系统表的 MAXPhysical
    /// </summary>
    public static int MAXStrengthValue
    {
        get { return Singleton<DataManager>.Instance.GetModel<ModelSystem>(ModelType.SYS, 1).MAXPhysical; }
    }
}
