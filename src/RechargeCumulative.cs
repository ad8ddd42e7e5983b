/*
 * Builds the cumulative recharge panel from local table data instead of a server reply. NativeData
 * compares BuyCtrl.TotalCostRMB with each tier's cost and reads the per-tier flags saved in
 * PlayerPrefs. It packs the result into a ServerResponse with cmdid "1025" and hands it to Init.
 * Init fills the labels, countdown and one reward row per tier, and wires up the claim and buy
 * buttons. RCFetchCount persists the number of claimable tiers and notifies TagAniMgr on every
 * write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNia;
using NorberoEngine;
using UnityEngine;

/// <summary>
/// 累计充值
/// </summary>
public class RechargeCumulative : Activities
{

    /// <summary>
    /// This is a shared static typed as the base class, and it holds whichever instance last ran
    /// Awake.
    /// </summary>
    public static Activities Instance;

    public Transform PanelRoot;

    public UILabel RechargeNumLabel;

    public UILabel ActivityLastTimeLabel;

    public CountdownUtil Countdown;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        Singleton<ActivitiesManager>.Instance.SendMessage("0025", 0);
        NativeData();
    }


    private long GetNativeTime()
    {
        DateTime dt = new DateTime(2015, 3, 20);
        // This returns the milliseconds left until a fixed local date, which go negative once that
        // moment has passed.
        return (long)dt.Subtract(DateTime.Now).TotalMilliseconds;
    }

    private static int m_iRCFetchCount;
    public static int RCFetchCount
    {
        get
        {
            // The getter rereads PlayerPrefs on every access, so the static field only mirrors the
            // last read or write.
            m_iRCFetchCount = PlayerPrefs.GetInt("RCFetchCount", 0);
            return m_iRCFetchCount;
        }
        set
        {
            m_iRCFetchCount = value;
            PlayerPrefs.SetInt("RCFetchCount", m_iRCFetchCount);
            TagAniMgr.Instance.Native();
        }
    }

    private void NativeData()
    {
        List<ModelRechargeCumulative> rechargeCumulatives = Singleton<DataManager>.Instance.GetModels<ModelRechargeCumulative>((int)Tables.TABLE_RECHARGECUMULATIVE);

        ServerResponse response = new ServerResponse();
        response.cmdid = "1025";
        GameActivityInfo info = new GameActivityInfo();
        info.nowNum = BuyCtrl.TotalCostRMB;
        info.leftTime = GetNativeTime();
        response.activityInfo = info;


        List<GameActivityItemInfo> gameActivityItemInfos = new List<GameActivityItemInfo>();
        int fetchFlag = 0;
        for (int i = 0; i < rechargeCumulatives.Count; i++)
        {
            GameActivityItemInfo aiInfo = new GameActivityItemInfo();
            aiInfo.showNum = rechargeCumulatives[i].CostRMB;
            
            // The flag key is "fetchFlag+" plus the cost, so a cost of 100 gives "fetchFlag+100".
            // A reached tier defaults to 2 (claimable) until a claim stores 1. An unreached tier
            // defaults to 3. Only tiers still at 2 add to the count.
            if (response.activityInfo.nowNum >= rechargeCumulatives[i].CostRMB)
            {
                aiInfo.fetchFlag = PlayerPrefs.GetInt("fetchFlag+" + aiInfo.showNum,2);
                if (aiInfo.fetchFlag == 2) fetchFlag++;
            }
            else
            {
                aiInfo.fetchFlag = PlayerPrefs.GetInt("fetchFlag+" + aiInfo.showNum,3);
            }
            List<GameItem> gameitems = new List<GameItem>();
            foreach (var item in rechargeCumulatives[i].RewardID)
            {
                // Each RewardID is a shop item ID. Its count comes from ItemTypeNum on the shop
                // item type named by the item's Pproperty.
                ModelShopItem shopItem = GetShopItem(item);
                GameItem gameit = new GameItem();
                gameit.itemId = shopItem.ID;
                ModelShopItemType modelShopItemType =
                    Singleton<DataManager>.Instance.GetModel<ModelShopItemType>((int)Tables.TABLE_SHOPITEMTYPE,
                        shopItem.Pproperty);
                gameit.itemCount = modelShopItemType.ItemTypeNum;
                gameitems.Add(gameit);
            }
            aiInfo.rewardList = gameitems;
            gameActivityItemInfos.Add(aiInfo);
        }
        // Writing the count here saves it and notifies TagAniMgr before the rows are drawn.
        RCFetchCount = fetchFlag;
        response.activityInfo.activityItems = gameActivityItemInfos;
        Init(response);
    }

    public override void Init(ServerResponse response)
    {
        base.Init(response);
        // A response for another activity is rejected here, and nothing is drawn.
        if (response.activityInfo == null || response.cmdid != "1025")
        {
            Debug.LogError("RechargeCumulative cmd is error ! ");
            return;
        }

        RechargeNumLabel.text = string.Format(Singleton<WordTool>.Instance.GetWord(322),response.activityInfo.nowNum);

        // leftTime is in milliseconds, and the integer division gives whole seconds, so 90500
        // becomes 90.
        Countdown.StartCountdown(response.activityInfo.leftTime/1000, CountdownUtil.TimeType.type2);

        List<GameActivityItemInfo> tierItems = response.activityInfo.activityItems;
        // The indexing below needs this list to hold at least one row per tier.
        List<ActivityRewardItemUI> mRewardItems = Singleton<ActivitiesManager>.Instance.CreateRewardItem(PanelRoot, tierItems.Count);

        for (int i = 0; i < tierItems.Count; i++)
        {
            GameActivityItemInfo reward = tierItems[i];
            ActivityRewardItemUI mRewardItem = mRewardItems[i];

            List<RewardItemInfo> rewardInfoList = SetRewardItemInfo(reward);
            mRewardItem.SetTitleLabel(response.cmdid, reward.showNum);
            mRewardItem.SetItemsInfo(rewardInfoList);
            if (reward.fetchFlag == 1)
            {
                mRewardItem.SetButtonState(314, false, null, "anniu_ty_08");
                
            }
            else if (reward.fetchFlag == 2)
            {
                // These copies make the closure keep this tier's index and cost, because the
                // for-loop variable is shared across iterations.
                int tierIndex = i;
                int num = reward.showNum;
                mRewardItem.SetButtonState(313, true, () =>
                {
                    Singleton<RewardMarger>.Instance.SaveRewardItem(rewardInfoList);
                    Singleton<RewardMarger>.Instance.OpenRewardUI(rewardInfoList);
                    // Storing flag 1 makes the next NativeData show this tier as claimed. The
                    // stored count then drops by one and the tier index is reported.
                    PlayerPrefs.SetInt("fetchFlag+" + num, 1);
                    RCFetchCount -= 1;
                    Singleton<ActivitiesManager>.Instance.SendMessage("0026", tierIndex);
                    mRewardItem.SetButtonState(314, false, null, "anniu_ty_08");

                }, "anniu_ty_08");
            }
            else if (reward.fetchFlag == 3)
            {
                mRewardItem.SetButtonState(312, true, () =>
                {
                    GameObject buyGold = GameHallSceneCtrl.Instance.OpenBuyGold();
                    // When the buy-gold window calls back, the panel requests data again and
                    // rebuilds from local data, so newly reached tiers become claimable.
                    buyGold.GetComponent<SendMessageCallback>().SendCallback(() =>
                    {
                        Singleton<ActivitiesManager>.Instance.SendMessage("0025", 0);
                        NativeData();
                    });
                }, "anniu_ty_07");
            }
        }

        // The grid and scroll view are reset after the rows are filled, so the list starts at the
        // top.
        PanelRoot.GetComponent<UIGrid>().Reposition();
        PanelRoot.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Top;
        PanelRoot.GetComponent<UIScrollView>().ResetPosition();
    }

    public override void UpdateData(ServerResponse response)
    {
        base.UpdateData(response);
    }
}
