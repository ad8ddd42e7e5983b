/*
 * Tests the lottery wheel against a local game server that each test instance starts and Dispose
 * stops. Hall wraps the registered 1017 handler so every offer is recorded, and when slice is set
 * the wrapper also forces the winning slice, before passing the offer on. Offer feeds the handler
 * directly to set the price type and amount with no server. The tests cover a free spin and its
 * prize, local payment and shortfalls, and the wheel being closed below level 15 and in-game.
 */
using System;
using System.Collections.Generic;
using NorberoEngine;
using TalviNia;
using UnityEngine;
using Xunit;

public class WheelTest : GameTest, IDisposable
{
    private const string Panel = "GameMainCamera/Panel(Clone)";
    private readonly GameServer.Server server = GameServer.Server.Start(ServerTest.FreePort());
    private readonly List<GameLotteryInfo> offers = new List<GameLotteryInfo>();
    private int slice;

    /// <summary>
    /// Because the class lists IDisposable again, this hiding method implements the interface. It
    /// stops the server before the base cleanup.
    /// </summary>
    public new void Dispose()
    {
        server.Stop();
        base.Dispose();
    }

    private static int Gold { get { return Singleton<PlayerPropMgr>.Instance.Gold; } }
    private static string Word(int id) { return Singleton<WordTool>.Instance.GetWord(id); }

    /// <summary>The hall; offers reaching the 1017 handler are recorded (and name `slice` if set).</summary>
    private void Hall(int level, int gold, int silver)
    {
        PlayerPrefs.SetInt("LastClearedLevelID", level);
        PlayerPrefs.SetInt("Gold", gold);
        PlayerPrefs.SetInt("Silver", silver);
        NorberoHTTPMsgManager.ServerAddress = server.Url;
        StartGame();
        Dictionary<string, HttpGameClient.ServerResponseOpt> opts = Singleton<BaseOperation>.Instance.responseHttpOpts;
        // The original handler is captured before being replaced, so the wrapper can forward to
        // it.
        HttpGameClient.ServerResponseOpt handler = opts["1017"];
        opts["1017"] = m =>
        {
            // A slice of 0 keeps the result the server sent.
            if (slice > 0) m.lotteryInfo.lotteryResult = slice;
            offers.Add(m.lotteryInfo);
            handler(m);
        };
    }

    /// <summary>Clicks the hall's wheel entry; the first offer opens the panel, whose Start asks again.</summary>
    private void Open()
    {
        UnityHost.Click("GameMainCamera/HallUI/GamblingBtn");
        // Two offers are expected: one from the click and one from the panel's Start.
        ServerTest.Pump(() => offers.Count == 2);
    }

    private static void Offer(int type, int money)
    {
        // The handler is called synchronously, so the panel updates before Offer returns.
        GameLotteryInfo info = new GameLotteryInfo { type = type, money = money, lotteryResult = 1, leftTime = 3600000 };
        Singleton<BaseOperation>.Instance.responseHttpOpts["1017"](new ServerResponse { cmdid = "1017", lotteryInfo = info });
    }

    private static void ClickStart()
    {
        UnityHost.Click(Panel + "/Start");
        UnityHost.Frame();
    }

    private static string Tip()
    {
        return Text("GameMainCamera/JoinNetTip(Clone)/Bg/Label");
    }

    [Fact]
    public void FreeSpinStopsOnTheOfferedSliceAndGrantsItsPrize()
    {
        slice = 7; // 金币500
        Hall(15, 500, 50000);
        Open();
        UnityHost.Frame();

        Assert.Single(Camera.main.GetComponentsInChildren<GamblingUI>());
        List<ModelGambling> rows = DataManager.Instance.GetModels<ModelGambling>(ModelType.GAMBLING);
        Transform wheel = UnityHost.FindPath(Panel + "/Wheel").transform;
        // The wheel's eight labels start with the shop names of the first eight gambling rows.
        Assert.Equal(8, wheel.childCount);
        for (int i = 0; i < 8; i++)
            Assert.StartsWith(DataManager.Instance.GetModel<ModelShopItem>(123, rows[i].RewardID).Name, wheel.GetChild(i).GetComponent<UILabel>().text);
        // A free spin shows word 305 as its cost and stores FreeTime 1.
        Assert.Equal(Word(305), Text(Panel + "/Start/Cost"));
        Assert.Equal(1, PlayerPrefs.GetInt("FreeTime"));
        Assert.Matches(@"^\d\d:\d\d:\d\d$", Text(Panel + "/Time"));
        Assert.Equal("500", Text(Panel + "/Gold"));
        Assert.True(UnityHost.FindPath(Panel + "/RoleRoot").transform.GetChild(0).Find("shangcheng").gameObject.activeSelf);

        ClickStart();
        UnityHost.Run(1f);
        UISprite[] lamps = UnityHost.FindPath(Panel + "/Lights").GetComponentsInChildren<UISprite>();
        Assert.Equal(12, lamps.Length);
        // One second into the spin, exactly one of the 12 lamps is lit.
        Assert.Single(lamps, l => l.spriteName == "xyzp_liangdeng");
        UnityHost.Run(4.5f);
        ServerTest.Pump(() => UnityHost.FindPath("GameMainCamera/Panel-Reward(Clone)") != null);

        // The wheel's z rotation is turned into the angle under the pointer at 90°. The double
        // modulo keeps it in 0 to 360 because C#'s % keeps the sign. Example: z 150 gives −60,
        // then 300, which falls inside slice 7's range of 279 to 306.
        float top = ((90f - wheel.eulerAngles.z) % 360f + 360f) % 360f;
        Assert.InRange(top, (slice - 1) * 45f + 9f, slice * 45f - 9f);
        // The starting 500 plus the 500-gold prize gives 1000.
        Assert.Equal(1000, Gold);
        Assert.Equal("1000", Text(Panel + "/Gold"));
        Assert.Single(UnityHost.FindPath("GameMainCamera/Panel-Reward(Clone)/Grid").GetComponentsInChildren<RewardItem>());

        ClickStart(); // after a spin the next click asks for a new offer: silver now
        ServerTest.Pump(() => offers.Count == 3);
        // Amounts of ten thousand and over show in 万: 20000 and 25000 both read "2万", while 9000
        // reads "9000".
        Assert.Equal("2万", Text(Panel + "/Start/Cost"));
        Assert.Equal(0, PlayerPrefs.GetInt("FreeTime"));

        UnityHost.Click(Panel + "/Close");
        UnityHost.Frame();
        Assert.Null(UnityHost.FindPath(Panel));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void PriceIsPaidLocallyAndShortMoneyStopsTheSpin()
    {
        Hall(15, 10, 15000);
        Open();

        // Type 2 is priced in silver. 25000 is more than the 15000 held, so the click shows tip
        // 2509 and takes nothing.
        Offer(2, 9000);
        Assert.Equal("9000", Text(Panel + "/Start/Cost"));
        Offer(2, 25000);
        Assert.Equal("2万", Text(Panel + "/Start/Cost"));
        Assert.Equal("gkzb_ditu_14", Find<UISprite>(Panel + "/Start/CostIcon").spriteName);
        ClickStart();
        Assert.Equal(Word(2509), Tip());
        Assert.Equal(15000, Singleton<PlayerPropMgr>.Instance.Silver);

        // Type 3 is priced in gold. 20 is more than the 10 held, so the not-enough-gold dialog
        // opens and gold is unchanged.
        Offer(3, 20);
        Assert.Equal("20", Text(Panel + "/Start/Cost"));
        ClickStart();
        Assert.NotNull(UnityHost.FindPath("GameMainCamera/NotEnoughGoldDialog(Clone)"));
        Assert.Equal(10, Gold);

        Singleton<PlayerPropMgr>.Instance.Gold = 50;
        // With 50 gold the spin pays 20, leaving 30. The second click during the spin is ignored.
        ClickStart();
        ClickStart(); // while spinning: nothing
        Assert.Equal(30, Gold);

        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Frame();
        // Escape takes two frames to close the panel.
        UnityHost.Frame();
        Assert.Null(UnityHost.FindPath(Panel));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void WheelIsClosedBelowLevel15AndInGame()
    {
        Hall(14, 500, 0);
        UnityHost.Click("GameMainCamera/HallUI/GamblingBtn");
        // The 300 ms real-time wait gives any request time to arrive. The offers list must still
        // be empty.
        System.Threading.Thread.Sleep(300);
        UnityHost.Frame();
        // Below level 15 the button shows tip 2553 instead of asking for an offer.
        Assert.Equal(Word(2553), Tip());
        Assert.Empty(offers);

        PlayerPrefs.SetInt("LastClearedLevelID", 16);
        Application.LoadLevel("GameScene");
        UnityHost.Frame();
        UnityHost.Click("UI/GamblingBtn");
        System.Threading.Thread.Sleep(300);
        UnityHost.Frame();
        // In the game scene the button shows tip 2554, and no offer is requested.
        Assert.Equal(Word(2554), Tip());
        Assert.Empty(offers);
    }
}
