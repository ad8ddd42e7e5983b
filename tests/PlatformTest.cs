/*
 * Drives the simulated Unity host through Android back-key handling and platform detection. The
 * first Escape press goes to the callback registered on AndroidBackKey, and later presses go
 * through the quit-confirmation tip, whose timing the test pins down. Platform detection falls
 * back to "0" when resources cannot be found. With an IMSI set before startup, it reports "1",
 * records an init call on the device stub and echoes the IMSI.
 */
using System.IO;
using NorberoEngine;
using UnityEngine;
using Xunit;

public class PlatformTest : GameTest
{
    /// <summary>
    /// Presses Escape and runs one frame so the key handler sees the press before the next
    /// assertion.
    /// </summary>
    private static void Back()
    {
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Frame();
    }

    [Fact]
    public void BackKeyClosesThePanelOnceThenAsksBeforeQuitting()
    {
        StartGame();
        UnityHost.Run(1f);
        int closed = 0;
        AndroidBackKey.Instance.ClickBackKey = delegate { closed++; };
        Back();
        Assert.Equal(1, closed);
        Back();
        Assert.Equal("再按一次后退键退出程序", Text("GameMainCamera/JoinNetTip(Clone)/Bg/Label"));
        // After 2.5 s the confirmation has lapsed, so this press only shows the tip again. A press
        // 1.5 s later does quit, so the window is longer than 1.5 s and at most 2.5 s.
        UnityHost.Run(2.5f);
        Back();
        Assert.False(UnityHost.QuitRequested);
        UnityHost.Run(1.5f);
        Back();
        Assert.True(UnityHost.QuitRequested);
        // The counter is still 1, so only the first press reached the panel callback.
        Assert.Equal(1, closed);
    }

    [Fact]
    public void PlatformComesFromTheResourceAndTable161()
    {
        string resources = UnityHost.ResourcesPath;
        // Resources are pointed at a subfolder named "none", for which the default ID "0" is
        // expected. The finally block restores the path so StartGame below loads normally.
        UnityHost.ResourcesPath = Path.Combine(resources, "none");
        try
        {
            Assert.Equal("0", Singleton<PlatformChannelMrg>.Instance.GetPlatformID());
        }
        finally
        {
            UnityHost.ResourcesPath = resources;
        }
        AndroidDevice.IMSI = "460021234567890";
        StartGame();
        Assert.Equal("1", Singleton<PlatformChannelMrg>.Instance.GetPlatformID());
        Assert.Contains("init(mm, 300008800002, B2C3D4E5F6071829)", AndroidDevice.Calls);
        Assert.Equal("460021234567890", Singleton<PlatformChannelMrg>.Instance.GetIMSI());
    }
}
