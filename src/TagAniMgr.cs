/*
 * Shows and swings a reward badge. Native sums three pending-claim counts, and ChangeTag switches
 * the badge and resets its angle. While the badge is shown, Update rocks it about the z axis.
 */
using UnityEngine;

/// <summary>
/// 活动按钮上的“可领取”标记：首充、七天、累充还有可领取的奖励时显示并晃动
/// </summary>
public class TagAniMgr : MonoBehaviour
{
    private static TagAniMgr instance;
    public static TagAniMgr Instance { get { return instance; } }

    /// <summary>标记</summary>
    public GameObject Tag;
    /// <summary>标记晃动的幅度（度）和周期（秒）</summary>
    public float SwingAngle = 15f;
    public float SwingTime = 1f;

    private int state;
    private float time;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Native();
    }

    /// <summary>
    /// 按首充、七天、累充的可领取数重新决定标记
    /// </summary>
    public void Native()
    {
        int count = FirstRecharge.FRFetchCount + SevenDays.SDFetchCount + RechargeCumulative.RCFetchCount;
        ChangeTag(count > 0 ? 1 : 0);
    }

    /// <summary>
    /// 0 = 不显示标记，其他 = 显示并晃动
    /// </summary>
    public void ChangeTag(int state)
    {
        this.state = state;
        // Restarting the clock makes each new swing begin from angle zero.
        time = 0f;
        if (Tag != null)
        {
            Tag.SetActive(state != 0);
            Tag.transform.localEulerAngles = Vector3.zero;
        }
    }

    void Update()
    {
        if (state == 0 || Tag == null)
        {
            return;
        }
        time += Time.deltaTime;
        // This is a sine swing. With 15 degrees and 1 second, the badge reaches 15 at 0.25 s, 0 at
        // 0.5 s and -15 at 0.75 s.
        float angle = SwingAngle * Mathf.Sin(time * 2f * Mathf.PI / SwingTime);
        Tag.transform.localEulerAngles = new Vector3(0f, 0f, angle);
    }
}
