/*
 * Runs purchase flows against the Android device stub. Without AnswerPaidForTest(true), buys fail,
 * and each failure reaches BuyCtrl's OnBuyFailed as a product id and code. Once paid answers are
 * switched on, the same flows grant their goods and BuyCtrl.TotalCostRMB adds up the money spent.
 * The tests cover the level-16 unlock panel, gold recharge and in-game prop purchases. Each test
 * checks the saved prefs, the UI state and the running cost.
 */
using NorberoEngine;
using UnityEngine;
using Xunit;

public class PurchaseTest : GameTest
{
    private const string Lock = "GameMainCamera/LevelLock(Clone)";
    private const string SpecialLock = "GameMainCamera/Map/Levels/Level16/SpecialLock";

    /// <summary>Hall with levels 1-15 cleared (15 stars of the 30 needed); level 16 opens its lock panel.</summary>
    private void StartAtTheLock()
    {
        // Levels 1 to 5 at 3 stars each give 5 × 3 = 15 stars, half of the 30 that level 16 needs.
        PlayerPrefs.SetInt("LastClearedLevelID", 15);
        for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("LevelStar" + i, 3);
        StartGame();
        UnityHost.Click("GameMainCamera/Map/Levels/Level16");
        UnityHost.Frame();
    }

    private static int Gold { get { return Singleton<PlayerPropMgr>.Instance.Gold; } }

    private static void OpenBuyGold()
    {
        UnityHost.Click("GameMainCamera/HallUI/Top/Diamond");
        UnityHost.Frame();
    }

    [Fact]
    public void PurchaseAtTheStartEndsUnpaid()
    {
        StartAtTheLock();
        string failed = "";
        // Every failed buy appends "id:code;", so the final string also records the order of the
        // failures.
        BuyCtrl.Instance.OnBuyFailed += delegate(int id, string code) { failed += id + ":" + code + ";"; };
        int gold = Gold;
        UnityHost.Click(Lock + "/BuyBtn");
        UnityHost.Frame();
        Assert.Null(UnityHost.FindPath(Lock));
        Assert.True(UnityHost.FindPath(SpecialLock).activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelUnlock16"));

        OpenBuyGold();
        UnityHost.Click("GameMainCamera/HallUI/Windows/Recharge/Gold200");
        UnityHost.Frame();
        // The unlock attempt fails first as product 103 and the gold recharge second as product 3,
        // each with its own code.
        Assert.Equal("103:30000900005;3:30000900001;", failed);
        Assert.Equal(gold, Gold);
        Assert.Equal(0, PlayerPrefs.GetInt("HasFirstRecharge"));
        // Nothing was paid, so the running cost stays 0.
        Assert.Equal(0, BuyCtrl.TotalCostRMB);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void LockPanelShowsStarProgressAndCloses()
    {
        StartAtTheLock();
        // 15 of 30 stars gives the slider value 15 / 30 = 0.5.
        Assert.Equal(0.5f, Find<UISlider>(Lock + "/Progress").value);
        Assert.Equal("15 / 30", Text(Lock + "/Progress/Label"));
        // The bottom text states the 30 − 15 = 15 stars still missing.
        Assert.Equal("还需要15颗星星才可解锁，每关最多可获得三颗星星呦~", Text(Lock + "/Bottom"));
        UnityHost.Click(Lock + "/LockCloseBtn");
        UnityHost.Frame();
        Assert.Null(UnityHost.FindPath(Lock));
    }

    [Fact]
    public void PaidUnlockOpensTheLevelAndClosesThePanel()
    {
        StartAtTheLock();
        AndroidDevice.AnswerPaidForTest(true);
        UnityHost.Click(Lock + "/BuyBtn");
        UnityHost.Frame();
        Assert.Null(UnityHost.FindPath(Lock));
        Assert.False(UnityHost.FindPath(SpecialLock).activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlock16"));
        // The single paid unlock adds 6 to the running cost.
        Assert.Equal(6, BuyCtrl.TotalCostRMB);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void PaidGoldIsGrantedAndOtherProductsAreIgnored()
    {
        StartGame();
        AndroidDevice.AnswerPaidForTest(true);
        int gold = Gold;
        OpenBuyGold();
        UnityHost.Click("GameMainCamera/HallUI/Windows/Recharge/Gold200");
        UnityHost.Frame();
        Assert.Equal(gold + 200, Gold);
        Assert.Equal(1, PlayerPrefs.GetInt("HasFirstRecharge"));
        Assert.True(UnityHost.FindPath("GameMainCamera/HallUI/Windows/Recharge/Gold200/Done").activeSelf);

        // Product 13 is paid but grants no gold, while the running cost rises to 32 for both paid
        // purchases of this test.
        BuyCtrl.Instance.Buy(13);
        UnityHost.Frame();
        Assert.Equal(gold + 200, Gold);
        Assert.Equal(32, BuyCtrl.TotalCostRMB);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void PaidPropsAreGrantedInTheGame()
    {
        PlayerPrefs.SetInt("LastClearedLevelID", 1);
        StartGame();
        // The game scene is entered through LOADING, and one second lets it load before props are
        // bought.
        ScreenManager.Instance.ChangeScreen(ScreenManager.Instance, "GameScene", "LOADING");
        UnityHost.Run(1f);
        AndroidDevice.AnswerPaidForTest(true);

        // Running out of steps opens the prop offer without a cancel button. Buying from it closes
        // it and clears MainGameManager.BPShowe.
        MainGameManager.instance.StepsOut();
        UnityHost.Frame();
        Assert.False(UnityHost.FindPath("UI/Prop(Clone)/BG/CancelSprite").activeSelf);
        UnityHost.Click("UI/Prop(Clone)/BG/OKSprite");
        UnityHost.Frame();
        Assert.Null(UnityHost.FindPath("UI/Prop(Clone)"));
        Assert.False(MainGameManager.BPShowe);

        UnityHost.Click("UI/Bottom/Tool3");
        UnityHost.Run(1f);
        UnityHost.Click("UI/BuyPropsWindow/BuyProp/BuyBtn");
        UnityHost.Frame();
        // The tool-3 purchase grants one of item 12, shows "1" on its badge and costs 4.
        Assert.Equal(1, PlayerInfo.GetInstence().GetPlayerItems(12));
        Assert.Equal("1", Text("UI/Bottom/Tool3/NumBg/Num"));
        Assert.Equal(4, BuyCtrl.TotalCostRMB);
        Assert.Empty(UnityHost.Exceptions);
    }
}
