/*
 * Reads gift package records from the data store and expands them into dictionaries that map item
 * IDs to counts. GetPackgeItem resolves each item of a package through its shop item type to a
 * count, scaled by the number of packages. GetRandomGift and GetGift choose which package to read.
 * AddIem and BreakApart fold such dictionaries into existing totals and change the collections
 * passed to them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NorberoEngine;

public class GiftPackageMgr : Singleton<GiftPackageMgr>
{
    public ModelGreatGiftPackage GetPackgeModel(int id)
    {
        return DataManager.Instance.GetModel<ModelGreatGiftPackage>(155, id);
    }

    /// <summary>
    /// 存储礼包物品对象的键值对 
    /// </summary>
    /// <param name="id"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public IDictionary<int, int> GetPackgeItem(int id, OnGetGiftPackge<DataModelBase> callback, int giftNum = 1)
    {
        ModelGreatGiftPackage giftModel = GetPackgeModel(id);
        // The entries of ItemID must be distinct, because Dictionary.Add throws on a key that is
        // already present. For example, ItemTypeNum 2 with giftNum 3 stores 6.
        IDictionary<int, int> outDic = new  Dictionary<int,int>();
        //读取礼包里面的物品
        for (int i = 0; i < giftModel.ItemID.Length; ++i)
        {
            ModelShopItem tmpModel = DataManager.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, giftModel.ItemID[i]);
            ModelShopItemType tmpType = DataManager.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, tmpModel.Pproperty);
            //返回值用键值对进行存储  一个礼包可能会产出对个商品
            outDic.Add(giftModel.ItemID[i], tmpType.ItemTypeNum * giftNum);
        }

        // A null callback is skipped; otherwise it receives the package record after the
        // dictionary is built.
        if (callback != null)
        {
            callback(giftModel);
        }
        return outDic;
    }

    /// <summary>
    /// 随机取一个礼包对象base
    /// </summary>
    /// <returns></returns>
    public ModelGreatGiftPackage GetRandomGift()
    {
        // With 5 records the ID falls in 1 to 5, and GetPackgeModel looks up that value as an ID,
        // not as a list index.
        List<ModelGreatGiftPackage> modelPagageList = DataManager.Instance.GetModels<ModelGreatGiftPackage>(155);
        //ID随机   包含最小值、不包含最大值
        int randomId = Random.Range(1, modelPagageList.Count + 1);
        return GetPackgeModel(randomId);
    }

    /// <summary>
    /// 按ID获取具体某个礼包的model
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ModelGreatGiftPackage GetGift(int id)
    {
        return DataManager.Instance.GetModel<ModelGreatGiftPackage>(155, id);
    }

    /// <summary>
    /// 往gift dictionary里面添加已拆分的item
    /// </summary>
    /// <param name="gift"></param>
    /// <param name="mergedItem"></param>
    /// <returns></returns>
    public IDictionary<int, int> AddIem(IDictionary<int, int> gift, RewardItemInfo mergedItem)
    { 
        
       //先判断gift中是否存在这个Item 存在则给
       if (gift.ContainsKey(mergedItem.ID))
       {
           // Counts for an ID already present are summed, e.g. 4 existing plus 3 merged stores 7;
           // the same dictionary is modified and returned.
           int num = gift[mergedItem.ID] + mergedItem.num;
           gift[mergedItem.ID] = num;
       }
       else
       {
            gift.Add(mergedItem.ID, mergedItem.num);
       }

       return gift;
    }

    public List<RewardItemInfo> BreakApart(IDictionary<int, int> gift, List<RewardItemInfo> mergedItems)
    {
        for (int i = 0; i < mergedItems.Count; i++)
        {
            RewardItemInfo mergedItem = mergedItems[i]; 
            //如果gift中包含mergedItems中的item，那么二者合并
            if (gift.ContainsKey(mergedItem.ID))
            {
                // RewardItemInfo is a class, so this raises num on the list's own entry. Removing
                // the key keeps it out of the append loop below and takes every matched key out of
                // the caller's gift dictionary.
                mergedItem.num += gift[mergedItem.ID];
                gift.Remove(mergedItem.ID);
            } 
        }

        //剩余的加到mergedItems中
        foreach (var kv in gift)
        { 
            // Each leftover ID becomes a new entry with its shop item's icon and a "name x count"
            // description.
            ModelShopItem model = DataManager.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, kv.Key);
            RewardItemInfo item = new RewardItemInfo();
            item.ID = kv.Key;
            item.num = kv.Value;
            item.icon = model.Icon;
            item.desc = model.Name + " x " + kv.Value;
            mergedItems.Add(item); 
        }

        return mergedItems;
    }

    public delegate void OnGetGiftPackge<T>(T baseModel) where T: DataModelBase;
}
