/*
 * Each time it is enabled, registers itself as instance, creates the current role under its
 * transform once, and plays RoleManager.AniType.shibai through GameRoleCtrl.
 */
using UnityEngine;

public class GameOverShowRole : MonoBehaviour
{
    public static GameOverShowRole instance;
    private GameObject m_gPlayer;
    public bool isShow;
    void OnEnable()
    {
        instance = this;
        isShow = true;
        GameFail();
    }
    void GameFail()
    {
        if (!m_gPlayer)
        {
            m_gPlayer = GameRoleCtrl.Instance.CreateCurRole(transform);
        }
        GameRoleCtrl.Instance.Play(RoleManager.AniType.shibai);
    }
}
