/// <summary>
/// 系统表（表 2）的一行：只用第 1 行
/// </summary>
public class ModelSystem : DataModelBase
{
    /// <summary>体力上限</summary>
    public int MAXPhysical;
    /// <summary>幸运转盘的格数</summary>
    public int CompassCount;
    /// <summary>新玩家的金币</summary>
    public int InitGold;
    /// <summary>新玩家的银币</summary>
    public int InitSilver;
    /// <summary>新玩家的晶钻</summary>
    public int InitDiamond;
    /// <summary>新玩家的体力</summary>
    public int InitPhysical;
    /// <summary>特殊关卡解锁所需的星星数（PlayerPrefs "LevenOpenCondition" 的初值）</summary>
    public int LevelOpenCondition;
}
