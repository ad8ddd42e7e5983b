using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏场景的关卡管理：本关分数、消除管理和关卡结束。消除棋盘本身不在这些脚本里。
/// </summary>
public class MainGameManager : MonoBehaviour
{
    public static MainGameManager instance;

    /// <summary>
    /// 加步数道具弹窗正在显示。
    /// </summary>
    public static bool BPShowe;

    /// <summary>
    /// 关卡结束前等的秒数（最后的消除和特效）。
    /// </summary>
    public float finishDelay = 1f;

    /// <summary>
    /// 失败时显示的失败界面（上面有 GameOverShowRole），显示 failShowTime 秒后回大厅。
    /// </summary>
    public GameObject failPanel;
    public float failShowTime = 2f;

    public PlayingLevelInfo curLevelinfo = new PlayingLevelInfo();
    public MatchManager MatchManager = new MatchManager();

    private bool m_bGameOver = false;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// 新手提示关掉了：游戏继续。
    /// </summary>
    public void GameTipDestroy()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// 加步数弹窗关掉、没有加步数：按现在的分数结束本关，到了一星分数就算过关。
    /// </summary>
    public void GameIsOk()
    {
        Time.timeScale = 1;
        StartCoroutine(GameFinishi(curLevelinfo.m_CountScore >= GameBgUI.Instance.oneStarScore));
    }

    /// <summary>
    /// 结束本关（只结束一次）。过关：按分数定星级，打开分数对话框。失败：显示失败界面，
    /// 然后回大厅并让大厅重新打开这一关。
    /// </summary>
    public IEnumerator GameFinishi(bool win)
    {
        yield return new WaitForSeconds(finishDelay);
        if (m_bGameOver)
        {
            yield break;
        }
        m_bGameOver = true;
        if (win)
        {
            GameBgUI.starLevel = GameBgUI.Instance.GetStarLevel(curLevelinfo.m_CountScore);
            ControlScoreDialog.controlScoreDialog.OpenScoreDialog();
        }
        else
        {
            GameBgUI.starLevel = 0;
            if (failPanel != null)
            {
                failPanel.SetActive(true);
                yield return new WaitForSeconds(failShowTime);
            }
            Fail.IsDownAgain = true;
            Fail.LevelLag = PlayerInfo.GetInstence().CurLevelInfo.LevelID - 1;
            ScreenManager.Instance.ChangeScreen(this, "GAMEHALL", "LOADING");
        }
    }

    /// <summary>
    /// 棋盘元素贴图的路径（UITextureMgr.GetMatByTextureName 用）。
    /// </summary>
    public static string GetTexturePath(eTextureName name)
    {
        return "GameTexture/" + name.ToString();
    }
}
