using System;
using System.Reflection;
using NorberoEngine;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, fresh singletons and memory-only PlayerPrefs.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        UnityHost.Log = null;
        UnityHost.Reset();
        LevelDialogManager.PowerSign = 0;
        GameBgUI.starLevel = 0;
        foreach (Type type in typeof(PlayerInfo).Assembly.GetTypes())
        {
            for (Type t = type.BaseType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Singleton<>))
                {
                    t.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                }
            }
        }
    }

    public void Dispose()
    {
        UnityHost.Reset();
    }

    /// <summary>Loads the first scene as the start does and runs until the hall is shown.</summary>
    protected void StartGame()
    {
        Application.LoadLevel("STARTGAME");
        UnityHost.Run(2f);
        Assert.Equal("GAMEHALL", Application.loadedLevelName);
    }

    /// <summary>Enters a level from the hall with the earlier ones cleared (no new-player guide).</summary>
    protected void Play(int level)
    {
        PlayerPrefs.SetInt("LastClearedLevelID", level - 1);
        StartGame();
        PlayerInfo.GetInstence().CurLevelInfo = PlayerInfo.GetInstence().GetLevelInfo(level);
        ScreenManager.Instance.ChangeScreen(ScreenManager.Instance, "GameScene", "LOADING");
        UnityHost.Run(1f);
    }

    protected static T Find<T>(string path) where T : Component
    {
        return UnityHost.FindPath(path).GetComponent<T>();
    }

    protected static string Text(string path)
    {
        return Find<UILabel>(path).text;
    }
}
