/*
 * Shows the seven-day activity from a server reply with cmdid "1021". On enable it sends request
 * "0021" and passes FailCall, which switches TagAniMgr to tag 0. Init builds one reward row per
 * item and picks each row's button from fetchFlag. SDFetchCount persists the number of claimable
 * items in PlayerPrefs and notifies TagAniMgr on each write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNia;
using NorberoEngine;
using UnityEngine;

/// <summary>
/// 七天
/// </summary>
public class SevenDays : Activities
{
    public static Activities Instance;

    public Transform PanelRoot;

    public UILabel LoadGameNumLabel;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        Singleton<ActivitiesManager>.Instance.SendMessage("0021", FailCall, 0);
    }

    public void FailCall()
    {
        TagAniMgr.Instance.ChangeTag(0);
    }

    private static int m_iSDFetchCount;
    public static int SDFetchCount
    {
        get
        {
            // When nothing is stored this defaults to 1, whereas RCFetchCount defaults to 0.
            m_iSDFetchCount = PlayerPrefs.GetInt("SDFetchCount", 1);
            return m_iSDFetchCount;
        }
        set
        {
            m_iSDFetchCount = value;
            PlayerPrefs.SetInt("SDFetchCount", m_iSDFetchCount);
            TagAniMgr.Instance.Native();
        }
    }

    public override void Init(ServerResponse response)
    {
        base.Init(response);
        if (response.activityInfo == null || response.cmdid != "1021")
        {
            Debug.LogError("SevenDays cmd is error ! ");
            return;
        }

        LoadGameNumLabel.text = string.Format(Singleton<WordTool>.Instance.GetWord(320), response.activityInfo.nowNum);

        List<GameActivityItemInfo> sevenItems = response.activityInfo.activityItems;
        List<ActivityRewardItemUI> mRewardItems = Singleton<ActivitiesManager>.Instance.CreateRewardItem(PanelRoot, sevenItems.Count);

        // This counts items with flag 2. The write inside the loop stores the running total each
        // time, so three claimable items write 1, 2 and then 3. The write after the loop stores
        // the final value, including 0 when nothing is claimable.
        int claimable = 0;

        for (int i = 0; i < sevenItems.Count; i++)
        {
            GameActivityItemInfo rewardItem = sevenItems[i];
            ActivityRewardItemUI rewardItemUI = mRewardItems[i];

             List <RewardItemInfo> rewardInfoList = SetRewardItemInfo(rewardItem);

            rewardItemUI.SetTitleLabel(response.cmdid, rewardItem.showNum);
            rewardItemUI.SetItemsInfo(rewardInfoList);

            // Flag 1 gives a disabled button and 2 an active claim button. Flag 3 gives a disabled
            // button with the other sprite, and any other value leaves the row's button as it was
            // created.
            switch (rewardItem.fetchFlag)
            {
                case 1:
                    rewardItemUI.SetButtonState(314, false, null, "anniu_ty_08");
                    break;
                case 2:

                    rewardItemUI.SetButtonState(313, true, () =>
                    {
                        Singleton<RewardMarger>.Instance.SaveRewardItem(rewardInfoList);
                        Singleton<RewardMarger>.Instance.OpenRewardUI(rewardInfoList);
                        rewardItemUI.SetButtonState(314, false, null, "anniu_ty_08");
                        // After a claim the stored count drops by one and message "0022" is sent.
                        // No per-item flag is saved locally, unlike the recharge panel.
                        SDFetchCount -= 1;
                        Singleton<ActivitiesManager>.Instance.SendMessage("0022", 0);
                    }, "anniu_ty_08");
                    claimable++;
                    SDFetchCount = claimable;
                    break;
                case 3:
                    rewardItemUI.SetButtonState(313, false, null, "anniu_ty_07");
                    break;
            }
        }
        SDFetchCount = claimable;

        PanelRoot.GetComponent<UIGrid>().Reposition();
        PanelRoot.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Top;
        PanelRoot.GetComponent<UIScrollView>().ResetPosition();
    }

    public override void UpdateData(ServerResponse response)
    {
        base.UpdateData(response);
    }

    void OnDisable()
    {
    }
}
