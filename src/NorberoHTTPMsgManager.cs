using UnityEngine;
using NorberoEngine;
using TalviNia;

/// <summary>
/// HttpGameClient under the name its callers use (TcpMsgManager.gameclient): builds requests for the
/// logged-in player and sends them to the configured server.
/// </summary>
public class NorberoHTTPMsgManager : HttpGameClient
{
    /// <summary>
    /// The address actually contacted (the host sets it, e.g. from the command line). HttpGameClient's
    /// own ServerURL is kept as written and never contacted.
    /// </summary>
    public static string ServerAddress = "http://127.0.0.1:18081/dsserver/action.a";

    /// <summary>
    /// 玩家ID: the device's IMSI, read when the client is created.
    /// </summary>
    public string UserID;

    void Awake()
    {
        UserID = Singleton<PlatformChannelMrg>.Instance.GetIMSI();
    }

    /// <summary>
    /// 创建请求
    /// </summary>
    public PlayerRequest CreateClientMessage(string cmdid, string userId)
    {
        PlayerRequest request = new PlayerRequest();
        request.cmdid = cmdid;
        request.playerid = userId;
        return request;
    }

    /// <summary>
    /// 发送请求: the response goes to the handler of its cmdid, then ok runs (may be null); fail runs
    /// when the server cannot be reached or answers badly. Both run on the main thread (Update).
    /// Every caller passes flag = true; it changes nothing here.
    /// </summary>
    public void SendMessage(PlayerRequest request, SuccessCallback ok, FailedCallback fail, bool flag = true)
    {
        SendClientMessage(request, ServerAddress, ok, fail);
    }

    /// <summary>
    /// The same send under HttpGameClient's name, also to ServerAddress.
    /// </summary>
    public new void SendClientMessage(PlayerRequest request, SuccessCallback OnSuccessCallback, FailedCallback OnFailedCallback)
    {
        SendClientMessage(request, ServerAddress, OnSuccessCallback, OnFailedCallback);
    }
}
