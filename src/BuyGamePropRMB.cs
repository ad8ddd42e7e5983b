/*
 * Runs a real-money purchase of an in-game prop and grants the item when it succeeds. PayManager
 * starts the buy through BuyCtrl and stores the id in itemID. The success and failure handlers use
 * that id to look up table rows and to filter events. They are attached to BuyCtrl only while the
 * object is enabled.
 */
using UnityEngine;

public class BuyGamePropRMB : MonoBehaviour {

    bool IsBuy = false;

    public static BuyGamePropRMB instance;

    public int itemID;  //永久物品的ID

    public int gold;
    public int silver;
    public int entraGold;

    string success;
    string failed;
    string close;

    // Use this for initialization
    void Start()
    {

        instance = this;

        success = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2549);
        failed = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2550);
        close = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2546);
    }


    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable stops an inactive shop from reacting to
        // purchase results.
        BuyCtrl.Instance.OnBuySuccess += BuySuccess;
        BuyCtrl.Instance.OnBuyFailed += BuyFail;
    }

    void OnDisable()
    {
        BuyCtrl.Instance.OnBuySuccess -= BuySuccess;
        BuyCtrl.Instance.OnBuyFailed -= BuyFail;
    }

    //购买管理
    public void PayManager(int id)
    {

        if (BuyCtrl.Instance.Buy(id))
        {
        }

        itemID = id;//通道以外购买透传参数
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    public void BuySuccess(int id, string code)
    {

        IsBuy = false;

        // The item comes from the stored itemID rather than the event's id. A grant happens only
        // when its PropType is 1.
        ModelShopItem shopItem = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, itemID);


        if (shopItem.PropType == 1)
        {
            ModelBuyId buyId = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, itemID);

            // This guard drops results whose id or code differ from the buy-id row for itemID, so
            // a callback from another purchase grants nothing.
            if (buyId.ID != id || buyId.CodeId != code)
                return;

            // One unit of itemID is added as a GAME prop, and PropsButton then runs its prop
            // handling. This needs PropsButton.instance to be set.
            NorberoEngine.Singleton<PlayerPropMgr>.Instance.AddPropItem(itemID, 1, PlayerPropMgr.EPropType.GAME);
            PropsButton.instance.UsedPropsTools();

            Debug.Log("成功购买了：" + shopItem.Name);

        }
    }



    /// <summary>
    /// 购买失败
    /// </summary>
    public void BuyFail(int id, string code)
    {

        IsBuy = false;

        // The failure path applies the same id and code match before it logs.
        ModelBuyId buyId = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, itemID);

        if (buyId.ID != id || buyId.CodeId != code)
            return;


        Debug.Log(" 游戏中 购买 道具 失败 ！");
    }


}
