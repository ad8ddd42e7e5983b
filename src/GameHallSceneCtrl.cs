/*
 * Hall controller reached through the static Instance set in Awake. Start sets the lucky-wheel
 * button's animation and then, one frame later, opens the next level when the player asked for it
 * at the end of a level. The tip and lack-of-gold methods create prefabs under the main camera,
 * OpenBuyGold reuses the hall interface's recharge window, and IsFuzz picks a backdrop by the
 * loaded scene's name.
 */
using System.Collections;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 大厅的控制：提示、买金币和金币不足的窗口、幸运转盘按钮和面板、关卡地图。
/// 关卡内（GameScene）也有一份，用来显示提示和金币不足。
/// </summary>
public class GameHallSceneCtrl : MonoBehaviour
{
    private const string TipPath = "Prefabs/SignPrefabs/JoinNetTip";
    private const string LackGoldPath = "Prefabs/MenuBtns/NotEnoughGoldDialog";

    private static GameHallSceneCtrl instance;
    public static GameHallSceneCtrl Instance { get { return instance; } }

    /// <summary>幸运转盘按钮（有免费次数时播放 UIFrameAnimation）</summary>
    public GameObject GamblingBtn;
    /// <summary>幸运转盘面板，第一次收到服务器的转盘信息时建立</summary>
    public GameObject GamblingUI;
    /// <summary>关卡准备窗口</summary>
    public GameObject m_gLevelRead;
    /// <summary>商店列表</summary>
    public GameObject m_shopList;
    /// <summary>关卡地图</summary>
    public GameObject m_gLevels;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // 还有免费抽奖（FreeTime）时转盘按钮播放动画
        if (GamblingBtn != null)
        {
            UIFrameAnimation animation = GamblingBtn.GetComponent<UIFrameAnimation>();
            // Only the value 1 counts as a free draw; any other or missing value pauses the
            // animation.
            if (PlayerPrefs.GetInt("FreeTime", 0) == 1)
                animation.Play();
            else
                animation.Pause();
        }

        StartCoroutine(OpenNextLevel());
    }

    /// <summary>
    /// 在关卡结算中点了“下一关”：下一帧（大厅界面都已开始）打开下一关
    /// </summary>
    private IEnumerator OpenNextLevel()
    {
        // Waiting one frame lets the level points run their own Start before one of them is
        // clicked.
        yield return null;
        PlayerInfo player = PlayerInfo.GetInstence();
        if (player.OpenNextLevelUI && m_gLevels != null)
        {
            // The flag is cleared before the search, so if no point matches, the request is
            // dropped rather than retried.
            player.OpenNextLevelUI = false;
            foreach (LevelPointController point in m_gLevels.GetComponentsInChildren<LevelPointController>())
            {
                // After level 4 was cleared, the point with LevelID 5 is clicked, and ClickBtn
                // still applies its own locks.
                if (point.LevelID == player.LastClearedLevelID + 1)
                {
                    point.ClickBtn();
                }
            }
        }
    }

    /// <summary>
    /// 提示文字 wordId（网络出错、银币不足等）
    /// </summary>
    public void LoadIsJoinNet(int wordId)
    {
        ShowTip(Singleton<WordTool>.Instance.GetWord(wordId));
    }

    /// <summary>
    /// 幸运转盘入口的提示文字 wordId
    /// </summary>
    public void LoadTipCJ(int wordId)
    {
        ShowTip(Singleton<WordTool>.Instance.GetWord(wordId));
    }

    /// <summary>
    /// 体力已满的提示
    /// </summary>
    public void LoadStrengFull()
    {
        ShowTip("体力已满");
    }

    private void ShowTip(string text)
    {
        // Each call creates a new tip object at the same position under the main camera.
        GameObject tip = Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, TipPath);
        tip.transform.localPosition = new Vector3(0, 100, 40);
        tip.GetComponentInChildren<UILabel>().text = text;
    }

    /// <summary>
    /// 打开买金币（充值）窗口并返回它；窗口上有 SendMessageCallback，关闭时回调
    /// </summary>
    public GameObject OpenBuyGold()
    {
        UIGameHallInterface hall = UIGameHallInterface.instance;
        // Other hall windows are hidden first so that only the recharge window shows.
        hall.HideUselessWindow(hall.RechargeWindow);
        hall.ClickDiamondBtn();
        return hall.RechargeWindow.gameObject;
    }

    /// <summary>
    /// 打开金币不足的对话框
    /// </summary>
    public void OpenLackGold()
    {
        GameObject dialog = Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, LackGoldPath);
        dialog.transform.localPosition = new Vector3(0, -100, 25);
    }

    /// <summary>
    /// 弹出框的两层模糊背景：大厅里用 fuzz1，关卡内用 fuzz2
    /// </summary>
    public static void IsFuzz(GameObject fuzz1, GameObject fuzz2)
    {
        // Only the scene named "GameScene" counts as in-game; every other scene uses the hall
        // backdrop.
        bool inGame = Application.loadedLevelName == "GameScene";
        if (fuzz1 != null)
        {
            fuzz1.SetActive(!inGame);
        }
        if (fuzz2 != null)
        {
            fuzz2.SetActive(inGame);
        }
    }
}
