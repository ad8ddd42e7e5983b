/// <summary>
/// 关卡胜利条件
/// </summary>
public enum eLevelWinCondition
{
    /// <summary>收集第 1..6 种颜色的元素</summary>
    collect_c1 = 1,
    collect_c2 = 2,
    collect_c3 = 3,
    collect_c4 = 4,
    collect_c5 = 5,
    collect_c6 = 6,
    /// <summary>收集五彩元素</summary>
    collect_Five = 7,
    /// <summary>收集金块</summary>
    collect_gold = 8,
    /// <summary>消除冰块</summary>
    collect_ice = 9,
    /// <summary>消除雪块</summary>
    collect_snow = 10,
}
