/*
 * Two flags hold the shared state. m_bStarted makes manager setup run once per process, and
 * m_bChanging makes ChangeScreen drop calls until the target scene has loaded. During a change
 * CurrScreen is null. One frame after the target loads, CurrScreen holds the BaseScreen found
 * there, and the code calls its static InitScreen, then its ScreenStart, then its static
 * LoadResSuccess, in that order. Awake keeps the first copy and destroys later ones, and only the
 * kept copy's Start begins the game.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 画面管理，也是游戏的启动：放在第一个场景 STARTGAME 里，在场景切换时保留（再次载入 STARTGAME 时
/// 多出的一份自行销毁）。第一次启动时建立并连接各管理器（数据表、文字、玩家数据、网络客户端和
/// 服务器响应的处理、购买、渠道），然后进入大厅。
/// 切换画面：先载入 loading 场景，再载入目标场景；目标场景的 BaseScreen 成为 CurrScreen，
/// 它的类若有静态的 InitScreen(NorbeRoMessage) / LoadResSuccess() 就依次调用，再调用 ScreenStart。
/// </summary>
public class ScreenManager : MonoBehaviour
{
    public const string START_SCREEN = "STARTGAME";
    public const string HALL_SCREEN = "GAMEHALL";
    public const string LOADING_SCREEN = "LOADING";

    private static ScreenManager instance;
    public static ScreenManager Instance { get { return instance; } }

    /// <summary>
    /// loading 画面至少显示的帧数
    /// </summary>
    public int LoadingFrames = 10;

    private BaseScreen m_CurrScreen;
    /// <summary>
    /// 当前画面
    /// </summary>
    public BaseScreen CurrScreen { get { return m_CurrScreen; } }

    private bool m_bStarted;
    private bool m_bChanging;

    void Awake()
    {
        // A second copy appears whenever STARTGAME loads again, and destroying it keeps instance
        // and its flags intact.
        if (instance != null && instance != this)
        {
            // STARTGAME 再次载入：已有的那份继续工作
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        if (instance != this)
        {
            return;
        }
        StartGame();
    }

    /// <summary>
    /// 进入游戏：第一次时建立各管理器，然后进入大厅
    /// </summary>
    private void StartGame()
    {
        // Returning to STARTGAME calls StartGame again, and this flag then skips setup and only
        // re-enters the hall.
        if (!m_bStarted)
        {
            m_bStarted = true;
            InitManagers();
        }
        ChangeScreen(this, HALL_SCREEN, LOADING_SCREEN);
    }

    private void InitManagers()
    {
        // 数据表和文字：系统表和文字表先读进来
        ModelSystem system = Singleton<DataManager>.Instance.GetModel<ModelSystem>(ModelType.SYS, 1);
        // A missing row is only logged, and setup goes on.
        if (system == null)
        {
            Debug.LogError("ScreenManager: the system table (2) has no row 1");
        }
        Singleton<WordTool>.Instance.GetWord(200);

        // 玩家数据
        PlayerInfo player = PlayerInfo.GetInstence();
        PlayerPropMgr props = Singleton<PlayerPropMgr>.Instance;
        Debug.Log("Player: gold " + props.Gold + ", silver " + props.Silver + ", diamond " + props.Diamond
                  + ", power " + player.GetPower() + ", last cleared level " + player.LastClearedLevelID);

        // 网络客户端（在场景切换时保留的对象上）和服务器响应的处理
        NorberoHTTPMsgManager client = Singleton<TcpMsgManager>.Instance.gameclient;
        Debug.Log("Game client for player " + client.UserID);
        RegisterServerResponses();

        // 购买
        if (BuyCtrl.Instance == null)
        {
            // Created only when no BuyCtrl exists yet.
            new GameObject("BuyCtrl").AddComponent<BuyCtrl>();
        }

        // 渠道
        PlatformChannelMrg channel = Singleton<PlatformChannelMrg>.Instance;
        ModelPlatform platform = channel.GetPlatform();
        // Without a platform row the channel is left uninitialized.
        if (platform != null)
        {
            channel.init(platform.PlatformName, platform.AppId, platform.AppKey);
        }
    }

    /// <summary>
    /// 服务器响应（按 cmdid）的处理函数
    /// </summary>
    private void RegisterServerResponses()
    {
        // ==== 服务器响应的注册（网络部分给出的那一段）====
        // 网络客户端的 Start 要到下一帧才取得 BaseOperation，所以直接在 BaseOperation 上注册
        BaseOperation operation = Singleton<BaseOperation>.Instance;
        // 1017 幸运转盘
        operation.AddHttpResponse("1017", typeof(ServerGambling), ServerGambling.Response_MSG);
        // 1018 转盘停止：发放该格奖励
        operation.AddHttpResponse("1018", typeof(RunControl), delegate(TalviNia.ServerResponse msg)
        {
            // The reward is skipped on a -1 result or when no RunControl is active.
            if (msg.resultcode != -1 && RunControl.Instance != null)
            {
                RunControl.Instance.GetReward();
            }
        });
        // 活动：查询的回应 Init，其余 UpdateData
        string[] activityIds = { "1019", "1020", "1021", "1022", "1025", "1026", "1029", "1030", "1031" };
        // Every id gets the same handler body, which branches on msg.cmdid.
        foreach (string activityId in activityIds)
        {
            operation.AddHttpResponse(activityId, typeof(Activities), delegate(TalviNia.ServerResponse msg)
            {
                Activities activity = Singleton<ActivitiesManager>.Instance.CreateActivity(msg.cmdid);
                if (activity == null)
                {
                    return;
                }
                // 1019, 1021, 1025 and 1030 go to Init, while 1020, 1022, 1026, 1029 and 1031 go
                // to UpdateData.
                if (msg.cmdid == "1019" || msg.cmdid == "1021" || msg.cmdid == "1025" || msg.cmdid == "1030")
                {
                    activity.Init(msg);
                }
                else
                {
                    activity.UpdateData(msg);
                }
            });
        }
        // ==== 注册到此为止 ====
    }

    /// <summary>
    /// 经 loadingScreenName 切换到画面 screenName；切换进行中时再次调用不起作用
    /// </summary>
    public void ChangeScreen(MonoBehaviour sender, string screenName, string loadingScreenName, NorbeRoMessage msg = null)
    {
        // Calls made during a change are dropped, not queued.
        if (m_bChanging)
        {
            Debug.LogWarning("ScreenManager: already changing screen, " + screenName + " ignored");
            return;
        }
        m_bChanging = true;
        StartCoroutine(DoChangeScreen(screenName, loadingScreenName, msg));
    }

    private IEnumerator DoChangeScreen(string screenName, string loadingScreenName, NorbeRoMessage msg)
    {
        if (m_CurrScreen != null)
        {
            m_CurrScreen.ReleaseScreen();
        }
        // CurrScreen stays null until the target scene is set up, so code reading it mid-change
        // sees no screen.
        m_CurrScreen = null;

        if (!string.IsNullOrEmpty(loadingScreenName))
        {
            Application.LoadLevel(loadingScreenName);
            // With the default of 10, the loading scene stays up for at least ten frames before
            // the target load starts.
            for (int i = 0; i < LoadingFrames; i++)
            {
                yield return null;
            }
        }

        Application.LoadLevel(screenName);
        // Waiting one frame lets the level load finish, so FindObjectOfType can see the new
        // scene's objects.
        yield return null;

        // Cleared before the setup calls, so InitScreen, ScreenStart or the StartGame call below
        // can start another change without it being ignored.
        m_bChanging = false;
        // With several BaseScreen objects, which one is returned is not defined, and with none all
        // setup calls are skipped.
        m_CurrScreen = FindObjectOfType<BaseScreen>();
        if (m_CurrScreen != null)
        {
            Type screenType = m_CurrScreen.GetType();
            // msg is passed as given, so InitScreen may receive null.
            CallStatic(screenType, "InitScreen", new Type[] { typeof(NorbeRoMessage) }, new object[] { msg });
            m_CurrScreen.ScreenStart();
            CallStatic(screenType, "LoadResSuccess", Type.EmptyTypes, new object[0]);
        }

        // 开始画面没有自己的界面：回到开始画面就重新进入游戏
        if (screenName == START_SCREEN)
        {
            StartGame();
        }
    }

    private static void CallStatic(Type type, string name, Type[] parameterTypes, object[] args)
    {
        // Matches the exact parameter types at any visibility, but only statics declared on the
        // screen's own class. Without FlattenHierarchy a base class's static is not found, and a
        // method that is not found is simply skipped.
        MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static,
                                           null, parameterTypes, null);
        if (method != null)
        {
            method.Invoke(null, args);
        }
    }
}
