/*
 * Builds the role of the player's current suit under a parent and plays animations on it.
 * CreateCurRole has to run before Play, since Play uses the suit and object it stores, and only
 * the role created last is kept.
 */
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 游戏里的玩家角色：按当前时装生成角色并播放动画。
/// </summary>
public class GameRoleCtrl : Singleton<GameRoleCtrl>
{
    private GameObject m_CurRole;
    private RoleSuit m_CurSuit;

    /// <summary>
    /// 在 parent 下生成玩家当前时装的角色。
    /// </summary>
    public GameObject CreateCurRole(Transform parent)
    {
        ModelSuitProperty model = RoleManager.Instance.GetCurSuit();
        m_CurSuit = RoleManager.Instance.GetRoleSuitBySuitid(model.ID);
        m_CurRole = m_CurSuit.RoleObj(model.ResObj);
        m_CurRole.transform.parent = parent;
        m_CurRole.transform.localPosition = Vector3.zero;
        m_CurRole.transform.localScale = Vector3.one;
        return m_CurRole;
    }

    /// <summary>
    /// 当前角色播放动画；角色还没生成或已经销毁时不做什么。
    /// </summary>
    public void Play(RoleManager.AniType ani)
    {
        // Unity's equality treats a destroyed object as null, so Play after the role is destroyed
        // also does nothing.
        if (m_CurRole == null)
        {
            return;
        }
        m_CurSuit.PlayAnim(m_CurRole, ani);
    }
}
