/*
 * Turns a level row's parallel condition and count arrays into a map from each win condition to
 * the amount to collect.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡定义：过关条件和每个条件要收集的数量。
/// </summary>
public class LevelInfo
{
    public Dictionary<eLevelWinCondition, int> m_lWinconditions = new Dictionary<eLevelWinCondition, int>();

    public LevelInfo(ModelLevelDetail model)
    {
        for (int i = 0; i < model.WinConditions.Length; i++)
        {
            // Entries are paired by index; a condition listed twice keeps its later count, and a
            // WinCounts array shorter than WinConditions throws.
            m_lWinconditions[(eLevelWinCondition)model.WinConditions[i]] = model.WinCounts[i];
        }
    }
}
