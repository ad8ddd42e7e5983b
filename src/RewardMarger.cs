/*
 * Turns drawn rewards, given as shop item ID to count, into RewardItemInfo entries for display,
 * grants them to the player's props or suits, and opens the reward panel. GetRewardList and
 * SaveRewardItem share one branching. Each ID is resolved through its shop item type. Type 10
 * expands a fixed or random gift package through GiftPackageMgr, the hero card type goes through
 * the suit helpers, and every other type is an ordinary prop. OpenRewardUI and SaveRewardItem take
 * such a list of entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NorberoEngine;

public class RewardMarger : Singleton<RewardMarger> {
    /// <summary>
    /// 将抽到的奖品转换为 RewardItemInfo
    /// </summary>
    /// <param name="rewardDic"></param>
    /// <returns></returns>
    public List<RewardItemInfo> GetRewardList(IDictionary<int, int> rewardDic)
    {
        List<RewardItemInfo> rewardInfoList = new List<RewardItemInfo>();
        // Holds the contents of the most recently expanded package; it is reassigned for every
        // package reward and only read inside that branch.
        IDictionary<int, int> packgeDic = null; // 存储礼包道具

        foreach (var item in rewardDic)
        {
            // Both lookups feed the type test below, so each key needs a shop item whose Pproperty
            // points to a shop item type.
            ModelShopItem model = DataManager.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, item.Key);
            ModelShopItemType itemTypeModel = DataManager.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, model.Pproperty);

            //是礼包道具
            if (itemTypeModel.ItemType == 10)
            {
                //如果礼包道具id为0  从奖品项里面随机一个礼包
                ModelGreatGiftPackage packgaeModel = null;
                // The type's ItemValue picks the package: 0 draws a random one, and any other
                // value is taken as the package ID.
                if (itemTypeModel.ItemValue == 0)
                {
                    packgaeModel = GiftPackageMgr.Instance.GetRandomGift();
                }
                else //直接返回指定的礼包
                {
                    packgaeModel = GiftPackageMgr.Instance.GetGift(itemTypeModel.ItemValue);
                }
                
                // 得到具体的物品道具
                packgeDic = GiftPackageMgr.Instance.GetPackgeItem(packgaeModel.ID, null, item.Value);

                //处理礼包里的具体物品
                foreach (var kv in packgeDic)
                {
                    // model and itemTypeModel are reused for each package item; the outer loop
                    // reloads them at the top of every iteration, so the next reward starts from
                    // its own records.
                    model = DataManager.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, kv.Key);
                    itemTypeModel = DataManager.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, model.Pproperty);

                    RewardItemInfo info = null;
                    //如果是角色
                    if (itemTypeModel.ItemType == (int)PropertyType.HEROCARD)
                    {
                        // A hero card inside a package yields one entry from GetRoleSuit, whatever
                        // count kv.Value holds.
                        info = GetRoleSuit(kv.Key);
                        rewardInfoList.Add(info);
                    }
                    else
                    {

                        string desc = null;
                        int num = kv.Value;
                        //说明是金币晶钻
                        if (itemTypeModel.ItemType == 0 || itemTypeModel.ItemType == 1)
                        {
                            // For types 0 and 1 the count is multiplied by ItemValue, but the
                            // description shows only the first two characters of the name and
                            // ItemValue. For example, 3 drawn with ItemValue 100 store num 300 but
                            // read as the two-character prefix plus " x 100". The name needs at
                            // least two characters for Substring.
                            num *= itemTypeModel.ItemValue;
                            desc = model.Name.Substring(0, 2) + " x " + itemTypeModel.ItemValue;
                        }
                        else
                        {
                            desc = model.Name + " x " + num;
                        }
                        // The package item's ID, not the package's, becomes the entry's ID, so
                        // SaveRewardItem later treats the entry as that item.
                        info = CreateRewardItemInfo(kv.Key, model.Icon, desc, num, itemTypeModel.ItemType, model.Name);
                        rewardInfoList.Add(info);
                    }
                }
            }
            //直接是角色的皮肤，显示出该道具所属的那个角色
            else if (itemTypeModel.ItemType == (int)PropertyType.HEROCARD)
            {
                RewardItemInfo info = GetRoleSuit(item.Key);
                rewardInfoList.Add(info);
            }
            else     //普通的道具
            {
                string desc = null;
                int num = item.Value;
                //说明是金币晶钻
                if (itemTypeModel.ItemType == 0 || itemTypeModel.ItemType == 1)
                {
                    num *= itemTypeModel.ItemValue;
                    desc = model.Name.Substring(0, 2) + " x " + itemTypeModel.ItemValue;
                }
                else
                {
                    desc = model.Name + " x " + num;
                }
                RewardItemInfo info = CreateRewardItemInfo(item.Key, model.Icon, desc, num, itemTypeModel.ItemType, model.Name);
                rewardInfoList.Add(info);
            }
        }

        return rewardInfoList;
    }

    public void  SaveRewardItem(List<RewardItemInfo> rewardInfoList)
    {
        foreach (var item in rewardInfoList)
        {
            //取数据库表中的道具
            int id = item.ID;
            ModelShopItem model = DataManager.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, id); 
            //寻找详细属性
            ModelShopItemType itemTypeModel = DataManager.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, model.Pproperty);

            //判断类型 是不是礼包道具  这是个分叉口
            if (itemTypeModel.ItemType == 10)
            {
                //如果礼包道具id为0 表示随机一个礼包道具  从奖品项里面随机一个礼包
                ModelGreatGiftPackage packgaeModel = null;
                // This is a separate random draw from any that GetRewardList made, so a random
                // package here may differ from one shown earlier.
                if (itemTypeModel.ItemValue == 0)
                {
                    packgaeModel = GiftPackageMgr.Instance.GetRandomGift();
                }
                else //直接返回礼包id
                {
                    packgaeModel = GiftPackageMgr.Instance.GetGift(itemTypeModel.ItemValue);
                }
                //在礼包里面随机一个道具
                IDictionary<int, int> ids = GiftPackageMgr.Instance.GetPackgeItem(packgaeModel.ID, null, 1);
                //处理随机出来的道具
                foreach (var kv in ids)
                {
                    model = DataManager.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, kv.Key);
                    itemTypeModel = DataManager.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, model.Pproperty);

                    //如果是角色
                    if (itemTypeModel.ItemType == (int)PropertyType.HEROCARD)
                    {
                        SaveRoleSuit (kv.Key);
                    }//普通的道具
                    else
                    {
                        // Package contents are granted at the counts GetPackgeItem returns for a
                        // single package.
                        PlayerPropMgr.Instance.AddPropItem(kv.Key, kv.Value, PlayerPropMgr.EPropType.GAME);
                    }
                }
            }//角色皮肤  直接解锁皮肤
            else if (itemTypeModel.ItemType == (int)PropertyType.HEROCARD)
            {
                SaveRoleSuit(id);
            }
            else //普通的道具
            {
                // item.num is granted as stored, so for types 0 and 1 coming from GetRewardList it
                // is already the multiplied amount.
                PlayerPropMgr.Instance.AddPropItem(id, item.num, PlayerPropMgr.EPropType.GAME); 
            }


        }
    }

    /// <summary>
    /// 建立对应的抽奖奖品item,构建一个数据结构RewardItemInfo
    /// </summary>
    /// <param name="id"></param>
    /// <param name="icon"></param>
    /// <param name="desc"></param>
    /// <param name="num"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    RewardItemInfo CreateRewardItemInfo (int id, string icon, string desc, int num, int type, string name)
    {
        return new RewardItemInfo() {ID = id, icon = icon, desc = desc, num = num, type = type, name = name };
    }

    /// <summary>
    /// Builds the displayed entry for a hero card. With no activity suit (-1) it shows the fixed
    /// shop item 46 instead; otherwise it uses the card's name and count with the suit's icon.
    /// </summary>
    RewardItemInfo GetRoleSuit (int shopID)
    {
        ModelShopItem model = DataManager.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, shopID);
        ModelShopItemType itemTypeModel = DataManager.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, model.Pproperty);
        RewardItemInfo info = null;

        int suitID = RoleManager.Instance.GetActivitySuit();
        if (suitID == -1)
        {
            model = DataManager.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM,46);
            itemTypeModel = DataManager.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, model.Pproperty);
            string desc = null;
            // The description uses "x" without spaces here, unlike GetRewardList, and num is the
            // type's ItemTypeNum rather than any drawn count.
            if (itemTypeModel.ItemType == 0 || itemTypeModel.ItemType == 1)
            {
                 desc = model.Name.Substring(0, 2) + "x" + itemTypeModel.ItemValue;             
            }
            else
            {
                 desc = model.Name + "x" + itemTypeModel.ItemTypeNum;
            }
            info = CreateRewardItemInfo(46, model.Icon, desc, itemTypeModel.ItemTypeNum, itemTypeModel.ItemType, model.Name);
        }
        else
        {
            
            ModelSuitProperty suitModel = DataManager.Instance.GetModel<ModelSuitProperty>(ModelType.SUITPROPERTY, suitID);
            string desc = model.Name + "x" + itemTypeModel.ItemTypeNum;
            // The entry keeps the card's shop item ID, so SaveRewardItem later passes it back to
            // SaveRoleSuit.
            info = CreateRewardItemInfo(model.ID, suitModel.SuitIcon, desc, itemTypeModel.ItemTypeNum, itemTypeModel.ItemType, model.Name);
        }
        return info;
    }

    /// <summary>
    /// Mirrors GetRoleSuit. With no activity suit it grants prop 46 through the overload without a
    /// count; otherwise ItemValue 0 unlocks the active suit, and any other value grants the card as
    /// a prop.
    /// </summary>
    void SaveRoleSuit (int shopID)
    {
        int suitID = RoleManager.Instance.GetActivitySuit();
        if (suitID == -1)
        {
            PlayerPropMgr.Instance.AddPropItem(46, PlayerPropMgr.EPropType.GAME);
        }
        else
        {
            ModelShopItem model = DataManager.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, shopID);
            ModelShopItemType itemTypeModel = DataManager.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, model.Pproperty);

            if (itemTypeModel.ItemValue == 0)
            {
                RoleManager.Instance.UnLockSuit(suitID);
            }
            else
            {
                PlayerPropMgr.Instance.AddPropItem(model.ID, PlayerPropMgr.EPropType.GAME);
            }
        }
    }

    /// <summary>
    /// 生成抽奖奖品界面
    /// </summary>
    /// <param name="list"></param>
    public void OpenRewardUI(List<RewardItemInfo> list)
    {
        //加载抽奖奖品的UI界面 
        //初始化生成抽奖奖品的Panel，
        GameObject obj = CreateObj.Instance.CreateObjByString(Camera.main.transform, "Prefabs/Gambling/Panel-Reward"); //填入抽奖奖品展示面板的路径
        //设置为摄像机下的z值 为2
        obj.transform.localPosition = new Vector3(0, 0, 2);
        //把抽到的物品添加到面板上来

        //遍历抽奖奖品的所有物品，生成每个奖品的界面
        foreach (var item in list)
        {
            // AddRewardItem goes through RewardUIManager.Instance, which that component's Awake
            // sets, so the loaded panel must carry the component and have run Awake before this
            // loop.
            RewardUIManager.Instance.AddRewardItem(item.icon, item.desc, item.type);
        }
    }

    /// <summary>
    /// Appends all of tmp to standard in order, with no merging by ID despite
    /// RewardItemInfo.Equals; tmp is left unchanged.
    /// </summary>
    public void Merge(List<RewardItemInfo> tmp, List<RewardItemInfo> standard)
    {        //将二者合并到standard中
        standard.AddRange(tmp);
    }

}
