/*
 * Defines a base MonoBehaviour for activity panels. While one is enabled, the Android back key
 * destroys its game object. Subclasses also get helpers that turn a tier's reward list into reward
 * display entries and that look up shop item models. TableFreeze pairs a freeze time with a list
 * of GameGrid cells.
 */
using System.Collections.Generic;
using TalviNia;
using NorberoEngine;
using UnityEngine;

public class TableFreeze
{
    public float mFreezeTime = 0f;
    public List<GameGrid> NeedList = new List<GameGrid>();
}

public class Activities : MonoBehaviour
{
    public void ColseActivityUI()
    {
        Destroy(gameObject);
    }

    void OnEnable()
    {
        // The handler is bound on enable and cleared on disable, so a disabled panel does not
        // react to the back key.
        AndroidBackKey.Instance.ClickBackKey = ColseActivityUI;
    }

    void OnDisable()
    {
        AndroidBackKey.Instance.ClickBackKey = null;
    }

    public virtual void Init(ServerResponse response)
    {

    }

    public virtual void UpdateData(ServerResponse response)
    {
        Singleton<ActivitiesManager>.Instance.SendMessage("0028", 0);
    }

    protected List<RewardItemInfo> SetRewardItemInfo(GameActivityItemInfo reward)
    {
        IDictionary<int, int> items = new Dictionary<int, int>();
        for (int k = 0; k < reward.rewardList.Count; k++)
        {
            GameItem gameItem = reward.rewardList[k];
            // Dictionary.Add throws if two rewards in one tier share an itemId, so counts for a
            // repeated item are not merged.
            items.Add(gameItem.itemId, gameItem.itemCount);
        }
        return Singleton<RewardMarger>.Instance.GetRewardList(items);
    }

    public ModelShopItem GetShopItem(int id)
    {
        return Singleton<DataManager>.Instance.GetModel<ModelShopItem>((int)Tables.TABLE_SHOPITEM, id);
    }
}
