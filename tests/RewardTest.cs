/*
 * Tests RewardMarger's reward handling by printing each reward list as "ID:num:desc" rows.
 * GetRewardList turns a map of reward id to count into rows, expanding fixed packs into their
 * contents and random packs into one drawn pack. SaveRewardItem credits those rows to the player's
 * props and to the costume state in RoleManager. OpenRewardUI shows them in a closable panel.
 */
using System.Collections.Generic;
using System.Linq;
using NorberoEngine;
using UnityEngine;
using Xunit;

public class RewardTest : GameTest
{
    static RewardMarger Rewards { get { return Singleton<RewardMarger>.Instance; } }
    static PlayerPropMgr Props { get { return Singleton<PlayerPropMgr>.Instance; } }

    static string Rows(List<RewardItemInfo> list)
    {
        // Rows are joined by "|", so a whole list compares as one string.
        return string.Join("|", list.Select(i => i.ID + ":" + i.num + ":" + i.desc));
    }

    [Fact]
    public void DrawnItemsAreListedSavedAndShown()
    {
        StartGame();
        int gold = Props.Gold, diamond = Props.Diamond;
        // gold 100 x3, diamond 10 x2, a magic wand, and fixed pack 3 (gold 500, a magic wand, add-five-steps)
        var list = Rewards.GetRewardList(new Dictionary<int, int> { { 1, 3 }, { 2, 2 }, { 7, 1 }, { 11, 1 } });
        // Count multiplies the amount: id 1 × 3 gives 300 and id 2 × 2 gives 20. Fixed pack 11
        // becomes three rows: 16 (gold 500), 7 and 12.
        Assert.Equal("1:300:金币 x 100|2:20:晶钻 x 10|7:1:魔法棒 x 1|16:500:金币 x 500|7:1:魔法棒 x 1|12:1:加五步 x 1", Rows(list));

        Rewards.SaveRewardItem(list);
        // Gold rises by 300 + 500 = 800, because the pack's id-16 row is credited as gold.
        Assert.Equal(gold + 800, Props.Gold);
        Assert.Equal(diamond + 20, Props.Diamond);
        // Item 7 comes once directly and once from the pack, so its count is 2.
        Assert.Equal(2, Props.GetItemCount(7));
        Assert.Equal(1, Props.GetItemCount(12));

        Rewards.OpenRewardUI(list);
        UnityHost.Frame();
        string panel = "GameMainCamera/Panel-Reward(Clone)";
        var rows = UnityHost.FindPath(panel + "/Grid").GetComponentsInChildren<RewardItem>();
        Assert.Equal(list.Select(i => i.desc), rows.Select(r => r.RewardDesc.text));
        // The third row is the magic wand, whose icon comes from a bundle.
        Assert.Equal("dj_icon_04", ((RewardItemIconFromBundle)rows[2]).RewardIcon.mainTexture.name);
        Assert.True(UnityHost.Click(panel + "/CloseBtn"));
        UnityHost.Frame();
        Assert.Null(UnityHost.FindPath(panel));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void RandomPackGivesTheContentsOfOnePack()
    {
        var packs = new[] { "1|14|6", "2|4|45", "16|7|12" };
        var drawn = new HashSet<string>();
        // Each of 16 seeds must draw exactly one of the three packs, and across the seeds every
        // pack must be drawn at least once.
        for (int seed = 0; seed < 16; seed++)
        {
            Random.seed = seed;
            var ids = string.Join("|", Rewards.GetRewardList(new Dictionary<int, int> { { 10, 1 } }).Select(i => i.ID));
            Assert.Contains(ids, packs);
            drawn.Add(ids);
        }
        Assert.Equal(packs.Length, drawn.Count); // the last pack can be drawn too
    }

    [Fact]
    public void CostumeUnlocksTheEventSuitThenGivesFragments()
    {
        // suit 3 is the running costume event until it is unlocked
        Assert.Equal(3, Singleton<RoleManager>.Instance.GetActivitySuit());
        var list = Rewards.GetRewardList(new Dictionary<int, int> { { 45, 1 } });
        Assert.Equal("45:1:幸运时装x1", Rows(list));
        Assert.Equal("shizhuang_icon_03", list[0].icon);
        Rewards.SaveRewardItem(list);
        // Saving the reward unlocks suit 3 and makes it current. That ends the event, so the same
        // reward id 45 then yields fragment 46 while the current suit stays 3.
        Assert.Equal(3, Singleton<RoleManager>.Instance.GetCurSuit().ID);

        Assert.Equal(-1, Singleton<RoleManager>.Instance.GetActivitySuit());
        list = Rewards.GetRewardList(new Dictionary<int, int> { { 45, 1 } });
        Assert.Equal("46:1:时装碎片x1", Rows(list));
        Rewards.SaveRewardItem(list);
        Assert.Equal(1, Props.GetItemCount(46));
        Assert.Equal(3, Singleton<RoleManager>.Instance.GetCurSuit().ID);
    }
}
