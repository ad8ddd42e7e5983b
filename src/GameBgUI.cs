/*
 * Holds the current level's three star thresholds, copied in Start from MainPaperController's
 * level detail, and turns a score into a star count; Instance points to the live object and
 * starLevel keeps the last result for other scripts.
 */
using UnityEngine;

/// <summary>
/// 游戏背景界面：本关的三个星级分数，和结算时得到的星级。
/// </summary>
public class GameBgUI : MonoBehaviour
{
    public static GameBgUI Instance;

    /// <summary>
    /// 刚结束的一关得到的星级（0..3）。
    /// </summary>
    public static int starLevel;

    public float oneStarScore;
    public float twoStarScore;
    public float threeStarScore;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void Start()
    {
        // 星级分数来自当前关卡
        ModelLevelDetail model = MainPaperController.instance.GetCurLevelDetial().mModel;
        oneStarScore = model.Scores1;
        twoStarScore = model.Scores2;
        threeStarScore = model.Scores3;
    }

    /// <summary>
    /// 分数对应的星级：到了几个星级分数就是几星。
    /// </summary>
    public int GetStarLevel(int score)
    {
        // Thresholds are checked from the highest down, so the first one reached wins: with 100,
        // 200 and 300, a score of 250 gives 2 and a score of 50 gives 0.
        if (score >= threeStarScore)
        {
            return 3;
        }
        if (score >= twoStarScore)
        {
            return 2;
        }
        if (score >= oneStarScore)
        {
            return 1;
        }
        return 0;
    }
}
