/*
 * Drives the month-card panel. Enabling it, or calling UpdateData, sends message "0030". Init
 * takes a server response and chooses a layout: resultcode -1 only logs, -3 offers the card for
 * purchase through BuyCtrl product 13, and anything else shows the days left and a claim button
 * based on monthCardInfo. During a purchase the success and failure handlers are subscribed. Each
 * handler first checks the reported ID and code against TABLE_BUYID row 13 and unsubscribes both
 * once they match.
 */
using System.Collections.Generic;
using TalviNia;
using NorberoEngine;
using UnityEngine;

public class MonthCard : Activities
{
    /// <summary>
    /// Assigned in Awake to the most recently awakened panel.
    /// </summary>
    public static Activities Instance;
    public UILabel TextLabel_1;
    public UILabel TextLabel_2;
    public UIButton ClickBtn;
    public UITexture RoleRoot;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        RoleRoot.mainTexture = Singleton<UITextureMgr>.Instance.GetTexture("ty");
        RoleRoot.MakePixelPerfect();
    }

    void OnEnable()
    {
        Singleton<ActivitiesManager>.Instance.SendMessage("0030", 0);
    }

    public override void Init(ServerResponse response)
    {
        if (response.resultcode == -1)
        {
            Debug.LogError("服务器出错!");
            return;
        }
        UILabel Label = ClickBtn.GetComponentInChildren<UILabel>();
        if (response.resultcode == -3)
        {
            TextLabel_1.text = Singleton<WordTool>.Instance.GetWord(333);
            TextLabel_2.text = Singleton<WordTool>.Instance.GetWord(2538) + Singleton<WordTool>.Instance.GetWord(2539);
            Label.text = Singleton<WordTool>.Instance.GetWord(334);
            EventDelegate.Add(ClickBtn.onClick, () =>
            {
                // The handlers are subscribed before Buy runs. If Buy returns false they are
                // removed at once, so nothing stays attached.
                BuyCtrl.Instance.OnBuyFailed += BuyCardFail;
                BuyCtrl.Instance.OnBuySuccess += BuyCardSuccess;
                if (!BuyCtrl.Instance.Buy(13))
                {
                    BuyCtrl.Instance.OnBuyFailed -= BuyCardFail;
                    BuyCtrl.Instance.OnBuySuccess -= BuyCardSuccess;
                }
            });
            return;
        }

        // Any resultcode other than -1 or -3 reaches this point.
        GameMonthCardInfo MC_info = response.monthCardInfo;
        if (MC_info == null)
        {
            Debug.LogError("GameMonthCardInfo is null ! ");
            return;
        }
        
        TextLabel_1.text = string.Format(Singleton<WordTool>.Instance.GetWord(332), MC_info.leftDay);
        TextLabel_2.text = Singleton<WordTool>.Instance.GetWord(2541);
        // A nonzero fetchFlag disables the button and shows word 314.
        if (System.Convert.ToBoolean(MC_info.fetchFlag))
        {
            Label.text = Singleton<WordTool>.Instance.GetWord(314);
            ClickBtn.isEnabled = false;
        }
        else
        {
            Label.text = Singleton<WordTool>.Instance.GetWord(313);
            EventDelegate.Add(ClickBtn.onClick, () =>
            {
                List<RewardItemInfo> itemtList = new List<RewardItemInfo>();
                // Each item is added to the player's props and turned into a reward entry. The
                // label always has the "x" count, even for a count of 1.
                foreach (var item in MC_info.itemList)
                {
                    Singleton<PlayerPropMgr>.Instance.AddPropItem(item.itemId, PlayerPropMgr.EPropType.GAME);
                    ModelShopItem shoptem = Singleton<DataManager>.Instance.GetModel<ModelShopItem>((int)Tables.TABLE_SHOPITEM, item.itemId);
                    RewardItemInfo info = new RewardItemInfo();
                    info.ID = shoptem.ID;
                    info.icon = shoptem.Icon;
                    info.num = item.itemCount;
                    info.desc = shoptem.Name + "x" + item.itemCount;
                    itemtList.Add(info);
                }

                // Sent after every item has been granted locally and before the reward window
                // opens.
                Singleton<ActivitiesManager>.Instance.SendMessage("0031", 0);
                Singleton<RewardMarger>.Instance.OpenRewardUI(itemtList);
            });
        }
    }
    //购买月卡
    void BuyCardSuccess(int id, string code)
    {
         ModelBuyId buyId =  Singleton<DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, 13);
         // Callbacks for other products return here, and both handlers stay subscribed.
         if (buyId.ID != id || buyId.CodeId != code)
         {
             return;
         }

         // A matching purchase adds 200 gold and sends "0029".
         Singleton<PlayerPropMgr>.Instance.Gold += 200;
         Singleton<ActivitiesManager>.Instance.SendMessage("0029", 0);

         BuyCtrl.Instance.OnBuySuccess -= BuyCardSuccess;
         BuyCtrl.Instance.OnBuyFailed -= BuyCardFail;
    }

    void BuyCardFail(int id, string code)
    {
        ModelBuyId buyId = Singleton<DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, 13);
        if (buyId.ID != id || buyId.CodeId != code)
        {
            return;
        }
        Debug.Log("月卡购买失败");
        BuyCtrl.Instance.OnBuySuccess -= BuyCardSuccess;
        BuyCtrl.Instance.OnBuyFailed -= BuyCardFail;
    }

    public override void UpdateData(ServerResponse response)
    {
        // Ignores the response and asks for the month-card data again.
        Singleton<ActivitiesManager>.Instance.SendMessage("0030", 0);
    }
}
