/*
 * Runs one level in the game scene: Start sets the UI from the level row, Update counts down timed
 * levels, and StepsOut or the timer open the prompts that lead to GameIsOk. GameFinishi ends the
 * level once: a win records the result and opens the score dialog, and a loss returns to the hall
 * with Fail set to reopen the level. Time.timeScale is paused for the new-player tip and reset to
 * 1 when closing prompts and on destroy.
 */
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

    /// <summary>
    /// 新玩家第一关的点击提示（ClickNewGuide），显示时游戏暂停。
    /// </summary>
    public GameObject newGuide;
    /// <summary>
    /// 过关时播放结算特效。
    /// </summary>
    public UIGameEffect gameEffect;
    /// <summary>
    /// 限时关卡时间到时弹出的道具窗口（PropNew）。
    /// </summary>
    public GameObject propNew;
    /// <summary>
    /// 步数用完时弹出的加五步窗口（Prop）。
    /// </summary>
    public GameObject prop;

    public PlayingLevelInfo curLevelinfo = new PlayingLevelInfo();
    public MatchManager MatchManager = new MatchManager();

    private bool m_bGameOver = false;
    private float m_fTimeLeft;
    private float m_fTimeTotal;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 开局：过关分数、星级标记、分数条、步数或时间、收集目标和过关条件图标；新玩家先看提示。
    /// </summary>
    void Start()
    {
        ModelLevelDetail model = MainPaperController.instance.GetCurLevelDetial().mModel;
        UIGameInInterface ui = UIGameInInterface.GetInstance();
        ui.RefreshPassTarget(model.Scores1);
        ui.RefreshAwardStars(model);
        ui.RefreshAwardScore(0);
        ui.RefreshTimesScore(0);
        // A level with Seconds above zero is timed; otherwise it counts steps.
        m_fTimeLeft = m_fTimeTotal = model.Seconds;
        if (model.Seconds > 0)
        {
            ui.RefreshTime(model.Seconds, model.Seconds);
        }
        else
        {
            ui.RefreshStep(model.Steps, model.Steps);
        }
        ui.UITarget_Collect.Init();
        FindObjectOfType<IconTips>().UpdateIcon();
        if (PlayerInfo.GetInstence().LastClearedLevelID == 0)
        {
            newGuide.SetActive(true);
            // Only players who have cleared no level yet see the tip, and the game stays paused
            // until GameTipDestroy.
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// 限时关卡：按整秒显示剩余时间，时间到弹出 PropNew（由它结束本关）。
    /// </summary>
    void Update()
    {
        // Step levels start at zero seconds left, so this returns at once for them.
        if (m_fTimeLeft <= 0 || m_bGameOver)
        {
            return;
        }
        m_fTimeLeft -= Time.deltaTime;
        // Shows whole seconds rounded up, so 3.2 s left reads 4, and never below 0.
        UIGameInInterface.GetInstance().RefreshTime(Mathf.Ceil(Mathf.Max(m_fTimeLeft, 0)), m_fTimeTotal);
        if (m_fTimeLeft <= 0)
        {
            // Runs once, because the next frame sees no time left and returns.
            NGUITools.AddChild(UIGameInInterface.GetInstance().gameObject, propNew);
        }
    }

    /// <summary>
    /// 步数用完（棋盘调用）：弹出加五步窗口；不加步数关掉时它调用 GameIsOk。
    /// </summary>
    public void StepsOut()
    {
        BPShowe = true;
        NGUITools.AddChild(UIGameInInterface.GetInstance().gameObject, prop);
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
        // 离开关卡时游戏不再暂停
        Time.timeScale = 1;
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
        // Reaching the one-star score counts as a win, e.g. 150 against a 100 threshold.
        StartCoroutine(GameFinishi(curLevelinfo.m_CountScore >= GameBgUI.Instance.oneStarScore));
    }

    /// <summary>
    /// 结束本关（只结束一次）。过关：按分数定星级，记下成绩，播放结算特效，打开分数对话框。失败：显示失败界面，
    /// 然后回大厅并让大厅重新打开这一关。
    /// </summary>
    public IEnumerator GameFinishi(bool win)
    {
        // The delay uses scaled time, which is why GameIsOk resets timeScale first; a second call
        // within the delay waits too and then stops at the check below.
        yield return new WaitForSeconds(finishDelay);
        if (m_bGameOver)
        {
            yield break;
        }
        m_bGameOver = true;
        if (win)
        {
            GameBgUI.starLevel = GameBgUI.Instance.GetStarLevel(curLevelinfo.m_CountScore);
            PlayerInfo player = PlayerInfo.GetInstence();
            player.SaveLevelResult(player.CurLevelInfo.LevelID, curLevelinfo.m_CountScore, GameBgUI.starLevel);
            gameEffect.StartEffect();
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
            // Level 7 is stored as 6, counted from 0.
            Fail.LevelLag = PlayerInfo.GetInstence().CurLevelInfo.LevelID - 1;
            ScreenManager.Instance.ChangeScreen(this, "GAMEHALL", "LOADING");
        }
    }

    /// <summary>
    /// 棋盘元素贴图的路径（UITextureMgr.GetMatByTextureName 用）。
    /// </summary>
    public static string GetTexturePath(eTextureName name)
    {
        // The path is "GameTexture/" followed by the enum member's name.
        return "GameTexture/" + name.ToString();
    }
}
