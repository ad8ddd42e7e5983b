/*
 * Serves text by numeric id from a tab-separated text resource. The resource is loaded once, on
 * the first lookup. An unknown id logs a warning and returns an empty string.
 */
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 文字表：第一次取字时从 Resources 的 Data/Word 读入（每行 "id\t文字"）
/// </summary>
public class WordTool : Singleton<WordTool>
{
    private Dictionary<int, string> m_dWords;

    /// <summary>
    /// 取 id 对应的文字；没有这个 id 时返回空串（不返回 null）
    /// </summary>
    public string GetWord(int id)
    {
        if (m_dWords == null)
        {
            LoadWords();
        }
        string word;
        if (m_dWords.TryGetValue(id, out word))
        {
            return word;
        }
        Debug.LogWarning("WordTool: no word " + id);
        return string.Empty;
    }

    private void LoadWords()
    {
        // The dictionary is created before loading, so a missing resource leaves an empty table
        // and later calls do not retry the load.
        m_dWords = new Dictionary<int, string>();
        TextAsset text = Resources.Load<TextAsset>("Data/Word");
        if (text == null)
        {
            Debug.LogError("WordTool: no Data/Word");
            return;
        }
        // Removing \r first lets files with Windows line endings split cleanly on \n.
        string[] lines = text.text.Replace("\r", string.Empty).Split('\n');
        foreach (string line in lines)
        {
            int tab = line.IndexOf('\t');
            int id;
            // Skips lines with no tab, lines that start with a tab, and lines whose id is not an
            // integer. For example, "12\tStart" maps 12 to "Start".
            if (tab <= 0 || !int.TryParse(line.Substring(0, tab).Trim(), out id))
            {
                continue;
            }
            // A repeated id overwrites the earlier text, and the text keeps any further tabs in
            // the line.
            m_dWords[id] = line.Substring(tab + 1);
        }
    }
}
