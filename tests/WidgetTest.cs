/*
 * Tests drive game widgets through UnityHost frames and timed runs, then check what is visible
 * afterwards. They cover three things: the countdown label's two time formats and its end
 * callback, the loading screen's dots and point animators over time, and the parent that UI.OpenUi
 * gives a prefab.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WidgetTest : GameTest
{
    [Fact]
    public void CountdownShowsBothFormatsAndCallsTheEndOnce()
    {
        GameObject go = new GameObject("Time");
        UILabel label = go.AddComponent<UILabel>();
        CountdownUtil countdown = go.AddComponent<CountdownUtil>();
        // 3661 s is 1 h 1 min 1 s, yet one frame later the label is expected to read 01:01:00, one
        // second below the start.
        countdown.StartCountdown(3661, CountdownUtil.TimeType.type1);
        UnityHost.Frame();
        Assert.Equal("01:01:00", label.text);
        countdown.StartCountdown(90061, CountdownUtil.TimeType.type2);
        UnityHost.Frame();
        Assert.Equal("1天1小时1分00秒", label.text);
        // In type1, days fold into hours, so 90061 s (1 day 1 h 1 min 1 s) reads 25:01:00.
        countdown.StartCountdown(90061, CountdownUtil.TimeType.type1);
        UnityHost.Frame();
        Assert.Equal("25:01:00", label.text);
        // A start of zero is expected to stay at 00:00:00 even after 1.5 s have passed.
        countdown.StartCountdown(0, CountdownUtil.TimeType.type1);
        UnityHost.Run(1.5f);
        Assert.Equal("00:00:00", label.text);

        int ends = 0;
        countdown.EndTime = () => ends++;
        countdown.StartCountdown(1, CountdownUtil.TimeType.type1);
        UnityHost.Run(0.9f);
        Assert.Equal(0, ends);
        UnityHost.Run(0.2f);
        Assert.Equal(1, ends);
        // The second countdown runs 2 s, yet ends must still be 1.
        countdown.StartCountdown(1, CountdownUtil.TimeType.type1);
        UnityHost.Run(2f);
        Assert.Equal(1, ends);
    }

    [Fact]
    public void LoadingDotsLightInTurnAndStartOver()
    {
        Application.LoadLevel("LOADING");
        // This offset makes the five samples fall at 0.45, 0.75, 1.05, 1.35 and 1.65 s.
        UnityHost.Run(0.15f);
        string[] texts = new string[5];
        bool[][] points = new bool[3][];
        for (int i = 0; i < 5; i++)
        {
            UnityHost.Run(0.3f);
            texts[i] = string.Concat(new[] { 1, 2, 3 }.Select(d => UnityHost.FindPath("GameMainCamera/Loading/Text/D" + d).activeSelf ? "." : " "));
            if (i < 3) points[i] = new[] { 1, 2, 3, 4, 5, 6 }.Select(p => Find<Animator>("GameMainCamera/Loading/Points/P" + p).enabled).ToArray();
        }
        // The dots fill one at a time up to three, then start over with one.
        Assert.Equal(new[] { ".  ", ".. ", "...", ".  ", ".. " }, texts);
        Assert.Equal(new[] { true, false, false, true, false, false }, points[0]);
        Assert.Equal(new[] { true, true, false, true, true, false }, points[2]);
        UnityHost.Run(0.6f);
        // 0.6 s after the last sample, all six point animators are expected to be enabled.
        Assert.True(new[] { 1, 2, 3, 4, 5, 6 }.All(p => Find<Animator>("GameMainCamera/Loading/Points/P" + p).enabled));
    }

    [Fact]
    public void OpenUiPutsThePrefabUnderGbox()
    {
        StartGame();
        GameObject ui = UI.OpenUi("Prefabs/Widgets/Item_Activities");
        Assert.Same(UnityHost.FindPath("UI Root(2D)/gbox").transform, ui.transform.parent);
    }
}
