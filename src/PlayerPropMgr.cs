/*
 * Keeps the player's currencies and item bag in PlayerPrefs and uses the shop item tables to
 * decide where an item goes. AddPropItem routes a shop item by its type row: gold and diamond
 * types raise a balance, and anything else is counted in the bag for its EPropType. Each bag is
 * stored as text. Every change loads it, edits the dictionary and writes it back, so no cached
 * copy has to be kept in step. Counting and using items match bag entries by type and ItemValue
 * rather than by ID.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 玩家的货币与背包：金币、银币、晶钻和按商品 ID 计数的道具，都存在 PlayerPrefs 里。
/// 新玩家（还没有存档的键）的货币取系统表（表 2）第 1 行。
/// </summary>
public class PlayerPropMgr : Singleton<PlayerPropMgr>
{
    /// <summary>
    /// 道具的类别 = 商品类型表（表 152）的 ItemType
    /// </summary>
    public enum EItemType
    {
        /// <summary>体力瓶（ItemValue = 加的体力）</summary>
        PHYSICAL = 3,
        /// <summary>加步数（ItemValue = 加的步数）</summary>
        STEP = 4,
    }

    /// <summary>
    /// 道具的用途：游戏道具
    /// </summary>
    public enum EPropType
    {
        GAME = 0,
    }

    // 商品类型表中货币的 ItemType
    private const int ITEMTYPE_GOLD = 0;
    private const int ITEMTYPE_DIAMOND = 1;

    private const string GoldKey = "Gold";
    private const string SilverKey = "Silver";
    private const string DiamondKey = "Diamond";
    private const string BagKey = "PropBag_";

    /// <summary>
    /// The row is read from the table on every access, so each currency getter falls back to row 1
    /// for as long as its key has never been written.
    /// </summary>
    private ModelSystem NewPlayer
    {
        get { return Singleton<DataManager>.Instance.GetModel<ModelSystem>(ModelType.SYS, 1); }
    }

    /// <summary>
    /// 金币
    /// </summary>
    public int Gold
    {
        // After the first write, the stored value is used instead of the table default.
        get { return PlayerPrefs.GetInt(GoldKey, NewPlayer.InitGold); }
        set { PlayerPrefs.SetInt(GoldKey, value); }
    }

    /// <summary>
    /// 银币
    /// </summary>
    public int Silver
    {
        get { return PlayerPrefs.GetInt(SilverKey, NewPlayer.InitSilver); }
        set { PlayerPrefs.SetInt(SilverKey, value); }
    }

    /// <summary>
    /// 晶钻
    /// </summary>
    public int Diamond
    {
        get { return PlayerPrefs.GetInt(DiamondKey, NewPlayer.InitDiamond); }
        set { PlayerPrefs.SetInt(DiamondKey, value); }
    }

    /// <summary>
    /// 加入 count 个商品 shopItemId：金币、晶钻记到余额上（count 已是数量），其他放进背包
    /// </summary>
    public void AddPropItem(int shopItemId, int count, EPropType type)
    {
        ModelShopItemType itemType = GetItemType(shopItemId);
        // A missing item or type row skips both currency branches, so the count goes into the bag.
        if (itemType != null && itemType.ItemType == ITEMTYPE_GOLD)
        {
            Gold += count;
            return;
        }
        if (itemType != null && itemType.ItemType == ITEMTYPE_DIAMOND)
        {
            Diamond += count;
            return;
        }
        Dictionary<int, int> bag = LoadBag(type);
        int have;
        bag.TryGetValue(shopItemId, out have);
        // TryGetValue leaves have at 0 for a new ID, so the first add stores count itself.
        bag[shopItemId] = have + count;
        SaveBag(type, bag);
    }

    /// <summary>
    /// 加入一份商品 shopItemId：金币、晶钻一份是 ItemValue，其他一份是 ItemTypeNum 个
    /// </summary>
    public void AddPropItem(int shopItemId, EPropType type)
    {
        ModelShopItemType itemType = GetItemType(shopItemId);
        // The count stays 1 when the type row is missing or ItemTypeNum is not positive. For
        // example, a gold item with ItemValue 500 adds 500 gold, and a step item with ItemTypeNum
        // 3 adds 3 to the bag.
        int count = 1;
        if (itemType != null)
        {
            if (itemType.ItemType == ITEMTYPE_GOLD || itemType.ItemType == ITEMTYPE_DIAMOND)
            {
                count = itemType.ItemValue;
            }
            else if (itemType.ItemTypeNum > 0)
            {
                count = itemType.ItemTypeNum;
            }
        }
        AddPropItem(shopItemId, count, type);
    }

    /// <summary>
    /// 背包里类别为 itemType、值为 value 的道具个数
    /// </summary>
    public int GetPropTypeCount(EItemType itemType, EPropType propType, int value)
    {
        int count = 0;
        foreach (KeyValuePair<int, int> kv in LoadBag(propType))
        {
            // Several shop IDs can share a type and value, so their counts are summed; for
            // example, two 5-step items held 2 and 1 give 3.
            if (IsOfType(kv.Key, itemType, value))
            {
                count += kv.Value;
            }
        }
        return count;
    }

    /// <summary>
    /// 不分用途，背包里类别为 itemType、值为 value 的道具个数
    /// </summary>
    public int GetPropTypeCount(EItemType itemType, int value)
    {
        int count = 0;
        // Sums over every EPropType value; with only GAME defined, this equals the GAME count.
        foreach (EPropType propType in System.Enum.GetValues(typeof(EPropType)))
        {
            count += GetPropTypeCount(itemType, propType, value);
        }
        return count;
    }

    /// <summary>
    /// 用掉一个类别为 itemType、值为 value 的道具；没有时什么都不做
    /// </summary>
    public void UseProp(EItemType itemType, int value, EPropType propType)
    {
        Dictionary<int, int> bag = LoadBag(propType);
        foreach (KeyValuePair<int, int> kv in bag)
        {
            // Takes the first matching entry in dictionary order that still has stock.
            if (kv.Value > 0 && IsOfType(kv.Key, itemType, value))
            {
                // The method returns right after this write, so the enumerator is never advanced
                // after the dictionary changes.
                bag[kv.Key] = kv.Value - 1;
                // When the count reaches 0, SaveBag drops the entry from the stored text.
                SaveBag(propType, bag);
                return;
            }
        }
    }

    /// <summary>
    /// 背包里商品 shopItemId 的个数（各种用途合计）
    /// </summary>
    public int GetItemCount(int shopItemId)
    {
        int count = 0;
        foreach (EPropType propType in System.Enum.GetValues(typeof(EPropType)))
        {
            int have;
            if (LoadBag(propType).TryGetValue(shopItemId, out have))
            {
                count += have;
            }
        }
        return count;
    }

    private bool IsOfType(int shopItemId, EItemType itemType, int value)
    {
        ModelShopItemType type = GetItemType(shopItemId);
        return type != null && type.ItemType == (int)itemType && type.ItemValue == value;
    }

    private ModelShopItemType GetItemType(int shopItemId)
    {
        // The item's Pproperty selects its row in the shop item type table.
        ModelShopItem item = Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, shopItemId);
        if (item == null)
        {
            Debug.LogError("PlayerPropMgr: no shop item " + shopItemId);
            return null;
        }
        return Singleton<DataManager>.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, item.Pproperty);
    }

    // 背包存成 "id:个数;id:个数"
    public Dictionary<int, int> LoadBag(EPropType type)
    {
        // A missing key gives an empty string, which yields an empty bag, and malformed entries
        // are skipped. For example, "12:3;15:1" gives {12:3, 15:1}.
        Dictionary<int, int> bag = new Dictionary<int, int>();
        string text = PlayerPrefs.GetString(BagKey + type, string.Empty);
        foreach (string entry in text.Split(';'))
        {
            string[] pair = entry.Split(':');
            int id, count;
            if (pair.Length == 2 && int.TryParse(pair[0], out id) && int.TryParse(pair[1], out count))
            {
                bag[id] = count;
            }
        }
        return bag;
    }

    private void SaveBag(EPropType type, Dictionary<int, int> bag)
    {
        StringBuilder text = new StringBuilder();
        foreach (KeyValuePair<int, int> kv in bag)
        {
            // Counts of zero or below are left out, so used-up items disappear from the saved
            // text.
            if (kv.Value <= 0)
            {
                continue;
            }
            if (text.Length > 0)
            {
                text.Append(';');
            }
            text.Append(kv.Key).Append(':').Append(kv.Value);
        }
        PlayerPrefs.SetString(BagKey + type, text.ToString());
    }
}
