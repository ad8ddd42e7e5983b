/// <summary>
/// 游戏中道具格的道具
/// </summary>
[System.Serializable]
public class ModelProp : DataModelBase
{
    /// <summary>图标精灵名</summary>
    public string Icon;
}
