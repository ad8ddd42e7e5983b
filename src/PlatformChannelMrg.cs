/*
 * Bridges the game to its Android activity: each call fetches the current UnityPlayer activity
 * through JNI and invokes a same-named Java method on it. It also reads a platform ID from a
 * Resources text asset to look up a ModelPlatform record, and confirms exit with a two-second
 * double press. AndroidBackKey polls Escape each frame, running a one-shot handler if one is set
 * and otherwise calling BuyCtrl's Exit; its ExitTime field is shared with Exit.
 */
using UnityEngine;
using NorberoEngine;

public class PlatformChannelMrg : Singleton<PlatformChannelMrg> {

    public void init(string platlform, string appid, string appkey)
    {
        // The using blocks release the JNI references after each call, so the activity is looked
        // up again on every call rather than cached.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("init", platlform, appid, appkey);
            }
        }
    }

    public void Pay(string payCode,string produceName,string produceSummary,
                    string cpparam, string gameObject, string runtimeScriptMethod)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The Java method receives these six strings by position, so their order must
                // match its parameters.
                jo.Call("Pay", payCode, produceName, produceSummary, cpparam, gameObject, runtimeScriptMethod);
            }
        }
        // The returned model is not used here.
        GetPlatform();
    }


    /// <summary>
    /// 获取IMSI
    /// </summary>
    /// <returns></returns>
    public string GetIMSI()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                return jo.Call<string>("getIMSI");
            }
        }
    }

    public void Exit()
    {
        // With ExitTime 10, a press at 11.5 quits, while a press at 13 shows the tip and resets
        // ExitTime to 13.
        if (Time.time - AndroidBackKey.Instance.ExitTime > 2f)
        {
            GameObject TipObj = CreateObj.Instance.CreateObjByString(Camera.main.transform, "Prefabs/SignPrefabs/JoinNetTip");
            TipObj.transform.localPosition = new Vector3(0, 100, 100-60);
            TipObj.GetComponentInChildren<UILabel>().text = "再按一次后退键退出程序";
            AndroidBackKey.Instance.ExitTime = Time.time;
        }
        else
        {
            Application.Quit();
        }
    }

    public string GetPlatformID()
    {
        string pid = "0";
        // Without a Platform text asset, the ID stays "0".
        TextAsset configTxt = Resources.Load<TextAsset>("Platform");
        if (configTxt != null)
            pid = configTxt.text;

        Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>> PlatformID : " + pid);
        return pid;
    }

    public ModelPlatform GetPlatform()
    {
        string pid = GetPlatformID();

        // Text in the Platform asset that is not numeric makes ToInt32 throw.
        ModelPlatform plat = DataManager.Instance.GetModel<ModelPlatform>(161, System.Convert.ToInt32(pid));
        Debug.LogError((plat == null) + "------------------------------");
        return plat;
    }

}




public class AndroidBackKey : MonoBehaviour {

    public delegate void OnBackKey();
    public OnBackKey ClickBackKey;

    private static AndroidBackKey instance;
    public static AndroidBackKey Instance { get { return instance; } }

    public float ExitTime = 0f;
    /// <summary>
    /// Instance stays null until this component's Start has run.
    /// </summary>
    void Start()
    {
        instance = this;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The handler runs only once and is then cleared, so the next press goes to QuitGame
            // unless a new handler is set.
            if (ClickBackKey != null)
            {
                ClickBackKey();
                ClickBackKey = null;
            }
            else
                QuitGame();
        }
    }
    void QuitGame() {

        BuyCtrl.Instance.Exit();
    }

}
