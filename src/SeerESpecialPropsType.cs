/// <summary>
/// 特殊道具（值 = 道具的 ItemValue）
/// </summary>
public enum SeerESpecialPropsType
{
    /// <summary>加五步</summary>
    AddFiveSteps = 5,
}
