/*
 * Runs the lucky-wheel window: it publishes itself in the static Instance read by RunControl, sets
 * the wheel textures, wires the close and recharge buttons, and shows the player's gold and
 * silver.
 */
using UnityEngine;
using NorberoEngine;

public class GamblingUI : MonoBehaviour
{

	public static GamblingUI Instance;
	/// <summary>
	/// 转盘
	/// </summary>
	public UITexture Compass;
	/// <summary>
	/// 转盘背景上的装饰
	/// </summary>
	public UITexture CompassBack;
	/// <summary>
	/// 标签
	/// </summary>
	public UILabel Label_GoldCoin;
	public UILabel Label_SilverCoin;
	/// <summary>
	/// 关闭
	/// </summary>
	public UIButton CloseRootBtn;
	/// <summary>
	/// 充值
	/// </summary>
	public UIButton RechargeBtn;
	/// <summary>
	/// 开始
	/// </summary>
	public UIButton StartRunBtn;
	public UILabel Label_Cost;
	public UISprite Sprite_CostIcon;
	public UISprite Sprite_ss;
	public UILabel Label_free;
	public UISprite Sprite_word;
	public Transform RoleRoot;
	public UILabel[] Label_ItemName;

	void Awake()
	{
		// Set in Awake so that RunControl.Start, which reads RoleRoot and StartRunBtn through it,
		// finds it assigned.
		Instance = this;
	}


	void Start()
	{

		Compass.mainTexture = Singleton<UITextureMgr>.Instance.GetTexture("xyzp_zhuanpan");
		CompassBack.mainTexture = Singleton<UITextureMgr>.Instance.GetTexture("xyzp_zhuangshi");

		EventDelegate.Add(CloseRootBtn.onClick, CloseBtn);
		EventDelegate.Add(RechargeBtn.onClick, delegate()
		{
			GameHallSceneCtrl.Instance.OpenBuyGold();
		});

		UpdateMoney();
	}

	void OnEnable()
	{
		// While the window is enabled the Android back key closes it; OnDisable removes the hook
		// again.
		AndroidBackKey.Instance.ClickBackKey = CloseBtn;
	}

	void OnDisable()
	{
		AndroidBackKey.Instance.ClickBackKey = null;
	}

	void CloseBtn()
	{
		// Closing destroys the whole window object instead of hiding it.
		Destroy(gameObject);
	}

	/// <summary>
	/// Called again after each payment and each reward, so the labels follow PlayerPropMgr.
	/// </summary>
	public void UpdateMoney()
	{
		Label_GoldCoin.text = Singleton<PlayerPropMgr>.Instance.Gold.ToString();
		Label_SilverCoin.text = Singleton<PlayerPropMgr>.Instance.Silver.ToString();
	}
}
