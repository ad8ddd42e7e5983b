/*
 * Runs a real-money gold purchase and credits the player's gold when it succeeds. PayManager asks
 * BuyCtrl to buy and records the requested id in itemID. While the object is enabled, BuySuccess
 * and BuyFail listen for BuyCtrl's results and use that stored itemID to decide whether an event
 * belongs to this purchase.
 */
using UnityEngine;

public class BuyGameGoldRMB : MonoBehaviour {

	bool IsBuy = false;
	
	public static BuyGameGoldRMB instance;

	public int itemID;  //永久物品的ID

	public int gold;
	public int silver;
	public int entraGold;

	public GameObject self;
	public GameObject buySuccessUI;
	public GameObject buyFailUI;

	string success;
	string failed;
	string close;
	
	// Use this for initialization
	void Start () {
		
		instance = this;
		
		self = this.gameObject;
		
		success = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2528);
		failed = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2529);
		close = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2546);
	}
	
	
	void OnEnable(){
		// Handlers are added in OnEnable and removed in OnDisable, so they react only while this
		// object is active.
		BuyCtrl.Instance.OnBuySuccess += BuySuccess;
		BuyCtrl.Instance.OnBuyFailed += BuyFail;
	}

	void OnDisable(){
		BuyCtrl.Instance.OnBuySuccess -= BuySuccess;
		BuyCtrl.Instance.OnBuyFailed -= BuyFail;
	}
	
	//购买管理
	public void PayManager(int id){
		
		if( BuyCtrl.Instance.Buy(id) ){
		}
		
		itemID = id;//通道以外购买透传参数
	}

     /// <summary>
     /// 购买成功
     /// </summary>
	public void BuySuccess(int id, string code){
		
		IsBuy = false;

		// The shop item is looked up by the stored itemID, not by the event's id. Only items whose
		// MoneyJudge is 1 are credited here.
		ModelShopItem shopItem= NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, itemID);


		if(shopItem.MoneyJudge == 1)
		{
			ModelBuyId buyId = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, itemID);
			
			// The event is handled only when the buy-id row for itemID matches both the event's id
			// and its code. Any other purchase result is ignored.
			if(buyId.ID != id || buyId.CodeId != code)
				return;

			FirstRecharge.HasFirstRecharge = true;

			// The amount credited is gold plus entraGold, so 100 and 20 give 120.
			NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold +=gold+entraGold;
			buySuccessUI.SetActive(true);
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayTipSound();

			Debug.Log("成功购买了："+ shopItem.Name);
		
		}
	}



     /// <summary>
     /// 购买失败
     /// </summary>
	public void BuyFail(int id, string code){
		
		IsBuy = false;
		
		// This uses the same id and code check as BuySuccess, so only a failure of this purchase
		// is logged.
		ModelBuyId buyId = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, itemID);
		
		if(buyId.ID != id || buyId.CodeId != code)
			return;

		
		Debug.Log("  购买 金币 失败 ！");
	}

  
}
