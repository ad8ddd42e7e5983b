/*
 * Charges real money through the platform channel and turns the channel's later reply into one of
 * three events. Buy records each pricing code as pending, then calls the channel's Pay with this
 * GameObject's name and "PayResult" as the reply target. PayResult takes the pending entry out,
 * adds the price to the saved total on success and raises the matching event. Instance is set in
 * Awake, so it is null until this object has woken.
 */
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 人民币购买：Buy 按计费点表（表 158）向渠道付费，渠道把结果发回本对象的 PayResult
/// （"计费代码|结果"，结果 0 成功、1 失败、2 取消），再由 OnBuySuccess / OnBuyFailed / OnBuyCancel
/// 通知各购买界面。本对象在场景切换时保留。
/// </summary>
public class BuyCtrl : MonoBehaviour
{
    /// <summary>
    /// Handlers receive the pricing point ID and the pricing code that was sent to the channel.
    /// </summary>
    public delegate void BuyHandler(int id, string code);

    public event BuyHandler OnBuySuccess;
    public event BuyHandler OnBuyFailed;
    public event BuyHandler OnBuyCancel;

    private const string PAY_SUCCESS = "0";
    private const string PAY_CANCEL = "2";
    private const string TotalCostKey = "TotalCostRMB";

    /// <summary>
    /// Set in Awake; any BuyCtrl that wakes later replaces it.
    /// </summary>
    private static BuyCtrl instance;
    public static BuyCtrl Instance { get { return instance; } }

    /// <summary>
    /// 累计充值（人民币元）
    /// </summary>
    public static int TotalCostRMB
    {
        // Kept in PlayerPrefs, so the total survives restarts; a key that was never written reads
        // as 0.
        get { return PlayerPrefs.GetInt(TotalCostKey, 0); }
        private set { PlayerPrefs.SetInt(TotalCostKey, value); }
    }

    // 已发出、还没有结果的付费：计费代码 -> 计费点 ID
    private Dictionary<string, int> m_dPaying = new Dictionary<string, int>();

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// 购买计费点 id；结果稍后由事件通知。没有这个计费点时返回 false
    /// </summary>
    public bool Buy(int id)
    {
        ModelBuyId model = Singleton<DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, id);
        if (model == null)
        {
            Debug.LogError("BuyCtrl: no buy id " + id);
            return false;
        }
        // The entry is keyed by code, so buying the same point again before its result arrives
        // overwrites it, and the first result for that code removes it.
        m_dPaying[model.CodeId] = model.ID;
        // The object name and method name are passed so the reply is addressed to PayResult on
        // this object; renaming either changes where results go.
        Singleton<PlatformChannelMrg>.Instance.Pay(model.CodeId, model.Name, model.Desc, model.ID.ToString(),
                                                     gameObject.name, "PayResult");
        return true;
    }

    /// <summary>
    /// 渠道的付费结果 "计费代码|结果"
    /// </summary>
    public void PayResult(string message)
    {
        // A null message becomes an empty string. For example, "A01|0" gives code "A01" and result
        // "0", while a message with no '|' gives an empty result.
        string[] parts = (message ?? string.Empty).Split('|');
        string code = parts[0];
        string result = parts.Length > 1 ? parts[1] : string.Empty;

        int id;
        if (!m_dPaying.TryGetValue(code, out id))
        {
            Debug.LogError("BuyCtrl: pay result for an unknown code " + message);
            return;
        }
        // The entry is removed before any event is raised, so a repeated result for the same code
        // is logged as unknown and raises nothing.
        m_dPaying.Remove(code);

        if (result == PAY_SUCCESS)
        {
            ModelBuyId model = Singleton<DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, id);
            // The price is added only on success; for example, a total of 30 and a 6-yuan point
            // give 36.
            TotalCostRMB += model.Price;
            if (OnBuySuccess != null)
                OnBuySuccess(id, code);
        }
        else if (result == PAY_CANCEL)
        {
            if (OnBuyCancel != null)
                OnBuyCancel(id, code);
        }
        else
        {
            // Any result other than "0" or "2", including "1" and an empty result, is treated as a
            // failure.
            if (OnBuyFailed != null)
                OnBuyFailed(id, code);
        }
    }

    /// <summary>
    /// 退出游戏（返回键）
    /// </summary>
    public void Exit()
    {
        Singleton<PlatformChannelMrg>.Instance.Exit();
    }
}
