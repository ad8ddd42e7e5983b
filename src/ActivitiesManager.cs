/*
 * Maps activity type codes to activity singletons, builds or reuses reward slot widgets from a
 * prefab, sends the two supported activity requests, and opens the reward panel. The slot methods
 * chain together: the count overload either reuses existing children or calls the Transform
 * overload, which forwards to the GameObject overload that instantiates the prefab. Both send
 * overloads build the same request. They differ only in whether a caller's failure callback runs
 * after the shared failure handling.
 */
using UnityEngine;
using System.Collections.Generic;
using TalviNia;
using NorberoEngine;


public class ActivitiesManager : Singleton<ActivitiesManager>
{
    public Activities CreateActivity(string type)
    {
        // Codes map in pairs or triples onto one singleton, while 1023, 1024 and any unlisted code
        // leave this null, so callers must check the result.
        Activities activity = null;
        switch (type)
        {
            case "1019":
            case "1020":
                activity = FirstRecharge.Instance;
                break;
            case "1021":
            case "1022":
                activity = SevenDays.Instance;
                break;
            case "1023":
            case "1024":
                break;
            case "1025":
            case "1026":
                activity = RechargeCumulative.Instance;
                break;
            case "1029":
            case "1030":
            case "1031":
                activity = MonthCard.Instance;
                break;
        }
        return activity;
    }

    //创建活动奖励物品格子
    public ActivityRewardItemUI CreateRewardItem(GameObject parent)
    {
        GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Widgets/Item_Activities"), Vector3.zero, Quaternion.identity) as GameObject;
        // Reparenting after instantiation and then zeroing the local position places the new slot
        // at the parent's origin.
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = Vector3.zero;
        return obj.GetComponent<ActivityRewardItemUI>();
    }

    public ActivityRewardItemUI CreateRewardItem(Transform parent)
    {
        return CreateRewardItem(parent.gameObject);
    }

    public ActivityRewardItemUI GetRewardItem(Transform parent, int index)
    {
        // Reads an existing slot by child order without creating one, and yields null if that
        // child has no ActivityRewardItemUI.
        return parent.GetChild(index).GetComponent<ActivityRewardItemUI>();
    }

    public List<ActivityRewardItemUI> CreateRewardItem(Transform parent, int count)
    {
        List<ActivityRewardItemUI> list = new List<ActivityRewardItemUI>();
        for (int i = 0; i < count; i++)
        {
            ActivityRewardItemUI itemUI = null;
            // Reuse happens only when the parent already holds at least count children; otherwise
            // every slot is newly created, so with 2 children and count 3 the parent ends with 5.
            if (parent.childCount >= count)
            {
                itemUI = parent.GetChild(i).GetComponent<ActivityRewardItemUI>();
            }
            else
            {
                itemUI = CreateRewardItem(parent);
            }
            list.Add(itemUI);
        }
        return list;
    }

    static Dictionary<string, int> data = new Dictionary<string, int>()
    {
        {"1020",6},
        {"1021",6},
        {"1022",1},
        {"1023",6},
        {"1025",2},
        {"1026",1},

    };
    public void SendMessage(string Request,int totalChargeFetchId =0)
    {
        // Any command other than 0021 and 0022 is dropped silently and nothing is sent.
        if (Request != "0021" && Request !=  "0022")
            return;
        PlayerRequest request = TcpMsgManager.Instance.gameclient.CreateClientMessage(Request, TcpMsgManager.Instance.gameclient.UserID);
        request.totalChargeFetchId = totalChargeFetchId;
        request.cmdid = Request;
        // The success reply is ignored, and only a failure triggers the hall's network handling.
        TcpMsgManager.Instance.gameclient.SendMessage(request,
            new NorberoHTTPMsgManager.SuccessCallback(() => { }),
            new NorberoHTTPMsgManager.FailedCallback(() => { GameHallSceneCtrl.Instance.LoadIsJoinNet(2520); }));
    }
    public void SendMessage(string Request, NorberoHTTPMsgManager.FailedCallback fc,int totalChargeFetchId = 0)
    {
        if (Request != "0021" && Request != "0022")
            return;
        PlayerRequest request = TcpMsgManager.Instance.gameclient.CreateClientMessage(Request, TcpMsgManager.Instance.gameclient.UserID);
        request.totalChargeFetchId = totalChargeFetchId;
        request.cmdid = Request;
        TcpMsgManager.Instance.gameclient.SendMessage(request, new NorberoHTTPMsgManager.SuccessCallback(() => { }),
            delegate
            {
                // The shared failure handling runs before the caller's callback, and a null
                // callback is skipped.
                GameHallSceneCtrl.Instance.LoadIsJoinNet(2520);
                if (fc != null)
                    fc();
            });
    }
    public void OpenRewardUI(List<RewardItemInfo> list)
    {
        GameObject obj = CreateObj.Instance.CreateObjByString(Camera.main.transform, "Prefabs/Gambling/Panel-Reward");
        // The panel is created under the main camera and moved in front of it, and only then are
        // the reward entries added in list order.
        obj.transform.localPosition = new Vector3(0, 0, 2);
        foreach (var item in list)
        {
            RewardUIManager.Instance.AddRewardItem(item.icon, item.desc, item.type);
        }
    }
}
