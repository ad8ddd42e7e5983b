/*
 * One level on the map: Start shows the number and the lock by reachability, and ClickBtn opens
 * the level-ready window for a reached level with no special-lock child. Unlocks bought for the
 * special lock are saved under a per-level key.
 */
using UnityEngine;

/// <summary>
/// 关卡地图上的一个关卡点：显示关卡号；已开放的关卡点一下打开关卡准备窗口。
/// 开放 = 前一关已通过，带特殊锁（SpecialLevelLockCtrl）的关卡还要已解锁。
/// </summary>
public class LevelPointController : MonoBehaviour
{
    private const string UnlockKey = "LevelUnlock";

    /// <summary>关卡号（从 1 起）</summary>
    public int LevelID;
    /// <summary>显示关卡号</summary>
    public UILabel lblLevel;
    /// <summary>还没开放时显示</summary>
    public GameObject lockObj;

    void Start()
    {
        lblLevel.text = LevelID.ToString();
        if (lockObj != null)
        {
            // The lock shows only reachability; a special lock is handled by its own child object.
            lockObj.SetActive(!IsReached());
        }
    }

    /// <summary>
    /// 前一关已通过
    /// </summary>
    public bool IsReached()
    {
        // With level 6 the last one cleared, levels 1 to 7 are reached.
        return LevelID <= PlayerInfo.GetInstence().LastClearedLevelID + 1;
    }

    /// <summary>
    /// 特殊锁已解开（买下或星星够了）
    /// </summary>
    public bool IsUnlocked()
    {
        // The key includes the level number, e.g. "LevelUnlock12"; enough stars compared with the
        // saved open condition also unlock it.
        return PlayerPrefs.GetInt(UnlockKey + LevelID, 0) == 1
            || PlayerInfo.GetInstence().GetCurStar() >= PlayerPrefs.GetInt("LevenOpenCondition", 0);
    }

    /// <summary>
    /// 打开这一关：选中它并打开关卡准备窗口
    /// </summary>
    public void ClickBtn()
    {
        if (!IsReached())
        {
            return;
        }
        // Any SpecialLevelLockCtrl child blocks opening, whether or not IsUnlocked would pass.
        SpecialLevelLockCtrl specialLock = GetComponentInChildren<SpecialLevelLockCtrl>();
        if (specialLock != null)
        {
            // 特殊锁还在：打开解锁面板
            specialLock.OpenLockPanel();
            return;
        }

        // The chosen level is stored before the window opens, so StartLevel and the game scene use
        // it.
        PlayerInfo.GetInstence().CurLevelInfo = PlayerInfo.GetInstence().GetLevelInfo(LevelID);

        UIGameHallInterface hall = UIGameHallInterface.instance;
        hall.HideUselessWindow(hall.LevelReadyWindow);
        hall.BG_DarkWindow.gameObject.SetActive(true);
        hall.LevelReadyWindow.gameObject.SetActive(true);
        UILabel title = hall.LevelReadyWindow.GetComponentInChildren<UILabel>();
        if (title != null)
        {
            title.text = LevelID.ToString();
        }
        // 窗口里是这一关的高分榜（只建一次，再打开时它自己刷新）
        if (hall.LevelReadyWindow.GetComponentInChildren<HighScoreUICtl>() == null)
        {
            MessageBox.ShowHighScore(hall.LevelReadyWindow.gameObject);
        }
    }

    /// <summary>
    /// 特殊锁解开了（买下）
    /// </summary>
    public void LevelLockCtrl()
    {
        PlayerPrefs.SetInt(UnlockKey + LevelID, 1);
    }
}
