/*
 * Checks the energy panel opened from the hall's Strength button, together with the hall countdown
 * that grants points over time. OpenPanel writes Power, Gold and PowerTime to PlayerPrefs before
 * StartGame, so the game reads them on start. Clicks on the bottle slots P1, P5, P30 and on Fill
 * are then checked against labels, gold and power. PowerTime is the start of the current
 * five-minute window; tests backdate it to make points due. The maximum shown is 30.
 */
using System;
using NorberoEngine;
using UnityEngine;
using Xunit;

public class EnergyTest : GameTest
{
    private const string Panel = "GameMainCamera/PowerNew(Clone)";

    private void OpenPanel(int power, int gold, double minutesSincePowerTime = 1)
    {
        PlayerPrefs.SetInt("Power", power);
        PlayerPrefs.SetInt("Gold", gold);
        // ToString keeps whole seconds only; the default of one minute back leaves the first
        // window unfinished, so no point is due on start.
        PlayerPrefs.SetString("PowerTime", DateTime.Now.AddMinutes(-minutesSincePowerTime).ToString());
        StartGame();
        Assert.True(UnityHost.Click("GameMainCamera/HallUI/Top/Strength"));
        UnityHost.Frame();
    }

    private static void Click(string child)
    {
        Assert.True(UnityHost.Click(Panel + "/" + child));
        UnityHost.Frame();
    }

    private static int Power { get { return PlayerInfo.GetInstence().GetPower(); } }
    private static int Gold { get { return Singleton<PlayerPropMgr>.Instance.Gold; } }

    [Fact]
    public void PanelUsesAndBuysBottlesAndFillsUpWithGold()
    {
        // One bottle of item 4 makes P5 a use slot with count 1, while P1 and P30 stay buy slots.
        Singleton<PlayerPropMgr>.Instance.AddPropItem(4, 1, PlayerPropMgr.EPropType.GAME);
        OpenPanel(20, 100);
        Assert.Equal("20/30", Text(Panel + "/Value"));
        Assert.Equal(Text("GameMainCamera/HallUI/Top/Strength/Time"), Text(Panel + "/Time"));
        Assert.Equal("使用+5", Text(Panel + "/P5/Label"));
        Assert.Equal("1", Text(Panel + "/P5/Count"));
        Assert.Equal("购买-5", Text(Panel + "/P1/Label"));
        Assert.Equal("购买-100", Text(Panel + "/P30/Label"));
        // Fill costs 6 gold per missing point here: 10 missing gives 60, and after the +5 bottle 5
        // missing gives 30.
        Assert.Equal("60补满体力", Text(Panel + "/Fill/Label"));

        Click("P5");
        Assert.Equal("25/30", Text(Panel + "/Value"));
        Assert.Equal("购买-20", Text(Panel + "/P5/Label"));

        Click("P1");
        // Buying the P1 bottle costs 5 gold and does not raise power; the slot turns into a use
        // slot.
        Assert.Equal(95, Gold);
        Assert.Equal(25, Power);
        Assert.Equal("使用+1", Text(Panel + "/P1/Label"));
        Assert.Equal("30补满体力", Text(Panel + "/Fill/Label"));

        Click("Fill");
        Assert.Equal(65, Gold);
        Assert.Equal("30/30", Text(Panel + "/Value"));
        // When full, the Fill button turns into the start-game button.
        Assert.Equal("开始游戏", Text(Panel + "/Fill/Label"));

        Click("CloseBtn");
        Assert.False(UnityHost.FindPath(Panel).activeSelf);
        Assert.False(UnityHost.FindPath("GameMainCamera/HallUI/Windows/DarkBg").activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void ShortOfGoldOpensTheLackGoldDialogAndExactGoldIsEnough()
    {
        OpenPanel(25, 29);
        // Fill needs 30 gold and P30 needs 100, so with 29 both clicks fail; each leaves a
        // PayFailUI, two in all, with gold and power unchanged.
        Click("Fill");
        Click("P30");
        Assert.Equal(2, UnityHost.FindPath("GameMainCamera").GetComponentsInChildren<PayFailUI>().Length);
        Assert.Equal(29, Gold);
        Assert.Equal(25, Power);

        // Exactly 30 gold is enough: the fill spends it all, down to 0.
        Singleton<PlayerPropMgr>.Instance.Gold = 30;
        Click("Fill");
        Assert.Equal(0, Gold);
        Assert.Equal(30, Power);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void FullEnergyKeepsTheBottleAndShowsTheTipFreeEnergyShowsInfinity()
    {
        Singleton<PlayerPropMgr>.Instance.AddPropItem(14, 1, PlayerPropMgr.EPropType.GAME);
        OpenPanel(30, 100);
        // Using the bottle at full power only shows the full tip; power stays 30 and the bottle
        // count stays 1.
        Click("P1");
        Assert.Equal("体力已满", Text("GameMainCamera/JoinNetTip(Clone)/Bg/Label"));
        Assert.Equal(30, Power);
        Assert.Equal("1", Text(Panel + "/P1/Count"));

        // PowerFreeTime in the future turns the value into ∞ and the time into that countdown;
        // 10:00 down to 09:58 allows for seconds lost while the test runs.
        PlayerPrefs.SetString("PowerFreeTime", DateTime.Now.AddMinutes(10).ToString());
        UnityHost.Frame();
        Assert.Equal("∞", Text(Panel + "/Value"));
        Assert.Matches("^(10:00|09:5[89])$", Text(Panel + "/Time"));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void RegenerationGrantsOnePointPerFiveMinutesOnce()
    {
        // Backdated 12:20, two full windows have passed, so 20 becomes 22 and the next point is
        // 5:00 − 2:20 = 2:40 away; the pattern allows 02:30 to 02:49.
        OpenPanel(20, 0, 12 + 20 / 60.0);
        UnityHost.Run(1f);
        Assert.Equal(22, Power);
        Assert.Matches(@"^02:[34]\d后\+1$", GameHallAgain.GameScencePower);

        // The third window ends (14:59 gone; the stored time keeps whole seconds, so start early
        // in a second): one more point and a new window from now.
        while (DateTime.Now.Millisecond > 700) System.Threading.Thread.Sleep(50);
        // 899 s back, the 900 s mark passes during the 2 s run; a single point is granted, 23, and
        // PowerTime is rewritten to within 3 s of now.
        PlayerPrefs.SetString("PowerTime", DateTime.Now.AddSeconds(-899).ToString());
        UnityHost.Run(2f);
        Assert.Equal(23, Power);
        Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("PowerTime"))).TotalSeconds < 3);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Theory]
    [InlineData(20, "^04:5\\d$")]
    [InlineData(29, "^体力已满$")]
    public void HallCountdownGrantsThePointAtZeroAndThePanelDoesNotAgain(int power, string timeThen)
    {
        PlayerPrefs.SetInt("Power", power);
        // 296 s into the window, 4 s remain, shown as 00:01 to 00:03 after StartGame's run.
        PlayerPrefs.SetString("PowerTime", DateTime.Now.AddSeconds(-296).ToString());
        StartGame();
        Assert.Matches("^00:0[1-3]$", Text("GameMainCamera/HallUI/Top/Strength/Time"));
        // The clock moves on as the frames will: a point is due.
        PlayerPrefs.SetString("PowerTime", DateTime.Now.AddSeconds(-301).ToString());
        UnityHost.Run(3f);
        // With 20 a new window starts at 04:5x; with 29 the grant reaches 30, and the hall shows
        // full energy instead.
        Assert.Matches(timeThen, Text("GameMainCamera/HallUI/Top/Strength/Time"));
        Assert.Equal((power + 1).ToString(), Text("GameMainCamera/HallUI/Top/Strength/Icon/Value"));

        Assert.True(UnityHost.Click("GameMainCamera/HallUI/Top/Strength"));
        UnityHost.Run(1f);
        // The panel shows the hall's grant, power + 1, not a second point for the same window.
        Assert.Equal((power + 1) + "/30", Text(Panel + "/Value"));
        Assert.Equal(power + 1, Power);
    }

    [Fact]
    public void LeavingTheGameSchedulesTheFullEnergyReminderAfterTheGrantedPoints()
    {
        // 14:54 back gives two points, 22, with 294 s of the third window gone.
        OpenPanel(20, 0, 14 + 54 / 60.0);
        Assert.Equal("22/30", Text(Panel + "/Value"));
        Click("CloseBtn");
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Frame();
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Frame();
        Assert.True(UnityHost.QuitRequested);
        // The reminder is due when energy is full: 8 missing points × 300 s − 294 s = 2106 s; the
        // low bound allows for run time.
        Assert.InRange(Assert.Single(AndroidDevice.Reminders), 2100, 2106);

        PlayerPrefs.SetString("LastTime", DateTime.Now.AddMinutes(-10).ToString());
        // TimeHelper.timespan measures from LastTime, so a LastTime 10 minutes back reads as about
        // 10 minutes.
        Assert.InRange(Singleton<TimeHelper>.Instance.timespan().TotalMinutes, 10, 10.1);
    }
}
