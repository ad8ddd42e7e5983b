/*
 * Holds lucky-wheel helpers used by the wheel screen. It asks the server for the wheel state with
 * command 0017 and deducts gold or silver from PlayerPropMgr before a spin. It also builds a
 * random outfit preview under a transform the caller passes in. The free-spin flag is written to
 * PlayerPrefs and drives the hall button's frame animation. Role stores the parent and chosen
 * model in fields that LoadSelectSuit reads later, either at once or after an asynchronous load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;
using NorberoProtocol;
using TNetSdk;
using TalviNia;

public class GamblingManager : Singleton<GamblingManager>
{
	#region 字段

	public delegate void OnButtonClick();
	/// <summary>
	/// Assigned only in the IsFreeLuckDraw setter, so the PlayerPrefs entry and the hall button
	/// animation change together with it.
	/// </summary>
	private bool m_bLuckDraw;//免费次数
	/// <summary>
	/// Picked by Role and read later by LoadSelectSuit, which may run after an asynchronous load
	/// has finished.
	/// </summary>
	private ModelSuitProperty m_Model;
	private Transform roleParent;

	#endregion
	public GamblingManager()
	{
	}

	public delegate void OnMoneyFail();
	public delegate void OnMoneyUpdate();

	public bool IsFreeLuckDraw
	{
		get
		{
			return m_bLuckDraw;
		}
		// Stores true as 1 and false as 0 under the FreeTime key, then plays the hall's
		// wheel-button animation while a free spin is available and pauses it otherwise.
		set
		{
			m_bLuckDraw = value;
			PlayerPrefs.SetInt("FreeTime", Convert.ToInt32(m_bLuckDraw));
			if (m_bLuckDraw)
			{
				GameHallSceneCtrl.Instance.GamblingBtn.GetComponent<UIFrameAnimation>().Play();
			}
			else
			{
				GameHallSceneCtrl.Instance.GamblingBtn.GetComponent<UIFrameAnimation>().Pause();
			}
		}
	}
	/// <summary>
	/// 发送获取幸运转盘请求
	/// </summary>
	public void SendMessage(bool flag = true)
	{
		// The success callback is empty; on failure the hall is asked to show message 2520, and
		// flag is handed on to the client's SendMessage.
		PlayerRequest request = Singleton<TcpMsgManager>.Instance.gameclient.CreateClientMessage("0017", Singleton<TcpMsgManager>.Instance.gameclient.UserID);
		Debug.Log(request.playerid);
		request.cmdid = "0017";
		Singleton<TcpMsgManager>.Instance.gameclient.SendMessage(request, new NorberoHTTPMsgManager.SuccessCallback(delegate()
		{
		}), new NorberoHTTPMsgManager.FailedCallback(delegate()
		{
			GameHallSceneCtrl.Instance.LoadIsJoinNet(2520);
		}), flag);
	}

	/// <summary>
	/// 扣除金币
	/// </summary>
	public void SpendGold(int cost, OnMoneyUpdate update, OnMoneyFail fail)
	{
		// A short balance spends nothing and runs only fail; with Gold 50 and cost 20, Gold
		// becomes 30 and then update runs.
		if (Singleton<PlayerPropMgr>.Instance.Gold < cost)
		{
			if (null != fail)
			{
				fail();
			}
			fail = null;
			return;
		}
		Singleton<PlayerPropMgr>.Instance.Gold -= cost;
		if (null != update)
			update();
	}
	/// <summary>
	/// Same check-then-deduct rule as SpendGold, applied to Silver.
	/// </summary>
	public void SpendSilver(int cost, OnMoneyUpdate update, OnMoneyFail fail)
	{
		if (Singleton<PlayerPropMgr>.Instance.Silver < cost)
		{
			if (null != fail)
			{
				fail();
			}
			fail = null;
			return;
		}
		Singleton<PlayerPropMgr>.Instance.Silver -= cost;
		if (null != update)
			update();
	}
	/// <summary>
	/// 随机时装
	/// </summary>
	public void Role(Transform parent)
	{
		roleParent = parent;
		List<ModelSuitProperty> list = Singleton<DataManager>.Instance.GetModels<ModelSuitProperty>(ModelType.SUITPROPERTY);
		// Random.Range with int bounds excludes the upper one, so any index from 0 to Count-1 can
		// be picked; an empty list would make list[0] throw.
		m_Model = list[UnityEngine.Random.Range(0, list.Count)];
		// A cached animation builds the preview at once. Otherwise LoadSelectSuit runs when the
		// load finishes.
		bool result = Singleton<ResourcesLoader>.Instance.IsHave("Animation", m_Model.ResObj, null);
		if (!result)
		{
			LoadNewSuit(new ResourcesLoader.LoadSuccessHandler(LoadSelectSuit), m_Model);
		}
		else
		{
			// LoadSelectSuit never reads its argument, so an empty ResourceObject is enough here.
			LoadSelectSuit(new ResourceObject());
		}
	}
	/// <summary>
	/// 装载时装
	/// </summary>
	private void LoadSelectSuit(ResourceObject ro)
	{
		RoleSuit suit = Singleton<RoleManager>.Instance.GetRoleSuitBySuitid(m_Model.ID);
		GameObject obj = suit.RoleObj(m_Model.ResObj);
		obj.transform.parent = roleParent;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = new Vector3(0.8f,0.8f,1f);
		suit.PlayAnim(obj, RoleManager.AniType.shangcheng);
	}
	private void LoadNewSuit(ResourcesLoader.LoadSuccessHandler loadSuccess, ModelSuitProperty m_Model)
	{
		Singleton<ResourcesLoader>.Instance.AddWaitLoadResource(SoundManager.Instance, "Animation",
					0, m_Model.ResObj, null, loadSuccess);

	}
}
