using System;
using System.Collections.Generic;
using NorberoEngine;
using TalviNia;

/// <summary>
/// 网络线程与主线程之间共享的响应队列和处理函数表。
/// Network threads add under LockObj; HttpGameClient.Update drains both queues on the main thread:
/// each response goes to the handler registered for its cmdid, then the ok/fail callbacks run.
/// </summary>
public class BaseOperation : Singleton<BaseOperation>
{
    public object LockObj = new object();

    public List<ServerResponse> responseList = new List<ServerResponse>();

    // The ok/fail callbacks of finished requests, run by Update after the responses.
    public List<Action> callbackList = new List<Action>();

    // cmdid ("10xx") -> handler
    public Dictionary<string, HttpGameClient.ServerResponseOpt> responseHttpOpts = new Dictionary<string, HttpGameClient.ServerResponseOpt>();

    /// <summary>
    /// 注册响应处理 — a later registration of the same id replaces the earlier one.
    /// </summary>
    public void AddHttpResponse(string msgId, Type classType, HttpGameClient.ServerResponseOpt handler)
    {
        lock (LockObj)
        {
            responseHttpOpts[msgId] = handler;
        }
    }

    /// <summary>
    /// 注册请求类型 — nothing to keep: every request goes out wrapped in DXGameProtocol.
    /// </summary>
    public void AddRequest(string msgId, Type classType)
    {
    }
}
