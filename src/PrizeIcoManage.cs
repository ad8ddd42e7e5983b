/*
 * Fills one prize slot of a reward display from the static exchange results in
 * ServerBaseMessageExpiry. The slot index picks an item ID and count, and that item's shop model
 * supplies the icon and name. exchangerResult 2 shows the dress entry, 1 shows items only, and any
 * other value puts the dress in slot 0 ahead of the items.
 */
using UnityEngine;
using System;
using NorberoEngine;

public class PrizeIcoManage : MonoBehaviour {
	
	public  UISprite PropIc;
	public UISprite NoticeIc;
	public UILabel label;
	public UILabel notic;
	public UITexture DressIcon;
	private string url;
	
	private ServerNoticeMessage ServerNotic;
	void Start () 
	{
	}
	
	public void Label()
	{
		ModelNotice mNotice = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelNotice>(127, GameHallScene.Type);
		notic.text = mNotice.title + mNotice.context;
	}
	
	public void PrizeInit(int  Num)
	{
		if(ServerBaseMessageExpiry.exchangerResult == 2)
		{
			IsHaveDress();
		}
		else if(ServerBaseMessageExpiry.exchangerResult == 1)
		{
			ModelShopItem mItem = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,ServerBaseMessageExpiry.Expiryl[Num]);
				PropIc.spriteName = mItem.Icon;
				label.text = mItem.Name+" x "+ServerBaseMessageExpiry.ExpiryCount[Num];
		}
		else if(ServerBaseMessageExpiry.exchangerResult != 1)
		{			
			// Slot 0 is the dress here, so item slots shift by one: Num 1 reads Expiryl[0] and
			// ExpiryCount[0].
			if(Num == 0)
			{
				IsHaveDress();
				return;
			}
				ModelShopItem mItem = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,ServerBaseMessageExpiry.Expiryl[Num-1]);
				PropIc.spriteName = mItem.Icon;
				label.text = mItem.Name+" x "+ServerBaseMessageExpiry.ExpiryCount[Num-1];
	}
	}
	
	public void IsHaveDress()
	{
				
				ModelShopItem mDressItem = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,ServerBaseMessageExpiry.DressId);
				ModelShopItemType mShop = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE,47);
				// When HaveDress is set, shop item 47 is shown with the count of item type 47;
				// otherwise the dress's own icon is loaded as a texture with count 1.
				if(ServerBaseMessageExpiry.HaveDress == true)
				{
				ModelShopItem mItem = NorberoEngine.Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,47);
				PropIc.spriteName = mItem.Icon;
				label.text = mItem.Name+ " x "+mShop.ItemTypeNum;
				}
					else
			{
					PropIc.gameObject.SetActive(false);
				DressIcon.GetComponent<UITexture>().mainTexture = Singleton<UITextureMgr>.Instance.GetTexture(mDressItem.Icon);
				label.text = mDressItem.Name +" x 1";
			}
	}
	public void OpenUrl()
	{
	}
	
	void Update () 
	{
	  	
	}
}
