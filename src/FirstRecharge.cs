/*
 * Drives the first-recharge reward panel. On enable it fills the reward icons and labels from the
 * first-recharge table, records each reward's shop item ID and count, sends message "0019", and
 * then builds a local ServerResponse from PlayerPrefs and passes it to Init. Init reads
 * firstChargeFlag: with 1 the button is disabled, and with 2 or 3 the click either grants the
 * rewards or opens the buy-gold screen, which rebuilds the panel once it closes. Claim state lives
 * only in static fields and PlayerPrefs keys.
 */
using System;
using System.Collections.Generic;
using TalviNia;
using NorberoEngine;
using UnityEngine;

public class FirstRecharge : Activities
{
    /// <summary>
    /// Assigned in Awake, so it holds the most recently awakened panel.
    /// </summary>
    public static Activities Instance;
    /// <summary>
    /// Cached copy of the persisted flag; the setter writes it back as 0 or 1.
    /// </summary>
    private static bool m_bHasFirstRecharge = false;
    public static bool HasFirstRecharge
    {
        get
        {
            return m_bHasFirstRecharge;
        }
        set
        {
            m_bHasFirstRecharge = value;
            PlayerPrefs.SetInt("HasFirstRecharge", Convert.ToInt32(m_bHasFirstRecharge));
        }
    }
    public UITexture Role;
    public UIButton RechargeBtn;
    public UILabel TitleLabel;
    public UITexture[] IconSprite;
    public UILabel[] TextLabel;

    private void Awake()
    {
        // Reads 0 when the key is missing, so a fresh install starts with false.
        m_bHasFirstRecharge = Convert.ToBoolean(PlayerPrefs.GetInt("HasFirstRecharge",0));
        Instance = this;
        Role.mainTexture = Singleton<UITextureMgr>.Instance.GetTexture("ty");
        Role.MakePixelPerfect();
    }


    /// <summary>
    /// Rebuilt on every enable and passed to GetRewardList when the reward is claimed.
    /// </summary>
    IDictionary<int, int> dic;
    void OnEnable()
    {
        dic = new Dictionary<int, int>();
        // Table row i feeds IconSprite[i] and TextLabel[i], so TextLabel needs at least as many
        // entries as IconSprite.
        for (int i = 0; i < IconSprite.Length; i++)
        {
            ModelFirstRecharge firstRechargeItem = Singleton<DataManager>.Instance.GetModel<ModelFirstRecharge>((int)Tables.TABLE_FIRSTRECHARGE, i);

            ModelShopItem shopItem = GetShopItem(firstRechargeItem.RewardID);
            ModelShopItemType shopItemType = Singleton<DataManager>.Instance.GetModel<ModelShopItemType>((int)Tables.TABLE_SHOPITEMTYPE, shopItem.Pproperty);

            IconSprite[i].mainTexture = Singleton<UITextureMgr>.Instance.GetTexture(shopItem.Icon);
            IconSprite[i].MakePixelPerfect();

            // With ItemTypeNum 1 or less the label is just the name; with 5 it becomes the name
            // followed by "x5".
            string desc = shopItem.Name + (shopItemType.ItemTypeNum <= 1 ? string.Empty : "x" + shopItemType.ItemTypeNum);
            TextLabel[i].text = desc;

            // Dictionary.Add throws if two rows yield the same shop item ID.
            dic.Add(shopItem.ID, shopItemType.ItemTypeNum);
        }
        Singleton<ActivitiesManager>.Instance.SendMessage("0019", 0);
        
        NativeData();
    }
    
    const string firstChargeFlag = "firstChargeFlag";

    const string canFirstCharge = "canFirstCharge";

    private static int m_iFRFetchCount;
    public static int FRFetchCount
    {
        get
        {
            // Each read reloads from PlayerPrefs and returns 1 when the key has never been
            // written.
            m_iFRFetchCount = PlayerPrefs.GetInt("FRFetchCount", 1);
            return m_iFRFetchCount;
        }
        set
        {
            m_iFRFetchCount = value;
            PlayerPrefs.SetInt("FRFetchCount", m_iFRFetchCount);
            // Every write also refreshes the tag animation.
            TagAniMgr.Instance.Native();
        }
    }

    private void NativeData()
    {
        ServerResponse response = new ServerResponse();
        response.firstChargeInfo = new GameFirstCharge();
        // Defaults to 3 until a claim stores 1.
        response.firstChargeInfo.firstChargeFlag = PlayerPrefs.GetInt(firstChargeFlag, 3);
        response.firstChargeInfo.canFirstCharge = Convert.ToInt32(HasFirstRecharge);

        Init(response);
    }

    public override void Init(ServerResponse response)
    {
        if (response.firstChargeInfo == null)
        {
            return;
        }
        // Word 324 is formatted with the number 100.
        TitleLabel.text = string.Format(Singleton<WordTool>.Instance.GetWord(324), 100);
        string show = string.Empty;
        switch (response.firstChargeInfo.firstChargeFlag)
        {
            case 1:///已领取
                RechargeBtn.isEnabled = false;
                show = Singleton<WordTool>.Instance.GetWord(314);
                TagAniMgr.Instance.ChangeTag(1);
                break;
            case 2://2-可领取 3-不可领取
            case 3:
                // Copies canFirstCharge, so the count becomes 0 or 1 here.
                FRFetchCount = response.firstChargeInfo.canFirstCharge;
                bool rechargeAble = Convert.ToBoolean(response.firstChargeInfo.canFirstCharge);
                show = rechargeAble ? Singleton<WordTool>.Instance.GetWord(313) : Singleton<WordTool>.Instance.GetWord(312);
                RechargeBtn.normalSprite = rechargeAble ? "anniu_ty_07" : "anniu_ty_08";
                // Clearing first keeps exactly one handler even when NativeData runs Init again.
                RechargeBtn.onClick.Clear();
                EventDelegate.Add(RechargeBtn.onClick, () =>
                {

                    if (rechargeAble)
                    {

                        // Turns the ID-to-count map into reward entries, saves them and shows the
                        // reward window.
                        List<RewardItemInfo> itemList = Singleton<RewardMarger>.Instance.GetRewardList(dic);
                        Singleton<RewardMarger>.Instance.SaveRewardItem(itemList);
                        Singleton<RewardMarger>.Instance.OpenRewardUI(itemList);
                        RechargeBtn.isEnabled = false;
                        show = Singleton<WordTool>.Instance.GetWord(314);
                        RechargeBtn.gameObject.GetComponentInChildren<UILabel>().text = show;
                        // Makes the next NativeData call take the case 1 path.
                        PlayerPrefs.SetInt(firstChargeFlag, 1);
                        FRFetchCount = 0;
                        Singleton<ActivitiesManager>.Instance.SendMessage("0020", 0);
                    }
                    else
                    {
                        GameObject buyGold = GameHallSceneCtrl.Instance.OpenBuyGold();
                        // The callback runs when the buy-gold object is disabled. It re-sends
                        // "0019" and rebuilds the panel from PlayerPrefs.
                        buyGold.GetComponent<SendMessageCallback>().SendCallback(() =>
                        {
                            Singleton<ActivitiesManager>.Instance.SendMessage("0019", 0);
                            NativeData();
                        });
                    }
                });
                break;
        }

        // Stays empty for flags other than 1, 2 or 3.
        RechargeBtn.gameObject.GetComponentInChildren<UILabel>().text = show;
    }

    public override void UpdateData(ServerResponse response)
    {
        base.UpdateData(response);
    }
}
