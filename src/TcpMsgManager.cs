using UnityEngine;
using NorberoEngine;

/// <summary>
/// 网络管理：owns the game client. The client sits on its own GameObject kept across scenes, so its
/// Update keeps dispatching the server's responses whichever scene is loaded.
/// </summary>
public class TcpMsgManager : Singleton<TcpMsgManager>
{
    public NorberoHTTPMsgManager gameclient;

    public TcpMsgManager()
    {
        GameObject go = new GameObject("TcpMsgManager");
        Object.DontDestroyOnLoad(go);
        gameclient = go.AddComponent<NorberoHTTPMsgManager>();
    }
}
