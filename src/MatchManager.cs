/*
 * Gates board reshuffles with a one-shot flag: BigRandom only proceeds when isCanFresh is set,
 * then clears it, counts the reshuffle and spawns an effect object.
 */
using UnityEngine;

/// <summary>
/// 消除管理（MainGameManager.MatchManager）。棋盘本身不在这些脚本里：这里只有洗牌的许可、洗牌和洗牌特效。
/// </summary>
public class MatchManager
{
    /// <summary>
    /// 允许洗牌；洗一次后收回。
    /// </summary>
    public bool isCanFresh;

    /// <summary>
    /// 已经洗牌的次数。
    /// </summary>
    public int freshCount;

    /// <summary>
    /// 没有可消除的时候重新打乱棋盘，只在允许时洗。
    /// </summary>
    public void BigRandom()
    {
        // Later calls return here until something sets isCanFresh again.
        if (!isCanFresh)
        {
            return;
        }
        isCanFresh = false;
        freshCount++;
        Debug.Log("BigRandom " + freshCount);
        // 洗牌特效：从上往下落，两秒后消失
        GameObject fresh = new GameObject("FreshEffect");
        fresh.AddComponent<FreshEffect>();
        fresh.AddComponent<TemPropAnimation>();
    }
}
