/*
 * Exercises popups and tips by finding their UI objects through hierarchy paths in the simulated
 * host. Box and HighScore are path prefixes that each check appends a child name to. The
 * message-box tests cover the Yes callback, a Yes with no callback, and the loading popup that
 * turns into a timeout message. The high-score test signs in twice to check that the friend rows
 * are reused. The remaining tests cover word tips, the gold dialog, the loading-scene tip and the
 * timed reshuffle notice. Most tests end by asserting that the host caught no exceptions.
 */
using System.Collections.Generic;
using NorberoEngine;
using UnityEngine;
using Xunit;

public class PopupTest : GameTest
{
    const string Box = "MessageBox(Clone)/Win/";
    const string HighScore = "GameMainCamera/HallUI/Windows/LevelReady/HighscoreUI(Clone)/";

    static string Word(int id) { return Singleton<WordTool>.Instance.GetWord(id); }
    static GameObject Go(string path) { return UnityHost.FindPath(path); }
    /// <summary>
    /// The loaded resource is cast to GameObject, so the path must name a prefab.
    /// </summary>
    static GameObject Load(string path) { return (GameObject)Object.Instantiate(Resources.Load(path)); }

    [Fact]
    public void ShowYesRunsTheCallbackAndCloses()
    {
        int called = 0;
        // One counter is shared by both popups in this test, so the expected values are
        // cumulative: 1, then 2.
        MessageBox.Show("Title", "Text", true, "OK", () => called++);
        UnityHost.Frame();
        Assert.Equal("OK", Text(Box + "BtnYes/Label"));
        Assert.True(Go(Box + "BtnClose").activeSelf);
        Assert.False(Go(Box + "BtnCancel").activeSelf);
        UnityHost.Click(Box + "BtnYes");
        UnityHost.Frame();
        Assert.Equal(1, called);
        Assert.Null(Go("MessageBox(Clone)"));

        // The label is read with no frame in between, so this popup must set its button text
        // before the call returns.
        MessageBox.ShowMessageFaceBookLogout(() => called++);
        Assert.Equal("logout!", Text(Box + "BtnYes/Label"));
        UnityHost.Click(Box + "BtnYes");
        UnityHost.Frame();
        Assert.Equal(2, called);
        Assert.Null(Go("MessageBox(Clone)"));
    }

    [Fact]
    public void YesWithoutCallbackStaysOpen()
    {
        // With a null callback, clicking Yes leaves the box open showing words 309 to 311.
        MessageBox.ShowMessageBuySucsess(null);
        UnityHost.Click(Box + "BtnYes");
        UnityHost.Frame();
        Assert.Equal(Word(309), Text(Box + "Title"));
        Assert.Equal(Word(310), Text(Box + "Text"));
        Assert.Equal(Word(311), Text(Box + "BtnYes/Label"));
    }

    [Fact]
    public void LoadingPopupTurnsIntoTheTimeoutMessageAfterTenSeconds()
    {
        MessageBox.ShowFaceBookConnect("wait", "connecting", true, "late", "timed out");
        // At 9.5 s the loading state still shows. The extra 0.6 s crosses the ten-second timeout
        // and swaps in the late title and text, hides the spinner and shows Cancel.
        UnityHost.Run(9.5f);
        Assert.Equal("wait", Text(Box + "Title"));
        Assert.True(Go(Box + "Loading").activeSelf);
        UnityHost.Run(0.6f);
        Assert.Equal("late", Text(Box + "Title"));
        Assert.Equal("timed out", Text(Box + "Text"));
        Assert.False(Go(Box + "Loading").activeSelf);
        Assert.True(Go(Box + "BtnCancel").activeSelf);
    }

    [Fact]
    public void HighScoreAfterSignInShowsFriendsSortedWithWordsAndHeads()
    {
        // With level 9 recorded as last cleared, level 10 is playable, so clicking it opens the
        // level-ready window with its high-score panel.
        PlayerPrefs.SetInt("LastClearedLevelID", 9);
        StartGame();
        UnityHost.Click("GameMainCamera/Map/Levels/Level10");
        Assert.Equal(Word(312), Text(HighScore + "Title"));
        Assert.Equal(Word(314), Text(HighScore + "NoLog/Text"));
        Assert.Equal(Word(313), Text(HighScore + "Me/Name"));
        // With no saved score for the level, the panel shows "--".
        Assert.Equal("--", Text(HighScore + "Me/Score"));
        Assert.False(Go(HighScore + "LogOK").activeSelf);

        UnityHost.Click(HighScore + "NoLog/BtnFaceBook");
        UnityHost.Frame();
        Assert.Equal("loading", Text(Box + "Title"));
        // 2.5 s lets the simulated sign-in finish and fill the friend rows.
        UnityHost.Run(2.5f);
        AssertRows();
        Assert.Equal("head_100", Find<UITexture>(HighScore + "Me/Head").mainTexture.name);

        // the plain "loading ok" message cancelled the loading popup's timeout
        UnityHost.Run(10f);
        // The trailing space is part of the expected title.
        Assert.Equal("loading ok ", Text(Box + "Title"));

        // reopened and signed in again: the rows are reused, the score shown
        UnityHost.Click(Box + "BtnCancel");
        Find<UIGameHallInterface>("GameMainCamera/HallUI").HideAllWindow();
        // Saving the level score before reopening shows it as the player's own score, "500".
        PlayerPrefs.SetInt("LevelScore10", 500);
        UnityHost.Click("GameMainCamera/Map/Levels/Level10");
        Assert.Equal("500", Text(HighScore + "Me/Score"));
        Assert.True(Go(HighScore + "NoLog").activeSelf);
        UnityHost.Click(HighScore + "NoLog/BtnFaceBook");
        UnityHost.Run(2.5f);
        AssertRows();
        Assert.Empty(UnityHost.Exceptions);
    }

    /// <summary>
    /// Checks the first three entries of the player's friend list against the three row children in
    /// order. The scores must not increase down the list. Each score label is word 316 when
    /// HighScore is below 10 and word 315 otherwise, for example 9 gives 316 and 10 gives 315. Each
    /// head texture must be named "head_" plus the friend's ID.
    /// </summary>
    static void AssertRows()
    {
        List<FaceBookUserInfo> friends = PlayerInfo.GetInstence().l_FacebookFriendinfo;
        Transform rows = Go(HighScore + "LogOK/Friends").transform;
        Assert.True(Go(HighScore + "LogOK").activeInHierarchy);
        // Exactly three rows are expected, and the friend list needs at least three entries or the
        // indexing below throws.
        Assert.Equal(3, rows.childCount);
        for (int i = 0; i < 3; i++)
        {
            SmallPlayerInfoCtl row = rows.GetChild(i).GetComponent<SmallPlayerInfoCtl>();
            if (i > 0) Assert.True(friends[i - 1].HighScore >= friends[i].HighScore);
            Assert.Equal(friends[i].Name, row.lblName.text);
            Assert.Equal(Word(friends[i].HighScore < 10 ? 316 : 315), row.lblScore.text);
            Assert.Equal("head_" + friends[i].ID, row.headImg.mainTexture.name);
        }
    }

    [Fact]
    public void TipsShowTheirWordsAndClose()
    {
        GameObject tip = Load("Prefabs/Tips/WordTip");
        tip.GetComponent<WordTipCtrl>().WordId = 2553;
        UnityHost.Frame();
        Assert.Equal(Word(2553), tip.GetComponentInChildren<UILabel>().text);
        UnityHost.Click(tip);
        // Unity's overloaded == reports a destroyed object as null, while Assert.Null checks the
        // plain reference, so the comparison is used here.
        Assert.True(tip == null);

        GameObject dialog = Load("Prefabs/MenuBtns/NotEnoughGoldDialog");
        UnityHost.Click(dialog.transform.Find("CloseBtn").gameObject);
        UnityHost.Frame();
        Assert.True(dialog == null);

        Application.LoadLevel("LOADING");
        UnityHost.Frame();
        UnityHost.Frame();
        // The loading tip may be any one of words 200, 201 or 202, so membership is checked rather
        // than one value.
        Assert.Contains(Text("GameMainCamera/Loading/Tip"), new[] { Word(200), Word(201), Word(202) });
    }

    [Fact]
    public void ReshuffleNoticeShowsItsWordThenReshufflesAfterOneSecond()
    {
        Play(2);
        MatchManager match = MainGameManager.instance.MatchManager;
        GameObject notice = Load("Prefabs/Tips/FreshRandom");
        // At 0.9 s the notice still shows word 2510 and no reshuffle has happened. By 1.1 s the
        // notice is destroyed, freshCount is 1 and isCanFresh is false.
        UnityHost.Run(0.9f);
        Assert.Equal(Word(2510), notice.GetComponentInChildren<UILabel>().text);
        Assert.Equal(0, match.freshCount);
        UnityHost.Run(0.2f);
        Assert.True(notice == null);
        Assert.Equal(1, match.freshCount);
        Assert.False(match.isCanFresh);
        UnityHost.Run(1f);
        // One second later the effect is mid-flight between y 50 and 150. After another 1.1 s it
        // is gone.
        Assert.InRange(GameObject.Find("FreshEffect").transform.position.y, 50f, 150f);
        UnityHost.Run(1.1f);
        Assert.Null(GameObject.Find("FreshEffect"));
        Assert.Empty(UnityHost.Exceptions);
    }
}
