/*
 * Drives the game hall's top bar, which shows diamonds and strength with a live regen countdown, a
 * settings drop-down slid by a position tween, and the purchase pop-ups behind a dark backdrop.
 * Start caches the strength widgets and fills every label from PlayerInfo. Update then counts the
 * cached TimeSpan down each frame until it runs out and re-reads PlayerInfo. The FULL flag set by
 * UpdatePlayerStrengthValue stops that countdown. The static instance lets other code reach this
 * hall once Start has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UIGameHallInterface : BaseUIInterface
{

    public TweenPosition tweenPos;
    public UISprite settingBtnDir;//设置按钮上的方向标
    public Transform Set_Btn;//设置按钮

    public UILabel diamondIcon;

    public GameObject strengthIcon;
    [HideInInspector]
    [SerializeField]
    public UISprite Sprite_Strength;
    [HideInInspector]
    [SerializeField]
    public UILabel Label_StrengthTime;

    [HideInInspector]
    [SerializeField]
    public UILabel Label_StrengthValue;
    public UIPanel LevelReadyWindow;
    public UIPanel RechargeWindow;
    public UIPanel BuyPhysicalStrengthWindow;
    public UIPanel BG_DarkWindow;
    
    public static UIGameHallInterface instance;
    public bool isOpenUp = false;


    /// <summary>
    /// Remaining regen time: loaded from PlayerInfo and reduced locally each frame by Update.
    /// </summary>
    private TimeSpan ts;
    /// <summary>
    /// True when strength is at or above Strength.MAXStrengthValue; Update skips the countdown
    /// while it is set.
    /// </summary>
    private bool FULL;
    private BetterList<UICamera> cameraList;



    void Start()
    {
        instance = this;
        

        cameraList = UICamera.list;

        // Relies on child order under strengthIcon: child 1 is the strength sprite and child 0 is
        // the time label. The value label is the first UILabel found under that sprite.
        Sprite_Strength = strengthIcon.transform.GetChild(1).GetComponent<UISprite>();
        Label_StrengthTime = strengthIcon.transform.GetChild(0).GetComponent<UILabel>();
        Label_StrengthValue = Sprite_Strength.GetComponentInChildren<UILabel>();
    
        // These calls need the cached widgets above, so they must stay after the lookups.
        UpdatePlayerCurrency();
        UpdatePlayerStrengthTime();
        UpdatePlayerStrengthValue();
        // Keeps the tween from playing on load; ClickSettingBtn enables it before the first
        // toggle.
        tweenPos.enabled = false;
    }


    /// <summary>
    /// 点击设置按钮
    /// </summary>
    public void ClickSettingBtn()
    {
        Debug.Log("settingBtn");
        PlaySoundManager.Instance.PlaySound(this.gameObject, 12);
        tweenPos.enabled = true;
        // Each click flips the flag, so clicks alternate between Open and Close.
        isOpenUp = !isOpenUp;
        SetSettingStyle(isOpenUp);//根据按钮是否被按下来设置对应的显示风格
    }

    /// <summary>
    /// 点击体力
    /// </summary>
    public void ClickPowerBtn()
    {
        BG_DarkWindow.gameObject.SetActive(true);
        BuyPhysicalStrengthWindow.gameObject.SetActive(true);
    }
    /// <summary>
    /// 点击钻石
    /// </summary>
    public void ClickDiamondBtn()
    {
        BG_DarkWindow.gameObject.SetActive(true);
        RechargeWindow.gameObject.SetActive(true);
    }
    /// <summary>
    /// 设置设置下拉栏的样式
    /// </summary>
    public void SetSettingStyle(bool open)
    {
        if (open)
        {
            Open();
        }
        else
        {
            Close();
        }
    }

    /// <summary>
    /// 被外界强行打开面板设置风格（保证下次正常打开面板）
    /// </summary>
    public void SetOpenStyle()
    {
        Open();
        // Resets the flag after a forced open, so the next click sets it to true and calls Open.
        isOpenUp = false;
    }
    /// <summary>
    /// 被外界强行关闭面板设置风格（保证下次正常打开面板）
    /// </summary>
    public void SetCloseStyle()
    {
        Close();
        isOpenUp = false;
    }
    private void Open()
    {
        settingBtnDir.spriteName = "zhujiemian_anniu_08";
        tweenPos.PlayForward();
    }
    private void Close()
    {
        settingBtnDir.spriteName = "zhujiemian_anniu_07";
        tweenPos.PlayReverse();
    }

    public void UpdatePlayerCurrency()
    {
        var money = PlayerInfo.GetInstence().GetCurrency();
        diamondIcon.text = money.ToString();
    }

    public void UpdatePlayerStrengthTime()
    {
        IDictionary<string, object> playerPowerAbout = PlayerInfo.GetInstence().GetPowerAbout();
        ts = (TimeSpan)playerPowerAbout["remainingTime"];
        // Substring(3, 5) takes the "mm:ss" part of the "hh:mm:ss" text, e.g. 00:04:30 shows
        // "04:30".
        Label_StrengthTime.text = ts.ToString().Substring(3, 5);
    }

    public void UpdatePlayerStrengthValue()
    {
        IDictionary<string, object> playerPowerAbout = PlayerInfo.GetInstence().GetPowerAbout();
        // The "strengthValue" and "remainingTime" entries are unboxed with direct casts, so they
        // must hold an int and a TimeSpan.
        FULL = ((int)playerPowerAbout["strengthValue"]) >= Strength.MAXStrengthValue;
        Label_StrengthTime.text = FULL ? "体力已满" : ((int)playerPowerAbout["strengthValue"]).ToString();
        Label_StrengthValue.text = ((int)playerPowerAbout["strengthValue"]).ToString();
    }

    public void HideUselessWindow(UIPanel excluding)
    {
        if (excluding != LevelReadyWindow)
        {
            LevelReadyWindow.gameObject.SetActive(false);
        }
        if (excluding != RechargeWindow)
        {
            RechargeWindow.gameObject.SetActive(false);
        }
        if (excluding != BuyPhysicalStrengthWindow)
        {
            BuyPhysicalStrengthWindow.gameObject.SetActive(false);
        }
        if (excluding != BuyPropsWindow)
        {
            BuyPropsWindow.gameObject.SetActive(false);
        }
        if (excluding != DiamondDeficiency)
        {
            DiamondDeficiency.gameObject.SetActive(false);
        }
    }

    public void HideAllWindow()
    {
        // Passing null matches none of the panels, so all five pop-ups are hidden along with the
        // backdrop.
        HideUselessWindow(null);
        BG_DarkWindow.gameObject.SetActive(false);
    }

    void Update()
    {
        if (FULL)
        {
            return;
        }
        // Counts down by frame time, e.g. 1.00 s minus a 0.02 s frame leaves 0.98 s.
        double seconds = ts.TotalSeconds -Time.deltaTime;
        ts = TimeSpan.FromSeconds(seconds);
        // At zero the cached time is replaced from PlayerInfo and FULL is recomputed, which may
        // stop further countdown.
        if (ts.TotalSeconds <= 0)
        {
            Debug.Log("zzzzzzzzzzzzzzzzzz");
            
            UpdatePlayerStrengthTime();
            UpdatePlayerStrengthValue();
            return;
        }
        Label_StrengthTime.text = TimeSpan.FromSeconds(seconds).ToString().Substring(3, 5);
    }

    public void BackLastScene()
    {
        ScreenManager.Instance.ChangeScreen(this, "STARTGAME", "LOADING",null);
    }
}
