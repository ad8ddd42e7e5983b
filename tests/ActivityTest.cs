/*
 * Drives the hall's activity panels (seven-day login, first recharge, cumulative recharge, month
 * card) by clicking through UnityHost and checks labels, rewards and player props. Open clicks a
 * MenuBtns entry and returns the path prefix of the UI it builds, which Row, Button and Text then
 * read from. Row and Button turn a row or a button into one "label|…|enabled" string, so a single
 * assert checks a whole row. Real network answers come from a local GameServer and are waited for
 * with Until. Faked answers are injected with Dispatch.
 */
using System.Linq;
using NorberoEngine;
using TalviNia;
using UnityEngine;
using Xunit;

public class ActivityTest : GameTest
{
    /// <summary>
    /// Read on every use rather than cached, because each test's constructor clears the Singleton
    /// instances.
    /// </summary>
    static PlayerPropMgr Props { get { return Singleton<PlayerPropMgr>.Instance; } }

    // the hall entry: a MenuBtns child opens Prefabs/<name>UI under "Camera"
    static string Open(string name)
    {
        // The returned prefix ends in a slash so callers append child names: Open("SevenDays")
        // gives "Camera/SevenDaysUI/", and p + "Grid" is "Camera/SevenDaysUI/Grid".
        Assert.True(UnityHost.Click("Camera/MenuBtns/" + name));
        UnityHost.Frame();
        return "Camera/" + name + "UI/";
    }

    static void Close()
    {
        // Escape closes the open activity UI; the short run lets it be destroyed, which the
        // seven-day test checks before reopening.
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Run(0.1f);
    }

    static string Row(string panel, int i)
    {
        // Flattens grid row i into title, the row's reward labels joined by commas, then its
        // button, e.g. "第1天|金币100|我要领取|True".
        Transform row = UnityHost.FindPath(panel + "Grid").transform.GetChild(i);
        return row.Find("Title").GetComponent<UILabel>().text + "|"
            + string.Join(",", row.Find("Grid").GetComponentsInChildren<UILabel>().Select(l => l.text)) + "|" + Button(row.Find("Btn"));
    }

    static string Button(Transform btn)
    {
        // The bool prints as True or False, so a disabled claimed button reads "...|False".
        return btn.GetComponentInChildren<UILabel>().text + "|" + btn.GetComponent<UIButton>().isEnabled;
    }

    static string Button(string path) { return Button(UnityHost.FindPath(path).transform); }

    static string RewardPanel()
    {
        // Joins the reward popup's descriptions in child order, e.g. "金币 x 500,晶钻 x 10,大体力瓶 x
        // 1,魔法棒 x 1".
        var rows = UnityHost.FindPath("GameMainCamera/Panel-Reward(Clone)/Grid").GetComponentsInChildren<RewardItem>();
        return string.Join(",", rows.Select(r => r.RewardDesc.text));
    }

    // the network answers in real time
    static void Until(System.Func<bool> done)
    {
        // At most 200 rounds of 10 ms sleep plus a frame, about two seconds; on timeout it returns
        // quietly and the asserts after it report the failure.
        for (int i = 0; i < 200 && !done(); i++)
        {
            System.Threading.Thread.Sleep(10);
            UnityHost.Frame();
        }
    }

    static void Dispatch(ServerResponse answer)
    {
        var op = Singleton<BaseOperation>.Instance;
        // The list is guarded by op.LockObj, so the add takes that lock; the following frame lets
        // the game handle the answer as if a server had sent it.
        lock (op.LockObj) op.responseList.Add(answer);
        UnityHost.Frame();
    }

    [Fact]
    public void SevenDaysThroughTheServer()
    {
        // The original address is put back in finally so later tests are not pointed at this port.
        string address = NorberoHTTPMsgManager.ServerAddress;
        int port = ServerTest.FreePort();
        // Nothing listens on this port until the server starts, so the first open must fail.
        NorberoHTTPMsgManager.ServerAddress = "http://127.0.0.1:" + port + "/dsserver/action.a";
        GameServer.Server server = null;
        try
        {
            StartGame();
            // Tag is the hall's activity badge; it starts shown and is expected to hide once the
            // failed fetch is handled, which is what Until waits for.
            GameObject tag = UnityHost.FindPath("GameMainCamera/HallUI/ActivityBtn/Tag");
            Assert.True(tag.activeSelf);
            // no server: the join-net tip and the tag reset
            string p = Open("SevenDays");
            Until(() => !tag.activeSelf);
            Assert.Equal("网络连接失败，请稍后再试", Text("GameMainCamera/JoinNetTip(Clone)/Bg/Label"));
            Assert.False(tag.activeSelf);
            Close();

            // Starts the server on the port the address already names, so the second open reaches
            // it.
            server = GameServer.Server.Start(port);
            int gold = Props.Gold;
            p = Open("SevenDays");
            // The grid fills only when the answer arrives, so a non-empty grid marks the end of
            // the round trip.
            Until(() => UnityHost.FindPath(p + "Grid").transform.childCount > 0);
            Assert.Equal("已累计登录1天", Text(p + "Num"));
            Assert.Equal(7, UnityHost.FindPath(p + "Grid").transform.childCount);
            Assert.Equal("第1天|金币100|我要领取|True", Row(p, 0));
            // Day 2 lists its reward but its button is disabled after one day of login.
            Assert.Equal("第2天|小体力瓶x2|我要领取|False", Row(p, 1));
            Assert.True(tag.activeSelf);

            // Claiming updates gold, the reward popup and row 0 within this one frame, with
            // SDFetchCount still 0.
            Assert.True(UnityHost.Click(p + "Grid/Item_Activities(Clone)/Btn"));
            UnityHost.Frame();
            Assert.Equal(gold + 100, Props.Gold);
            Assert.Equal("金币 x 100", RewardPanel());
            Assert.Equal("第1天|金币100|已领取，登录后可与好友分享成绩|False", Row(p, 0));
            Assert.Equal(0, SevenDays.SDFetchCount);

            System.Threading.Thread.Sleep(500); // 0022 reaches the server
            Close();
            // The closed UI must be gone, so the reopen builds it anew and row 0's claimed state
            // below comes back from the server.
            Assert.Null(UnityHost.FindPath("Camera/SevenDaysUI"));
            p = Open("SevenDays");
            Until(() => UnityHost.FindPath(p + "Grid").transform.childCount > 0);
            Assert.Equal("第1天|金币100|已领取，登录后可与好友分享成绩|False", Row(p, 0));
            Assert.Empty(UnityHost.Exceptions);
        }
        finally
        {
            if (server != null) server.Stop();
            NorberoHTTPMsgManager.ServerAddress = address;
        }
    }

    [Fact]
    public void FirstRechargeAfterBuyingGoldIsClaimedOnce()
    {
        StartGame();
        string p = Open("FirstRecharge");
        // Before any purchase the button reads as a recharge prompt and is enabled.
        Assert.Equal("首次充值任意金额，送价值100元大礼", Text(p + "Title"));
        Assert.Equal("金币500", Text(p + "0/Name"));
        Assert.Equal("充值冲高分|True", Button(p + "Btn"));

        UnityHost.Click(p + "Btn");
        UnityHost.Frame();
        // The next Android pay call is answered as paid, so buying Gold200 counts as the first
        // recharge.
        AndroidDevice.AnswerPaidForTest(true);
        UnityHost.Click("GameMainCamera/HallUI/Windows/Recharge/Gold200");
        UnityHost.Run(0.5f);
        UnityHost.Click("GameMainCamera/HallUI/Windows/Recharge/CloseBtn");
        // Back on the panel after closing the recharge window, the same button has become a claim
        // button.
        Assert.Equal("我要领取|True", Button(p + "Btn"));

        int gold = Props.Gold, diamond = Props.Diamond;
        UnityHost.Click(p + "Btn");
        UnityHost.Frame();
        // The one claim grants 500 gold, 10 diamonds and one of item 7, all listed in the reward
        // popup.
        Assert.Equal(gold + 500, Props.Gold);
        Assert.Equal(diamond + 10, Props.Diamond);
        Assert.Equal(1, Props.GetItemCount(7));
        Assert.Equal("金币 x 500,晶钻 x 10,大体力瓶 x 1,魔法棒 x 1", RewardPanel());
        Assert.Equal("已领取，登录后可与好友分享成绩|False", Button(p + "Btn"));

        Close();
        // Reopening still shows the claimed, disabled button, so the claim is kept beyond the
        // panel.
        p = Open("FirstRecharge");
        Assert.Equal("已领取，登录后可与好友分享成绩|False", Button(p + "Btn"));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void CumulativeTiersFollowTheMoneySpent()
    {
        // Set before StartGame so the spent total is there when the panel is built.
        PlayerPrefs.SetInt("TotalCostRMB", 50);
        StartGame();
        string p = Open("RechargeCumulative");
        UnityHost.Frame();
        Assert.Equal("已累计充值50元", Text(p + "Num"));
        // Only the countdown's shape is checked; each part may carry a minus sign.
        Assert.Matches(@"^-?\d+天-?\d+小时-?\d+分-?\d+秒$", Text(p + "Time"));
        Assert.Equal("新人累充礼|金币100,小体力瓶x1|我要领取|True", Row(p, 0));
        Assert.Equal("新人累充礼|金币500,中体力瓶x1|我要领取|True", Row(p, 1));
        // The third tier is above the 50 spent, so its enabled button is the recharge prompt
        // instead of a claim.
        Assert.Equal("新人累充礼|晶钻10,大体力瓶x1,魔法棒x1|充值冲高分|True", Row(p, 2));

        int gold = Props.Gold;
        UnityHost.Click(UnityHost.FindPath(p + "Grid").transform.GetChild(0).Find("Btn").gameObject);
        UnityHost.Frame();
        Assert.Equal(gold + 100, Props.Gold);
        // Tier 0 grants 100 gold and one of item 14.
        Assert.Equal(1, Props.GetItemCount(14));

        // the top tier opens buy-gold; closing it refreshes the tiers from the saved claims
        UnityHost.Click(UnityHost.FindPath(p + "Grid").transform.GetChild(2).Find("Btn").gameObject);
        UnityHost.Frame();
        UnityHost.Click("GameMainCamera/HallUI/Windows/Recharge/CloseBtn");
        // After the refresh the grid still has three rows, not a doubled list, and only tier 0
        // shows as claimed.
        Assert.Equal(3, UnityHost.FindPath(p + "Grid").transform.childCount);
        Assert.Equal("新人累充礼|金币100,小体力瓶x1|已领取，登录后可与好友分享成绩|False", Row(p, 0));
        Assert.Equal("新人累充礼|金币500,中体力瓶x1|我要领取|True", Row(p, 1));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void MonthCardBuysWithoutACardAndClaimsWithOne()
    {
        StartGame();
        string p = Open("MonthCard");
        ActivitiesManager activities = Singleton<ActivitiesManager>.Instance;
        // Command id "1030" maps to the month card and "1022" to the seven-day activity, while
        // "1023" creates nothing.
        Assert.Same(MonthCard.Instance, activities.CreateActivity("1030"));
        Assert.Same(SevenDays.Instance, activities.CreateActivity("1022"));
        Assert.Null(activities.CreateActivity("1023"));

        // A 1030 answer with result code -3 stands for having no card, so the panel shows the buy
        // texts.
        Dispatch(new ServerResponse { cmdid = "1030", resultcode = -3 });
        Assert.Equal("您还没有月卡", Text(p + "Text1"));
        Assert.Equal("购买月卡立得200金币，30天内每天登录还可领取奖励", Text(p + "Text2"));
        int gold = Props.Gold;
        UnityHost.Click(p + "Btn");
        UnityHost.Run(0.5f);
        // Clicking starts a Pay call on the device; with no pay answer the gold stays the same
        // after half a second.
        Assert.Contains(AndroidDevice.Calls, c => c.StartsWith("Pay"));
        Assert.Equal(gold, Props.Gold);

        Close();
        p = Open("MonthCard");
        var card = new GameMonthCardInfo { leftDay = 20 };
        card.itemList.Add(new GameItem { itemId = 6, itemCount = 1 });
        // A card with 20 days left and one item 6 switches the panel to claim texts; claiming then
        // adds that item.
        Dispatch(new ServerResponse { cmdid = "1030", monthCardInfo = card });
        Assert.Equal("月卡剩余20天", Text(p + "Text1"));
        Assert.Equal("每天登录可领取月卡奖励", Text(p + "Text2"));
        UnityHost.Click(p + "Btn");
        UnityHost.Frame();
        Assert.Equal(1, Props.GetItemCount(6));
        Assert.Equal("锤子x1", RewardPanel());
        Assert.Empty(UnityHost.Exceptions);
    }
}
