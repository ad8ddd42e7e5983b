/*
 * Plays levels, entered from the hall or through GameTest's Play, and checks in-game UI while
 * UnityHost.Run advances simulated time. Covered are the time and step limits, star marks, target
 * icons, prop slots and buying, popup countdowns, the win flow to the next level, the pause
 * dialog, item movement and the battle panel. Go and On look up objects by path, and Effects
 * counts effect objects under a bottom tool slot. Many steps are timed, so the run lengths decide
 * which state each assert sees.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameTest : GameTest
{
    private const string Ready = "GameMainCamera/HallUI/Windows/LevelReady", Score = "Panel-ScoreDialog/";

    private static PlayerInfo Player { get { return PlayerInfo.GetInstence(); } }

    private static GameObject Go(string path) { return UnityHost.FindPath(path); }

    private static bool On(string path) { return Go(path).activeSelf; }

    private static int Effects(string tool, string name)
    {
        // Inactive children count too, and names are matched by prefix, since effect clones carry
        // suffixes.
        return Go("UI/Bottom/" + tool).GetComponentsInChildren<Transform>(true).Count(t => t.name.StartsWith(name));
    }

    /// <summary>
    /// Clicks level 1 on the map, then its ready dialog's start button; the second runs to load the
    /// game scene.
    /// </summary>
    private void StartFromHall()
    {
        StartGame();
        UnityHost.Click("GameMainCamera/Map/Levels/Level1");
        UnityHost.Click(Ready + "/StartBtn");
        UnityHost.Run(1f);
    }

    [Fact]
    public void TimedLevelRunsFromTheHallToTheFailPanelAndBack()
    {
        StartFromHall();
        // Starting leaves 25 power; with only 4, in the next test, the start is refused.
        Assert.Equal(25, Player.GetPower());
        Assert.Equal("bgm_GameScene", PlaySoundManager.Instance.PlayingSceneSound);
        Assert.Equal("[E3A75A]Target:[FFFFFF]1000", Text("UI/Top/Target"));
        // The game is paused until the guide is clicked.
        Assert.Equal(0f, Time.timeScale);
        UnityHost.Run(1f);
        Assert.Equal("时间\n30", Text("UI/Top/Limit"));
        UnityHost.Click("UI/Guide");
        UnityHost.Run(21.5f);
        // 30 − 21.5 leaves 8.5 s, shown as 9, and Tool1's efc_12 hint is on; once time runs out
        // 8.6 s later, the prop popup replaces the hint.
        Assert.Equal("时间\n9", Text("UI/Top/Limit"));
        Assert.Equal(1, Effects("Tool1", "efc_12"));
        UnityHost.Run(8.6f);
        Assert.NotNull(Go("UI/PropNew(Clone)"));
        Assert.Equal(0, Effects("Tool1", "efc_12"));
        UnityHost.Run(10.5f); // the player has 10 s to choose
        Assert.False(On("UI/FailPanel"));
        UnityHost.Run(1f);
        Assert.True(On("UI/FailPanel"));
        // After failing, the game returns to the hall with level 1's ready dialog open again.
        Assert.Equal(1, Go("UI/FailPanel").transform.childCount);
        UnityHost.Run(3f);
        Assert.Equal("GAMEHALL", Application.loadedLevelName);
        Assert.True(On(Ready));
        Assert.Equal("1", Text(Ready + "/Title"));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void StartWithoutEnergyOpensTheEnergyPanel()
    {
        PlayerPrefs.SetInt("Power", 4);
        StartFromHall();
        // Instead of the level, the hall's buy-energy window opens, PowerSign is set to 1 and
        // power stays 4.
        Assert.True(UIGameHallInterface.instance.BuyPhysicalStrengthWindow.gameObject.activeInHierarchy);
        Assert.Equal(1, LevelDialogManager.PowerSign);
        Assert.Equal(4, Player.GetPower());
        LevelDialogManager.PowerSign = 0;
    }

    [Fact]
    public void GameUiShowsTargetStarMarksLitMarksAndPropHints()
    {
        Play(2);
        UIGameInInterface ui = UIGameInInterface.GetInstance();
        Assert.Equal("步数\n17", Text("UI/Top/Limit"));
        for (int i = 1; i <= 3; i++)
            Assert.Equal(100 * i, Go("UI/Top/ScoreBar/Star" + i).transform.localPosition.x, 3);
        // A target of -3 reads as Perfect.
        ui.RefreshPassTarget(-3);
        Assert.Equal("[E3A75A]Target:[FFFFFF]Perfect", Text("UI/Top/Target"));
        // At half progress star 1 uses the lit sprite 07 and star 2 the unlit 06.
        ui.RefreshAwardScore(0.5f);
        Assert.Equal(0.5f, Find<UIProgressBar>("UI/Top/ScoreBar").value);
        Assert.Equal("gamein_ditu_07", Find<UISprite>("UI/Top/ScoreBar/Star1").spriteName);
        Assert.Equal("gamein_ditu_06", Find<UISprite>("UI/Top/ScoreBar/Star2").spriteName);
        // The step count decides Tool5's efc_12 hint: on at 10 of 17, gone a frame after 11 of 17.
        ui.RefreshStep(10, 17);
        Assert.Equal(1, Effects("Tool5", "efc_12"));
        ui.RefreshStep(11, 17);
        UnityHost.Frame();
        Assert.Equal(0, Effects("Tool5", "efc_12"));
    }

    [Fact]
    public void IconTipsLaysOutOneIconPerConditionWithItsTexture()
    {
        Play(2);
        // Each level's condition count picks the icon layout: four icons at -100, -37, 20, 82 down
        // to one centred at 0; unused icons are hidden, and the last used one gets the level's
        // texture.
        foreach (var (level, xs, tex) in new[] {
            (4, new[] { -100f, -37f, 20f, 82f }, "color4_item"), (9, new[] { -60f, 20f, 90f }, "ice_block1"),
            (6, new[] { -30f, 30f }, "snow_block1"), (5, new[] { 0f }, "glod_item"), (7, new[] { 0f }, "color_colorItem") })
        {
            Player.CurLevelInfo = Player.GetLevelInfo(level);
            Object.FindObjectOfType<IconTips>().UpdateIcon();
            for (int i = 0; i < 4; i++)
            {
                Transform icon = Go("UI/Top/IconTips/Tip/Icon" + (i + 1)).transform;
                Assert.Equal(i < xs.Length, icon.gameObject.activeSelf);
                if (i < xs.Length) Assert.Equal(xs[i], icon.localPosition.x);
            }
            Assert.Equal("GameTexture/" + tex, Find<UITexture>("UI/Top/IconTips/Tip/Icon" + xs.Length).material.name);
        }
    }

    [Fact]
    public void WinSavesTheResultAndTheScoreDialogLeadsToTheNextLevel()
    {
        Play(2);
        MainGameManager.instance.curLevelinfo.m_CountScore = 2500;
        // A score of 2500 saves two stars, the score and level 2 as cleared.
        MainGameManager.instance.GameIsOk();
        UnityHost.Run(1.2f);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelStar2"));
        Assert.Equal(2500, PlayerPrefs.GetInt("LevelScore2"));
        Assert.Equal(2, Player.LastClearedLevelID);
        Assert.NotNull(Go("UI/efc_33_ui_jiesuan(Clone)"));
        Assert.Equal("分数2500", Text(Score + "Dialog-Wondows/Score/Label"));
        // The settlement effect goes after one more second, and the star effect shows stars 1 and
        // 2; that effect is gone two seconds later.
        UnityHost.Run(1f);
        Assert.Null(Go("UI/efc_33_ui_jiesuan(Clone)"));
        Assert.NotNull(GameObject.Find("efc_22_ui_pingxing2(Clone)"));
        Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(i => On(Score + "Star" + i)));
        UnityHost.Run(2f);
        Assert.Null(GameObject.Find("efc_22_ui_pingxing2(Clone)"));
        // Next returns to the hall with level 3's ready dialog.
        UnityHost.Click(Score + "Next");
        UnityHost.Run(1f);
        Assert.Equal("GAMEHALL", Application.loadedLevelName);
        Assert.Equal("3", Text(Ready + "/Title"));
    }

    [Fact]
    public void ScoreKeyShowsTheStarsOfTheLastLevelAndBackKeyGoesToTheHall()
    {
        Play(2);
        // Key A shows the score dialog with starLevel's three stars; Escape goes to the hall with
        // no ready dialog.
        GameBgUI.starLevel = 3;
        UnityHost.PressKey(KeyCode.A);
        UnityHost.Run(2f);
        Assert.All(new[] { 1, 2, 3 }, i => Assert.True(On(Score + "Star" + i)));
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Run(1f);
        Assert.Equal("GAMEHALL", Application.loadedLevelName);
        Assert.False(On(Ready));
    }

    [Fact]
    public void PauseDialogOpensOnceThenReplaysItsTweenAndExits()
    {
        Play(2);
        UnityHost.PressKey(KeyCode.Q);
        UnityHost.Run(0.5f);
        UnityHost.Click("Panel-PauseDialog/Continue");
        UnityHost.Run(0.5f);
        // Continue moves the dialog off to y −800 rather than destroying it.
        Assert.Equal(-800f, Go("Panel-PauseDialog").transform.localPosition.y);
        UnityHost.Click("UI/Pause");
        UnityHost.Run(0.5f);
        // Reopening reuses it: the scene print lists one Panel-PauseDialog, back at y 0.
        Assert.Single(UnityHost.Print(null).Split('\n'), "Panel-PauseDialog".Equals);
        Assert.Equal(0f, Go("Panel-PauseDialog").transform.localPosition.y);
        UnityHost.Click("Panel-PauseDialog/Exit");
        UnityHost.Run(1f);
        Assert.Equal("GAMEHALL", Application.loadedLevelName);
    }

    [Fact]
    public void PropSlotShowsItsCountOrAQuestionMarkAndBuysWithGold()
    {
        PlayerPropMgr.Instance.AddPropItem(8, 3, PlayerPropMgr.EPropType.GAME);
        Play(2);
        Assert.Equal("3", Text("UI/Bottom/Tool1/NumBg/Num"));
        // A stocked slot shows its count and hides Open; an empty slot shows Open and no count.
        Assert.False(Find<UISprite>("UI/Bottom/Tool1/Open").enabled);
        Assert.False(On("UI/Bottom/Tool2/NumBg"));
        Assert.True(Find<UISprite>("UI/Bottom/Tool2/Open").enabled);
        UnityHost.Click("UI/Bottom/Tool1");
        // Clicking a stocked slot opens no buy window and leaves the count at 3.
        Assert.False(On("UI/BuyPropsWindow"));
        Assert.Equal("3", Text("UI/Bottom/Tool1/NumBg/Num"));
        UnityHost.Click("UI/Bottom/Tool2");
        UnityHost.Run(0.5f);
        Assert.Equal("dj_icon_01", Find<UISprite>("UI/BuyPropsWindow/BuyProp/Icon").spriteName);
        // The buy window pauses the game until it is closed, when the time scale is back at 1.
        Assert.Equal(0f, Time.timeScale);
        UnityHost.Click("UI/BuyPropsWindow/BuyProp/BuyBtn");
        Assert.Equal(470, PlayerPropMgr.Instance.Gold);
        // The purchase leaves 470 gold, one prop in the slot and its efc_18 effect.
        Assert.Equal("1", Text("UI/Bottom/Tool2/NumBg/Num"));
        Assert.Equal(1, Effects("Tool2", "efc_18"));
        UnityHost.Click("UI/BuyPropsWindow/BuyProp/CloseBtn");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PropPopupCountsDownAndClosesAtZero()
    {
        Play(2);
        MainGameManager.instance.StepsOut();
        UnityHost.Run(2f);
        // Two seconds after the steps run out the popup's digit sprite is 09; about ten seconds in
        // it is gone with BPShowe false, and the fail panel follows.
        Assert.Equal("shuzi_guanka_09", Find<UISprite>("UI/Prop(Clone)/Num").spriteName);
        UnityHost.Run(9f);
        Assert.Null(Go("UI/Prop(Clone)"));
        Assert.False(MainGameManager.BPShowe);
        UnityHost.Run(1.5f);
        Assert.True(On("UI/FailPanel"));
    }

    [Fact]
    public void EffectTimerFiresOnce()
    {
        Play(2);
        int fired = 0;
        // A 0.5 s timer over 2 s of frames fires exactly once.
        TemTimeControl.instance.TimeControl(true, 0.5f, () => fired++);
        UnityHost.Run(2f);
        Assert.Equal(1, fired);
    }

    [Fact]
    public void BottlesShowTheirOwnStarScoresForTwoSeconds()
    {
        Play(2);
        string[] names = { "UI/OneStarGold", "UI/TwoStarGold", "UI/ThreeStarGold" };
        foreach (string n in names) UnityHost.Click(n);
        // The three bottles show 1200, 2400 and 3600, hide after about two seconds, and each click
        // shows its own again.
        Assert.Equal(new[] { "1200", "2400", "3600" }, names.Select(Text));
        UnityHost.Run(2.1f);
        Assert.All(names, n => Assert.False(Find<UILabel>(n).enabled));
        UnityHost.Click(names[1]);
        Assert.True(Find<UILabel>(names[1]).enabled);
    }

    [Fact]
    public void RotatedItemMovesStraightToItsWorldTarget()
    {
        Play(2);
        GameObject item = new GameObject("Item");
        // The item is turned 90° about z, yet both moves must end within 0.01 of the world target;
        // each loop stops when the call returns true, or after 100 frames.
        item.transform.eulerAngles = new Vector3(0, 0, 90);
        Vector3 target = new Vector3(30, 0, 0);
        int steps = 0;
        while (!TempPropsUse.instance.LineMoveTo(item, target, TempPropsUse.effectSpeed) && steps++ < 100) UnityHost.Frame();
        Assert.True((item.transform.position - target).magnitude < 0.01f);
        steps = 0;
        while (!TempPropsUse.instance.LineMoveToSpecial(item, Vector3.zero, TempPropsUse.effectSpeed) && steps++ < 100) UnityHost.Frame();
        Assert.True(item.transform.position.magnitude < 0.01f);
    }

    [Fact]
    public void BattlePanelNamesTheTouchedItemAndItsButtonsPickTheBattle()
    {
        Play(2);
        BattleControll battle = Find<BattleControll>("UI/Battle");
        // The battle panel's label names girl1; Item2 selects BATTLE_THREE.
        Assert.Equal("girl1", Text("UI/Battle"));
        UnityHost.Click("UI/Battle/Item2");
        Assert.Equal(Battle.Type.BATTLE_THREE, battle.battleType);
        UnityHost.Click("UI/Battle/Item0");
        // Item0 closes the panel and shows Pass; Return also closes it, showing Login.
        Assert.False(On("UI/Battle"));
        Assert.True(On("UI/Pass"));
        Go("UI/Battle").SetActive(true);
        UnityHost.Click("UI/Battle/Return");
        Assert.False(On("UI/Battle"));
        Assert.True(On("UI/Login"));
    }
}
