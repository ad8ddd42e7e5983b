/*
 * Controls the reward panel. Awake publishes the instance statically, and Start makes the child
 * button destroy the panel. Each added reward is instantiated from a prefab into the grid, after
 * which the grid is laid out again and scrolled back to the top.
 */
using UnityEngine;

public class RewardUIManager : MonoBehaviour {
    //单例
    public static RewardUIManager Instance;
    //管理显示所有Reward的Grid列表
    public UIGrid GridRoot;
	/// <summary>
	/// 初始化
	/// </summary>
	void Awake () {
        Instance = this;
	}

	// Use this for initialization
	void Start () {
        //添加关闭按钮的事件
        UIButton closeBtn = GetComponentInChildren<UIButton>();
        // Only the first UIButton found among the children gets the close handler.
        EventDelegate.Add(closeBtn.onClick, () =>
        {
            Destroy(gameObject);
        });
	} 

    /// <summary>
    /// 添加一个抽奖奖品内容
    /// </summary>
    /// <param name="icon"></param>
    /// <param name="desc"></param>
    /// <param name="type"></param>
    public void AddRewardItem(string icon, string desc, int type)
    {
        //加载对应的Prefab
        string itemPath = "Prefabs/Gambling/RewardItem-Bundle";
        //添加为Grid中的一个对象
        GameObject item = NGUITools.AddChild(GridRoot.gameObject, Resources.Load(itemPath ) as GameObject);
        //进行初始化
        item.GetComponent<RewardItem>().Init(icon, desc);
        //可能需要将UIGrid重新排序
        GridRoot.Reposition();
        //当物品多个之后自动回到顶部
        GridRoot.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Top;
        //让拖拽到达起始位置
        GridRoot.GetComponent<UIScrollView>().ResetPosition();
    }


    /// <summary>
    /// Convenience overload that forwards the info's icon, description and type.
    /// </summary>
    public void AddRewardItem(RewardItemInfo info)
    {
        AddRewardItem(info.icon, info.desc, info.type);
    }

    

   
}
