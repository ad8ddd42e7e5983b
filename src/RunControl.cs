/*
 * Drives the lucky wheel itself. It lays out one prize label per gambling model around the wheel,
 * takes the server's lottery info in Init, charges the spin, then rotates the wheel with iTween so
 * it stops on the slot the server chose. InitFlag gates spinning: a click before Init only
 * re-sends the request, and each finished spin clears the flag, so a new Init is needed. StartRun
 * blocks a second spin while one is running, and Callback, if set, runs once when the rotation
 * ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NorberoEngine;
using TalviNia;
using NorberoProtocol;

public class RunControl : MonoBehaviour
{
	public static RunControl Instance;

	public delegate void RunStopCallback();

	public RunStopCallback Callback;
	private Transform mTran;
	/// <summary>
	/// 是否开始转
	/// </summary>
	private bool StartRun;
	/// <summary>
	/// 价格
	/// </summary>
	private int Cost = 2;
	/// <summary>
	/// Winning slot from the server, used as a 1-based slot by CompassStart and as a gambling model
	/// ID by GetReward.
	/// </summary>
	private int GambingID;
	/// <summary>
	/// 1 means free, 2 silver and 3 gold, as Init and Run treat it.
	/// </summary>
	private int Costtype;
	/// <summary>
	/// 游戏物品列表
	/// </summary>
	private UILabel[] Items;
	/// <summary>
	/// 初始化成功
	/// </summary>
	private bool InitFlag;

	void Awake()
	{
		Instance = this;
		mTran = transform;
		List<ModelGambling> list = Singleton<DataManager>.Instance.GetModels<ModelGambling>(ModelType.GAMBLING);
		// One label per gambling-table row; Init fills them by the same index.
		CreateItemLabel(list.Count);
	}

	void Start()
	{
		Singleton<GamblingManager>.Instance.Role(GamblingUI.Instance.RoleRoot);
		EventDelegate.Add(GamblingUI.Instance.StartRunBtn.onClick, ClickBtn);
		Singleton<GamblingManager>.Instance.SendMessage();
	}
	/// <summary>
	/// 开始转动
	/// </summary>
	void ClickBtn()
	{
		if (InitFlag)
		{
			Run();
		}
		else
		{
			Singleton<GamblingManager>.Instance.SendMessage();
		}
	}
	/// <summary>
	/// 创建标签
	/// </summary>
	private void CreateItemLabel(int count)
	{
		Items = new UILabel[count];
		GameObject go = Resources.Load<GameObject>("Prefabs/Gambling/Label");
		float distance = 110;
		float angle = 360f / count;
		for (int i = 0; i < count; i++)
		{
			// Each label sits mid-slice: with 8 items, angle is 45, so item 0 goes at 22.5
			// degrees, 110 units from the centre, turned by newAngle minus 90 so its up direction
			// points outward.
			float newAngle = angle * i + angle / 2f;
			float x = distance * Mathf.Cos(newAngle * Mathf.PI / 180f);
			float y = distance * Mathf.Sin(newAngle * Mathf.PI / 180f);
			GameObject item = Instantiate(go, Vector3.zero, Quaternion.Euler(Vector3.forward * (newAngle - 90))) as GameObject;
			item.transform.parent = transform;
			item.transform.localPosition = new Vector3(x, y, 0);
			Items[i] = item.GetComponent<UILabel>();
		}
	}
	/// <summary>
	/// 转盘初始化
	/// </summary>
	/// <param name="info">转盘信息</param>
	public void Init(GameLotteryInfo info)
	{
		GambingID = info.lotteryResult;
		Costtype = info.type;//货币类型
		Cost = info.money; //价格

		GamblingUI.Instance.Sprite_CostIcon.enabled = info.type != 1;
		GamblingUI.Instance.Sprite_word.spriteName = info.type == 1 ? "xyzp_zii" : "xyzp_zii1";
		switch (info.type)
		{
			case 3:
				GamblingUI.Instance.Sprite_CostIcon.gameObject.SetActive(true);
				GamblingUI.Instance.Label_free.enabled = false;
				GamblingUI.Instance.Sprite_CostIcon.spriteName = "djdzgm_icon_02";
				GamblingUI.Instance.Label_Cost.text = info.money + "";
				break;
			case 2:
				GamblingUI.Instance.Sprite_CostIcon.gameObject.SetActive(true);
				GamblingUI.Instance.Label_free.enabled = false;
				GamblingUI.Instance.Sprite_CostIcon.spriteName = "gkzb_ditu_14";
				// Integer division drops the remainder, so 25000 shows as 2万 while 9999 stays
				// 9999.
				GamblingUI.Instance.Label_Cost.text = info.money>=10000? (info.money / 10000)+"万":info.money.ToString();
				break;
			case 1:
				GamblingUI.Instance.Sprite_CostIcon.gameObject.SetActive(false);
				GamblingUI.Instance.Label_free.enabled =true;
				GamblingUI.Instance.Label_Cost.text = Singleton<WordTool>.Instance.GetWord(305);
				break;
		}
		//免费 
		Singleton<GamblingManager>.Instance.IsFreeLuckDraw = (info.type == 1);
		List<ModelGambling> list = Singleton<DataManager>.Instance.GetModels<ModelGambling>(ModelType.GAMBLING);
		//物品
		for (int i = 0; i < list.Count; i++)
		{
			ModelGambling item = list[i];

			ModelShopItem modelItem = Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, item.RewardID);
			ModelShopItemType model = Singleton<DataManager>.Instance.GetModel<ModelShopItemType>(ModelType.SHOPITEMTYPE, modelItem.Pproperty);
			string itemName = null;
			// Hero cards show the bare name; other items append a count such as x5 only when
			// ItemTypeNum is above 1.
			if (model.ItemType == (int)PropertyType.HEROCARD || model.ItemType == (int)PropertyType.ForeverHEROCARD)
			{
				itemName = modelItem.Name;
			}
			else
			{
				itemName = modelItem.Name +(model.ItemTypeNum <= 1?string.Empty:"x"+model.ItemTypeNum);
			}

			Items[i].text = itemName;

		}
		//CD
		CountdownUtil.Instance.StartCountdown(info.leftTime / 1000, CountdownUtil.TimeType.type1);
		// Only from here on does a click spin the wheel; Complete clears this again.
		InitFlag = true;

	}
	/// <summary>
	/// 付款
	/// </summary>
	void Run()
	{
		// Ignores clicks while the wheel is still rotating.
		if (StartRun)
		{
			return;
		}
		// Payment runs synchronously, so a successful one starts the wheel before the money labels
		// refresh; a failed one leaves the wheel still and InitFlag set.
		switch (Costtype)
		{
			case 3:
				Singleton<GamblingManager>.Instance.SpendGold(Cost, delegate()
				{
					CompassStart();
				}, delegate()
				{
					GameObject NotEnoughGoldDialog = (Resources.Load("Prefabs/MenuBtns/NotEnoughGoldDialog") as GameObject);
					NotEnoughGoldDialog = Instantiate(NotEnoughGoldDialog);
					NotEnoughGoldDialog.transform.parent = Camera.main.transform;
					NotEnoughGoldDialog.transform.localPosition = new Vector3(0, -100, 25);
				});
				break;
			case 2:
				Singleton<GamblingManager>.Instance.SpendSilver(Cost, delegate()
				{
					CompassStart();
				}, delegate()
				{
					GameHallSceneCtrl.Instance.LoadIsJoinNet(2509);
				});
				break;
			case 1:
				CompassStart();
				break;
		}
		GamblingUI.Instance.UpdateMoney();
	}
	/// <summary>
	/// 开始转动
	/// </summary>
	private void CompassStart()
	{
		Singleton<PlaySoundManager>.Instance.PlaySound(162, 8f);
		StartRun = true;
		ModelSystem model = Singleton<DataManager>.Instance.GetModel<ModelSystem>(ModelType.SYS, 1);
		float angle = 360f / model.CompassCount;
		//获取要到达位置
		float thisAngle = GambingID * angle;
		float prevAngle = (GambingID - 1) * angle;
		float Excursion = 10f;
		float random = UnityEngine.Random.Range(prevAngle + Excursion, thisAngle - Excursion);
		random += mTran.eulerAngles.z;
		// Adding the current z rotation and taking DeltaAngle to 90 gives the shortest turn that
		// brings that point to 90 degrees; 2160 then adds six full turns.
		float newAngle = Mathf.DeltaAngle(random, 90);
		newAngle += 2160f;
		//标签
		CompassLight.Instance.StartRun();
		//开始旋转
		iTween.RotateAdd(
			gameObject,
			iTween.Hash(
				"amount", new Vector3(0, 0, newAngle),
				"z", 1,
				"time", 5,
				"easetype", iTween.EaseType.easeOutQuart,
				"oncomplete", "Complete",
				"oncompletetarget", this.gameObject,
				"oncompleteparams", 0
			)
		);
	}
	/// <summary>
	/// 转盘动画完成
	/// </summary>
	void Complete(int p)
	{
		// The next click must request fresh wheel info before it can spin again.
		InitFlag = false;
		if (Callback != null)
		{
			Callback();
			// Callback fires once per spin and must be set again for the next one.
			Callback = null;
		}
		CompassLight.Instance.StopRun();
		StartRun = false;
	}

	public void GetReward()
	{
		// Grants one of the reward tied to the winning gambling model, opens the reward window,
		// passes the list to SaveRewardItem, then refreshes the coin labels.
		ModelGambling model = Singleton<DataManager>.Instance.GetModel<ModelGambling>(ModelType.GAMBLING, GambingID);
		//奖励
		IDictionary<int, int> rewards = new Dictionary<int, int>();
		rewards.Add(model.RewardID, 1);
		List<RewardItemInfo> rlist = Singleton<RewardMarger>.Instance.GetRewardList(rewards);
		Singleton<RewardMarger>.Instance.OpenRewardUI(rlist);
		Singleton<RewardMarger>.Instance.SaveRewardItem(rlist);
		GamblingUI.Instance.UpdateMoney();
	}
}
