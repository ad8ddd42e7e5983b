/*
 * Seeds the player's money and energy in PlayerPrefs, starts the game and checks that the hall's
 * top bar shows each value and a countdown for the next energy point.
 */
using UnityEngine;
using Xunit;

public class StartTest : GameTest
{
    [Fact]
    public void HallShowsThePlayersMoneyAndEnergy()
    {
        PlayerPrefs.SetInt("Gold", 1234);
        PlayerPrefs.SetInt("Silver", 56000);
        PlayerPrefs.SetInt("Diamond", 7);
        PlayerPrefs.SetInt("Power", 12);
        // Energy was last updated 60 s ago, and the pattern accepts a countdown of 03:ss or 04:ss.
        PlayerPrefs.SetString("PowerTime", System.DateTime.Now.AddSeconds(-60).ToString());

        StartGame();

        Assert.Equal("1234", Text("GameMainCamera/HallUI/Top/Gold/Label"));
        Assert.Equal("56000", Text("GameMainCamera/HallUI/Top/Silver/Label"));
        Assert.Equal("7", Text("GameMainCamera/HallUI/Top/Diamond/Label"));
        Assert.Equal("12", Text("GameMainCamera/HallUI/Top/Strength/Icon/Value"));
        Assert.Matches(@"^0[34]:\d\d$", Text("GameMainCamera/HallUI/Top/Strength/Time"));
        Assert.Empty(UnityHost.Exceptions);
    }
}
