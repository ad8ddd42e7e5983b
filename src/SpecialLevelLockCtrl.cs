/*
 * Hides itself at start when its parent level point is already unlocked. Otherwise a click spawns
 * the lock panel under the main camera and hands it this lock's GameObject.
 */
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 关卡点上的特殊锁：解开（买下或星星够了）之前挡住这一关，点一下打开解锁面板
/// </summary>
public class SpecialLevelLockCtrl : MonoBehaviour
{
    private const string LockPanelPath = "Prefabs/GameHall/LevelLock";

    void Start()
    {
        LevelPointController point = GetComponentInParent<LevelPointController>();
        // Without a parent level point the lock stays visible.
        if (point != null && point.IsUnlocked())
        {
            gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        OpenLockPanel();
    }

    /// <summary>
    /// 打开解锁面板（星星进度和购买解锁），把本锁交给它
    /// </summary>
    public void OpenLockPanel()
    {
        // While a lock panel exists, further clicks do not open a second one.
        if (LevelLockManger.instance != null)
        {
            return;
        }
        GameObject panel = Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, LockPanelPath);
        panel.GetComponent<LevelLockManger>().LockCtrl(gameObject);
    }
}
