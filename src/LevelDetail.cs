/*
 * Loads row levelID of the level table through DataManager and builds the level's win conditions
 * from that row.
 */
using NorberoEngine;

/// <summary>
/// 一关的详细信息：关卡表的一行（星级分数）和由它生成的关卡定义。
/// </summary>
public class LevelDetail
{
    /// <summary>
    /// 关卡表（ModelLevelDetail）。
    /// </summary>
    public const int LEVEL_TABLE = 132;

    public ModelLevelDetail mModel;
    public LevelInfo mCureLevelInfo;

    /// <summary>
    /// 关卡表里没有这一关时会抛出异常。
    /// </summary>
    public LevelDetail(int levelID)
    {
        mModel = Singleton<DataManager>.Instance.GetModel<ModelLevelDetail>(LEVEL_TABLE, levelID);
        mCureLevelInfo = new LevelInfo(mModel);
    }
}
