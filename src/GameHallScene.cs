/*
 * Hall screen that exposes the live instance set in Awake; SetPlayerPrefs writes starting values
 * for two save keys only when they are missing, so existing saves are never overwritten.
 */
using System;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 大厅画面
/// </summary>
public class GameHallScene : BaseScreen
{
    private static GameHallScene instance;
    public static GameHallScene Instance { get { return instance; } }

    /// <summary>
    /// 大厅公告（表 127）的行 ID
    /// </summary>
    public static int Type = 1;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 给读取前必须存在的存档键写上初值：体力恢复的起点 PowerTime、特殊关卡解锁条件 LevenOpenCondition
    /// </summary>
    public void SetPlayerPrefs()
    {
        if (!PlayerPrefs.HasKey("PowerTime"))
        {
            // Stored as text in the current culture's date format.
            PlayerPrefs.SetString("PowerTime", DateTime.Now.ToString());
        }
        if (!PlayerPrefs.HasKey("LevenOpenCondition"))
        {
            // The default comes from row 1 of the system table.
            ModelSystem system = Singleton<DataManager>.Instance.GetModel<ModelSystem>(ModelType.SYS, 1);
            PlayerPrefs.SetInt("LevenOpenCondition", system.LevelOpenCondition);
        }
    }
}
