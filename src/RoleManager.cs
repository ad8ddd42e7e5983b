/*
 * Tracks the player's outfit. Unlock flags and the worn outfit id live in PlayerPrefs, and outfit
 * rows come from the DataManager suit table. GetCurSuit resolves the worn outfit and falls back to
 * the table's first row. LoadRoleRes hands that outfit's ResObj to ResourcesLoader, so the
 * animation is cached before use.
 */
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 角色和时装。时装表 131（ModelSuitProperty）；解锁的时装和当前穿着的时装记在 PlayerPrefs 里。
/// </summary>
public class RoleManager : Singleton<RoleManager>
{
    /// <summary>
    /// 角色动画，名字就是角色资源里对应动画节点的名字。
    /// </summary>
    public enum AniType
    {
        shangcheng,     //商城展示
        shibai,         //失败
    }

    /// <summary>
    /// There is one key per outfit, so id 7 gives UnLockSuit7. A value of 1 means unlocked, and a
    /// missing key reads as 0.
    /// </summary>
    private const string UNLOCK_KEY = "UnLockSuit";     //后面接时装 id
    private const string CUR_SUIT_KEY = "CurSuit";

    /// <summary>
    /// 把当前时装的动画资源放进加载队列（进入游戏场景时）。
    /// </summary>
    public void LoadRoleRes()
    {
        ModelSuitProperty suit = GetCurSuit();
        if (suit == null)
        {
            return;
        }
        // Priority 0, no param and no callback, so this load only fills the loader's cache.
        Singleton<ResourcesLoader>.Instance.AddWaitLoadResource("Animation", 0, suit.ResObj, null, null);
    }

    /// <summary>
    /// 正在进行的时装活动送的时装 id。表里标了活动的时装，玩家还没有解锁的才算；没有就返回 -1。
    /// </summary>
    public int GetActivitySuit()
    {
        foreach (ModelSuitProperty suit in Singleton<DataManager>.Instance.GetModels<ModelSuitProperty>(ModelType.SUITPROPERTY))
        {
            // Returns the first match in table order, so when two rows qualify the second is
            // offered only after the first is unlocked.
            if (suit.Activity == 1 && !IsUnLock(suit.ID))
            {
                return suit.ID;
            }
        }
        return -1;
    }

    /// <summary>
    /// 解锁时装，并换上它。
    /// </summary>
    public void UnLockSuit(int suitId)
    {
        PlayerPrefs.SetInt(UNLOCK_KEY + suitId, 1);
        // Unlocking also makes the outfit current, so GetCurSuit returns it afterwards.
        PlayerPrefs.SetInt(CUR_SUIT_KEY, suitId);
    }

    private bool IsUnLock(int suitId)
    {
        return PlayerPrefs.GetInt(UNLOCK_KEY + suitId, 0) == 1;
    }

    /// <summary>
    /// 时装表里没有这个 id 时返回 null。
    /// </summary>
    public RoleSuit GetRoleSuitBySuitid(int suitId)
    {
        ModelSuitProperty model = Singleton<DataManager>.Instance.GetModel<ModelSuitProperty>(ModelType.SUITPROPERTY, suitId);
        if (model == null)
        {
            return null;
        }
        return new RoleSuit(model);
    }

    /// <summary>
    /// 玩家当前穿着的时装；没有换过就是表里的第一套。
    /// </summary>
    public ModelSuitProperty GetCurSuit()
    {
        ModelSuitProperty suit = null;
        if (PlayerPrefs.HasKey(CUR_SUIT_KEY))
        {
            // A stored id with no row in the table yields null here and falls through to the
            // default below.
            suit = Singleton<DataManager>.Instance.GetModel<ModelSuitProperty>(ModelType.SUITPROPERTY, PlayerPrefs.GetInt(CUR_SUIT_KEY));
        }
        if (suit == null)
        {
            List<ModelSuitProperty> list = Singleton<DataManager>.Instance.GetModels<ModelSuitProperty>(ModelType.SUITPROPERTY);
            // An empty table leaves null, which LoadRoleRes treats as nothing to load.
            if (list.Count > 0)
            {
                suit = list[0];
            }
        }
        return suit;
    }
}
