/*
 * Handles a lottery response from the server. It stops on result code -1, creates the gambling
 * panel under the main camera if none exists, and starts RunControl with the response's lottery
 * info. It then gives RunControl a callback that sends a "0018" request with lotteryReqType 1.
 */
using UnityEngine;
using NorberoEngine;

public class ServerGambling : BaseServerMessage {
    public override void Parse (TalviNia.ServerResponse response) {
        Debug.Log ("deal with server response : " + response.cmdid);
    }

    public static void Response_MSG (TalviNia.ServerResponse response) {
        // A result code of -1 returns before any panel is built or RunControl is touched.
        if (response.resultcode == -1) {
            Debug.LogError ("The game server threw an exception and could not process the request ! 请找李明，哈哈~");
            return;
        }
        // The panel is created once and reused while GamblingUI stays non-null.
        if (GameHallSceneCtrl.Instance.GamblingUI == null) {
            GameHallSceneCtrl.Instance.GamblingUI = Singleton<CreateObj>.Instance.CreateObjByString (Camera.main.transform, "Prefabs/Gambling/Panel");
            GameHallSceneCtrl.Instance.GamblingUI.transform.localPosition = new Vector3 (0, 0, 300);
        }
        RunControl.Instance.Init (response.lotteryInfo);
        // This assignment replaces any earlier callback. Nothing is sent until RunControl invokes
        // it.
        RunControl.Instance.Callback = () => {
            //将停止信息发送给服务器
            TalviNia.PlayerRequest req = Singleton<TcpMsgManager>.Instance.gameclient.CreateClientMessage ("0018", Singleton<TcpMsgManager>.Instance.gameclient.UserID);
            req.cmdid = "0018";
            req.lotteryReqType = 1;
            Singleton<TcpMsgManager>.Instance.gameclient.SendMessage (req, null, () => {
                GameHallSceneCtrl.Instance.LoadIsJoinNet (2520);
            }, true);
        };
    }
}
