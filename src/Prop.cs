/*
 * Runs a mid-level popup offering the add-five-steps prop, with a countdown that closes it and
 * ends the level at 0. Start hides either OKSprite or CancelSprite depending on whether the player
 * owns that prop. OnEnable resets the countdown, and Update ticks it once per second through
 * time(). HavePropContinue pauses the countdown, subscribes to BuyCtrl result events and requests
 * purchase 12. The Success, Failed and CanCel handlers resume the countdown and unsubscribe, and a
 * matching success applies the prop and destroys the popup.
 */
using NorberoEngine;
using UnityEngine;
using DataModel;

    /// <summary>
    /// 关卡中间弹出口的奖励道具
    /// </summary>
public class Prop : MonoBehaviour
{
    public static Prop Instance;

    public UILabel PropText;

    public UILabel propsLabel;

    public UISprite Num;

    public UISprite Num1;
       

    public PlayerInfo package;

    /// <summary>
    /// Static countdown value; OnEnable sets 9, and each time() call shows it and then decrements
    /// it.
    /// </summary>
    public static int time1;
    public static bool IsOnclick;

    public GameObject Fuzz1;//模糊度
    public GameObject Fuzz2;//模糊度

    string success;
    string failed;
    string close;
    /// <summary>
    /// Seconds accumulated since the last countdown tick.
    /// </summary>
    double elapsed = 0;
//------------------------------------
    private void Start()
    {
        package = PlayerInfo.GetInstence();

        GameHallSceneCtrl.IsFuzz(Fuzz1,Fuzz2);
        HaveProp();

        success = WordTool.Instance.GetWord(2528);
        failed = WordTool.Instance.GetWord(2529);
        close = WordTool.Instance.GetWord(2546);

    }

    /// <summary>
    /// True while a purchase is pending; it halts the countdown and blocks repeated purchase
    /// requests.
    /// </summary>
    public bool IsOK = false;
    private void Success(int id, string code)
    {
        IsOK = false;
        ModelBuyId model = DataManager.Instance.GetModel<ModelBuyId>((int)EDataModelType.ModelBuyId, 12);
        // Only a result for model key 12's ID and CodeId continues; other results return after
        // IsOK has already been cleared.
        if (model.ID != id || model.CodeId != code)//编号不同就返回
            return;
        PropsButton.instance.ShowClickEffect("Tool3");
        FuzzyScript.instance.obj.SetActive(false);
        GameObject.Destroy(this.gameObject);
        // Removing all three handlers stops later purchases from calling back into this popup.
        BuyCtrl.Instance.OnBuySuccess -= Success;
        BuyCtrl.Instance.OnBuyFailed -= Failed;
        BuyCtrl.Instance.OnBuyCancel -= CanCel;
    }
    void Failed(int id, string code)
    {
        IsOK = false;
        ModelBuyId model = DataManager.Instance.GetModel<ModelBuyId>((int)EDataModelType.ModelBuyId, 12);
        if (model.ID != id || model.CodeId != code)//编号不同就返回
            return;
        BuyCtrl.Instance.OnBuySuccess -= Success;
        BuyCtrl.Instance.OnBuyFailed -= Failed;
        BuyCtrl.Instance.OnBuyCancel -= CanCel;
    }
    void CanCel(int id, string code)
    {
        IsOK = false;
        // Cancel results are not filtered by ID, so any cancel resumes the countdown and detaches
        // the handlers.
        BuyCtrl.Instance.OnBuySuccess -= Success;
        BuyCtrl.Instance.OnBuyFailed -= Failed;
        BuyCtrl.Instance.OnBuyCancel -= CanCel;
    }

    void OnDisable()
    {
    }
   
    public void aa() {
        gameObject.GetComponent<TweenScale>().style = UITweener.Style.Loop;
    }
    public void StepAlwaysAnimationStart()
    {
        if (gameObject.name == "Time")
        {
            // Only the object named Time switches its scale tween to looping and plays it forward.
            gameObject.GetComponent<TweenScale>().style = UITweener.Style.Loop;
            gameObject.GetComponent<UITweener>().PlayForward();
        }
      
    }


    private void OnEnable()
    {
        PlaySoundManager.Instance.PlaySound((int)EDataModelType.AudioSource, 8);
        PropText.text = WordTool.Instance.GetWord(2519);
        time1 = 9;
    }
   
    void Update()
    {
        if (IsOK)
            return;
        // Trace: elapsed starts at 0, so the first tick comes after about one second and shows 9.
        // The tick after about ten seconds shows 0 and closes the popup.
        if (elapsed >= 1)
        {
            time();
            elapsed = 0;
        }
        elapsed += Time.deltaTime;    
    }
    public void time() {
            // With time1 starting at 9, Num1 is hidden from the first tick, and Num alone shows
            // the digit.
            if (time1 <= 9)
            {
                Num1.gameObject.SetActive(false);
            }
            
            // A single digit yields names such as shuzi_guanka_05.
            Num.GetComponent<UISprite>().spriteName = "shuzi_guanka_0" + time1;
            if (time1 > 0)
            {
                PlaySoundManager.Instance.PlaySound((int)EDataModelType.AudioSource, 8);
            }
            
            // Closes on the tick that shows 0; the decrement below still runs, leaving time1 at
            // -1.
            if (time1 <= 0) {
                CloseButton();
            }
            time1--;
    }

    /// <summary>
    ///  初始化该界面显示的道具的图标和数值 判断玩家是否拥有此道具
    /// </summary>
    public void HaveProp()
    {
        int currentPackageInfo = PlayerPropMgr.Instance.GetPropTypeCount(PlayerPropMgr.EItemType.STEP, 
                                                                        PlayerPropMgr.EPropType.GAME, 
                                                                        (int)SeerESpecialPropsType.AddFiveSteps);
        // A positive count hides OKSprite and fills the count label; zero hides CancelSprite
        // instead.
        if (currentPackageInfo > 0)
        {
            GameObject GoldButton = (transform.Find("BG/OKSprite")).gameObject;
            GoldButton.SetActive(false);
            PropsNumShowInitialize();
        }
        else
        {
            GameObject GoldButton = (transform.FindChild("BG/CancelSprite")).gameObject;
            GoldButton.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化该道具的数量
    /// </summary>
    public void PropsNumShowInitialize()
    {
        propsLabel.text = "" + PlayerPropMgr.Instance.GetPropTypeCount(
                                                 PlayerPropMgr.EItemType.STEP, 
                                                 PlayerPropMgr.EPropType.GAME, 
                                                 (int)SeerESpecialPropsType.AddFiveSteps);

    }

    /// <summary>
    ///  玩家本身拥有该道具  且可以使用
    /// </summary>
    public void HavePropContinue()
    {
        // Prevents a second click from subscribing the handlers twice while a purchase is pending.
        if (IsOK)
            return;
        IsOK = true;

        MainGameManager.BPShowe = false;
        BuyCtrl.Instance.OnBuySuccess += Success;
        BuyCtrl.Instance.OnBuyFailed += Failed;
        BuyCtrl.Instance.OnBuyCancel += CanCel;

        // When Buy returns false, the handlers are removed at once, so no result handlers stay
        // attached.
        if (!BuyCtrl.Instance.Buy(12))
        {
            BuyCtrl.Instance.OnBuySuccess -= Success;
            BuyCtrl.Instance.OnBuyFailed -= Failed;
            BuyCtrl.Instance.OnBuyCancel -= CanCel;
        }
    }

    /// <summary>
    ///  玩家本身不拥有该道具  点击挑战购买选项后要直接扣钱。。
    /// </summary>
    public void NoHaveProp()
    {
        MainGameManager.BPShowe = false;
        PropsButton.instance.ShowClickEffect("Tool3");
        FuzzyScript.instance.obj.SetActive(false);
        GameObject.Destroy(this.gameObject);
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void CloseButton()
    {

        MainGameManager.BPShowe = false;
        IsOnclick = true;
        // Ends the level through GameIsOk before the popup destroys itself.
        MainGameManager.instance.GameIsOk();
        transform.localPosition = new Vector3(0, -1, -10);
        GameObject.Destroy(this.gameObject);
    }

}
