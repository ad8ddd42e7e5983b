/*
 * Checks the hall screen after StartGame: the settings drawer, the head picker, menu UIs opening
 * only once, the new-player guide steps chosen by LastClearedLevelID, and the map's drag limit.
 * Each step clicks or presses a key through UnityHost, runs frames, then looks up objects by path.
 * The half-second runs give tweens time to reach their end positions.
 */
using UnityEngine;
using Xunit;

public class HallTest : GameTest
{
    [Fact]
    public void SettingsDrawerOpensAndClosesWithTheArrow()
    {
        StartGame();
        Transform menu = UnityHost.FindPath("GameMainCamera/HallUI/SettingMenu").transform;

        // The first click opens the drawer: arrow sprite 08 and the menu at y 220; the second
        // closes it again to sprite 07 and y 420.
        UnityHost.Click("GameMainCamera/HallUI/SettingBtn");
        UnityHost.Run(0.5f);
        Assert.Equal("zhujiemian_anniu_08", Find<UISprite>("GameMainCamera/HallUI/SettingBtn/Dir").spriteName);
        Assert.Equal(new Vector3(580, 220, 0), menu.localPosition);

        UnityHost.Click("GameMainCamera/HallUI/SettingBtn");
        UnityHost.Run(0.5f);
        Assert.Equal("zhujiemian_anniu_07", Find<UISprite>("GameMainCamera/HallUI/SettingBtn/Dir").spriteName);
        Assert.Equal(new Vector3(580, 420, 0), menu.localPosition);
    }

    [Fact]
    public void HeadPickerShowsTwoARowHighlightsTheSavedHeadAndSetsTheClickedOne()
    {
        // The saved head is the third icon, so headPic2 is the only one whose highlight sprite is
        // enabled.
        PlayerPrefs.SetString("HallHeadTex", "touxiang_icon_03");
        StartGame();
        UnityHost.Click("Camera/MenuBtns/HallHead");
        UnityHost.Frame();

        // Four heads two to a row give a 360 high background; headPic2 shares headPic0's x and
        // sits below headPic1, so it starts the second row.
        Assert.Equal(360, Find<UISprite>("Camera/HallHeadUI/Bg").height);
        Transform[] heads = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            heads[i] = UnityHost.FindPath("Camera/HallHeadUI/Grid/headPic" + i).transform;
            Assert.Equal(i == 2, heads[i].GetComponentInChildren<UISprite>().enabled);
        }
        Assert.Equal(heads[0].localPosition.x, heads[2].localPosition.x);
        Assert.True(heads[2].localPosition.y < heads[1].localPosition.y);

        // Clicking a head saves its name, shows it on the menu button and closes the picker.
        UnityHost.Click(heads[1].gameObject);
        UnityHost.Frame();
        Assert.Equal("touxiang_icon_02", PlayerPrefs.GetString("HallHeadTex"));
        Assert.Equal("touxiang_icon_02", Find<UITexture>("Camera/MenuBtns/HallHead").mainTexture.name);
        Assert.Null(UnityHost.FindPath("Camera/HallHeadUI"));
    }

    [Fact]
    public void MenuOpensItsUIOnceWithTheBlurAndTheSettingsExitCloses()
    {
        StartGame();

        UnityHost.Click("Camera/MenuBtns/SystemSet");
        UnityHost.Frame();
        // A second click on the same entry must not build a second UI; one ExitBtn under Camera
        // proves there is one SystemSetUI.
        UnityHost.Click("Camera/MenuBtns/SystemSet");
        UnityHost.Frame();
        Assert.Single(UnityHost.FindPath("Camera").GetComponentsInChildren<ExitBtn>());
        Assert.True(UnityHost.FindPath("Camera/SystemSetUI/Fuzzy").activeSelf);

        // Both Escape and the UI's ExitBtn remove the whole SystemSetUI.
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Run(0.5f);
        Assert.Null(UnityHost.FindPath("Camera/SystemSetUI"));

        UnityHost.Click("Camera/MenuBtns/SystemSet");
        UnityHost.Frame();
        UnityHost.Click("Camera/SystemSetUI/ExitBtn");
        UnityHost.Run(0.5f);
        Assert.Null(UnityHost.FindPath("Camera/SystemSetUI"));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void ClothesGuideRunsOnLevelTwoIntoTheClothesUI()
    {
        // With level 1 cleared the clothes guide hand shows and the wheel guide does not.
        PlayerPrefs.SetInt("LastClearedLevelID", 1);
        StartGame();
        Assert.True(UnityHost.FindPath("Camera/MenuBtns/Clothes/Hand").activeSelf);
        Assert.False(UnityHost.FindPath("GameMainCamera/HallUI/GamblingBtn/CompassGuide").activeSelf);

        UnityHost.Click("Camera/MenuBtns/Clothes");
        UnityHost.Frame();
        // Clicking the clothes entry moves the hand into ClothesUI and stores guide step 2.
        Assert.False(UnityHost.FindPath("Camera/MenuBtns/Clothes/Hand").activeSelf);
        Assert.True(UnityHost.FindPath("Camera/ClothesUI/Suit/Hand").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("GuideSchedule"));
    }

    [Fact]
    public void WheelGuideShowsAfterLevelFifteenWithoutTheClothesGuide()
    {
        // With level 15 cleared only the wheel guide shows, and the guide's schedule is 16.
        PlayerPrefs.SetInt("LastClearedLevelID", 15);
        StartGame();
        Assert.True(UnityHost.FindPath("GameMainCamera/HallUI/GamblingBtn/CompassGuide").activeSelf);
        Assert.False(UnityHost.FindPath("Camera/MenuBtns/Clothes/Hand").activeSelf);
        Assert.Equal(16, MainCityGuide.Instance.schedule);
    }

    [Fact]
    public void DragLimitIsOffWhileAPanelIsOpen()
    {
        StartGame();
        UILimitDrag limit = Find<UILimitDrag>("GameMainCamera/Map");
        Assert.True(limit.enabled);

        // Opening the head picker turns the map's UILimitDrag off; clicking the picker's root
        // closes it and turns the limit on again.
        UnityHost.Click("Camera/MenuBtns/HallHead");
        UnityHost.Frame();
        Assert.False(limit.enabled);

        UnityHost.Click("Camera/HallHeadUI");
        UnityHost.Frame();
        Assert.True(limit.enabled);
    }
}
