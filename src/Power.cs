using NorberoEngine;

/// <summary>
/// 体力
/// </summary>
public class Power
{
    /// <summary>
    /// 体力上限 = 系统表的 MAXPhysical
    /// </summary>
    public static int MaxPower
    {
        get { return Singleton<DataManager>.Instance.GetModel<ModelSystem>(ModelType.SYS, 1).MAXPhysical; }
    }
}
