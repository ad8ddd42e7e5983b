/*
 * Keeps player progress and stamina in PlayerPrefs and relays social sign-in results as events.
 * Scores and stars are stored under per-level keys such as "LevelScore12", and LastClearedLevelID
 * bounds both the star total and the constructor's default selected level. Stamina is stored as a
 * count plus the moment it dropped below the maximum. GetPowerAbout derives the elapsed time,
 * credits regenerated points through AddRegainedPower and returns the countdown. ExitPowerss and
 * hoursNow record how many points have already been credited since that moment. Bag and currency
 * queries are delegated to PlayerPropMgr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 玩家信息：体力、关卡进度、货币的读取，以及社交账号的自己和好友。
/// 体力和关卡进度存在 PlayerPrefs 里；新玩家的体力取系统表（表 2）第 1 行。
/// </summary>
public class PlayerInfo : Singleton<PlayerInfo>
{
    /// <summary>
    /// 每恢复 1 点体力的时间
    /// </summary>
    public static readonly TimeSpan PowerInterval = TimeSpan.FromMinutes(5);

    private const string PowerKey = "Power";
    /// <summary>
    /// Holds DateTime text for the moment stamina last fell below the maximum; regeneration is
    /// measured from it.
    /// </summary>
    private const string PowerTimeKey = "PowerTime";
    /// <summary>
    /// Set to 1 when hoursNow holds the points already credited since PowerTime; 0 means none have
    /// been counted yet.
    /// </summary>
    private const string GrantedKey = "ExitPowerss";
    private const string GrantedPointsKey = "hoursNow";
    private const string LastClearedKey = "LastClearedLevelID";
    private const string LevelStarKey = "LevelStar";
    private const string LevelScoreKey = "LevelScore";

    public delegate void FriendHeadImgHandler(FaceBookUserInfo info);
    public delegate void FacebookHandler();

    /// <summary>好友头像下载到了</summary>
    public event FriendHeadImgHandler OnGetFriendHeadImg;
    /// <summary>自己的头像下载到了</summary>
    public event FacebookHandler OnGetUserHeadImg;
    /// <summary>自己和好友的信息都到了</summary>
    public event FacebookHandler OnGetUserAndFriendInfo;

    /// <summary>
    /// 从关卡结算回大厅时是否打开下一关
    /// </summary>
    public bool OpenNextLevelUI;

    /// <summary>
    /// 当前选中的关卡
    /// </summary>
    public PlayerPlayLevelInfo CurLevelInfo;

    /// <summary>
    /// 社交账号里的自己
    /// </summary>
    public FaceBookUserInfo FacebookSelfinfo = new FaceBookUserInfo();

    /// <summary>
    /// 社交账号里的好友，没登录时为 null
    /// </summary>
    public List<FaceBookUserInfo> l_FacebookFriendinfo;

    /// <summary>
    /// Runs on the first Instance read. For example, LastClearedLevelID 7 selects level 8 together
    /// with its saved best score.
    /// </summary>
    public PlayerInfo()
    {
        // 没有选过关卡时，选中的是下一个要打的关卡
        CurLevelInfo = GetLevelInfo(LastClearedLevelID + 1);
    }

    public static PlayerInfo GetInstence()
    {
        return Instance;
    }

    /// <summary>
    /// 登录社交账号：先显示连接中（10 秒没结果显示超时），登录服务送来自己和好友、再送来头像时发出事件
    /// </summary>
    public void LoginFacebook()
    {
        // The connecting box is shown before Login starts; the results arrive later through the
        // two callbacks.
        MessageBox.ShowFaceBookConnect("loading", "connecting...", true, "timeout", "connection timed out");
        SocialSignIn.Login(OnSignIn, OnSignInPicture);
    }

    private void OnSignIn(SocialUser me, List<SocialUser> friends)
    {
        FacebookSelfinfo = ToUserInfo(me);
        // The whole friend list is replaced, so head pictures are attached only to friends
        // delivered by the latest sign-in.
        l_FacebookFriendinfo = friends.ConvertAll<FaceBookUserInfo>(ToUserInfo);
        if (OnGetUserAndFriendInfo != null) OnGetUserAndFriendInfo();
    }

    private void OnSignInPicture(SocialUser user)
    {
        // The signed-in user's picture goes to FacebookSelfinfo; any other picture is matched to a
        // friend by ID.
        if (user.Id == FacebookSelfinfo.ID)
        {
            FacebookSelfinfo.HeadImage = user.Picture;
            if (OnGetUserHeadImg != null) OnGetUserHeadImg();
            return;
        }
        FaceBookUserInfo friend = l_FacebookFriendinfo.Find(f => f.ID == user.Id);
        friend.HeadImage = user.Picture;
        if (OnGetFriendHeadImg != null) OnGetFriendHeadImg(friend);
    }

    private static FaceBookUserInfo ToUserInfo(SocialUser user)
    {
        FaceBookUserInfo info = new FaceBookUserInfo();
        info.ID = user.Id;
        info.Name = user.Name;
        // The service's score becomes HighScore, which MainPaperController compares with level
        // point IDs.
        info.HighScore = user.Score;
        return info;
    }

    /// <summary>
    /// 已通过的最后一关
    /// </summary>
    public int LastClearedLevelID
    {
        // 0 means no level has been cleared yet.
        get { return PlayerPrefs.GetInt(LastClearedKey, 0); }
        set { PlayerPrefs.SetInt(LastClearedKey, value); }
    }

    /// <summary>
    /// 过关：记下这一关的最高分和最多星星，已通过的最后一关往后推
    /// </summary>
    public void SaveLevelResult(int levelID, int score, int star)
    {
        // Best score and most stars are kept separately, so they can come from different runs. For
        // example, a saved 800 with a new 650 keeps 800.
        PlayerPrefs.SetInt(LevelScoreKey + levelID, Math.Max(score, GetLevelInfo(levelID).Score));
        PlayerPrefs.SetInt(LevelStarKey + levelID, Math.Max(star, PlayerPrefs.GetInt(LevelStarKey + levelID, 0)));
        // Replaying an earlier level never moves progress back.
        LastClearedLevelID = Math.Max(levelID, LastClearedLevelID);
    }

    /// <summary>
    /// 关卡 levelID 的记录（最高分）
    /// </summary>
    public PlayerPlayLevelInfo GetLevelInfo(int levelID)
    {
        PlayerPlayLevelInfo info = new PlayerPlayLevelInfo();
        info.LevelID = levelID;
        info.Score = PlayerPrefs.GetInt(LevelScoreKey + levelID, 0);
        return info;
    }

    /// <summary>
    /// 当前体力
    /// </summary>
    public int GetPower()
    {
        // When nothing has been saved yet, the value falls back to InitPhysical from row 1 of the
        // system table.
        return PlayerPrefs.GetInt(PowerKey, NewPlayer.InitPhysical);
    }

    /// <summary>
    /// 加（或扣）体力。体力从满降到不满时，恢复从此刻算起（PowerTime）
    /// </summary>
    public void AddPlayerPower(int amount)
    {
        int before = GetPower();
        // Negative amounts deduct. The sum is stored as given, so it can exceed the maximum.
        int after = before + amount;
        PlayerPrefs.SetInt(PowerKey, after);
        // Only the change from full to not full restarts the clock; later spending keeps the
        // original PowerTime.
        if (before >= Power.MaxPower && after < Power.MaxPower)
        {
            PlayerPrefs.SetString(PowerTimeKey, DateTime.Now.ToString());
            PlayerPrefs.SetInt(GrantedKey, 0);
        }
    }

    /// <summary>
    /// 加上自 PowerTime 起恢复、还没加过的体力（最多加满）。和 GameHallAgain 同一套记账：
    /// ExitPowerss 为 1 时 hoursNow 是已经加过的点数；体力满时清零
    /// </summary>
    private void AddRegainedPower(TimeSpan passed)
    {
        int power = GetPower();
        // At the maximum the credited count is reset, so the next drop starts counting from zero.
        if (power >= Power.MaxPower)
        {
            PlayerPrefs.SetInt(GrantedKey, 0);
            return;
        }
        // Counts whole intervals since PowerTime; for example, 17 minutes gives 3 points.
        int points = (int)(passed.Ticks / PowerInterval.Ticks);
        // Points already credited since PowerTime. For example, 3 due with 2 credited adds 1.
        int granted = PlayerPrefs.GetInt(GrantedKey) == 1 ? PlayerPrefs.GetInt(GrantedPointsKey) : 0;
        if (points > granted)
        {
            // Capped at the missing amount. For example, 48 out of 50 with 3 due adds 2, but
            // hoursNow still records 3.
            AddPlayerPower(Math.Min(points - granted, Power.MaxPower - power));
            PlayerPrefs.SetInt(GrantedKey, 1);
            PlayerPrefs.SetInt(GrantedPointsKey, points);
        }
    }

    /// <summary>
    /// 体力信息："strengthValue" 当前体力 (int)，"remainingTime" 到下一点体力的时间 (TimeSpan，
    /// 体力满时为 0)。每 5 分钟一点，从 PowerTime 算起，恢复的体力先加上
    /// </summary>
    public IDictionary<string, object> GetPowerAbout()
    {
        TimeSpan passed = TimeSpan.Zero;
        DateTime powerTime;
        // A missing or unparsable PowerTime leaves passed at zero, so nothing is credited.
        if (DateTime.TryParse(PlayerPrefs.GetString(PowerTimeKey, string.Empty), out powerTime))
        {
            passed = DateTime.Now - powerTime;
        }
        // If the clock is earlier than PowerTime, the gap counts as no time passed.
        if (passed < TimeSpan.Zero)
        {
            passed = TimeSpan.Zero;
        }
        // Points are credited before reading the count, so strengthValue already includes them.
        AddRegainedPower(passed);
        int power = GetPower();
        TimeSpan remaining = TimeSpan.Zero;
        if (power < Power.MaxPower)
        {
            // Time to the next whole interval; for example, 17 minutes passed gives 5 − 2 = 3
            // minutes left.
            remaining = PowerInterval - TimeSpan.FromTicks(passed.Ticks % PowerInterval.Ticks);
        }
        Dictionary<string, object> about = new Dictionary<string, object>();
        about["remainingTime"] = remaining;
        about["strengthValue"] = power;
        return about;
    }

    /// <summary>
    /// 已通过的关卡得到的星星总数
    /// </summary>
    public int GetCurStar()
    {
        int stars = 0;
        // Sums stars for levels 1 through LastClearedLevelID; any level without a saved star count
        // adds 0.
        for (int level = 1; level <= LastClearedLevelID; level++)
        {
            stars += PlayerPrefs.GetInt(LevelStarKey + level, 0);
        }
        return stars;
    }

    /// <summary>
    /// 背包里商品 itemId 的个数
    /// </summary>
    public int GetPlayerItems(int itemId)
    {
        return Singleton<PlayerPropMgr>.Instance.GetItemCount(itemId);
    }

    /// <summary>
    /// 背包：商品 ID → 个数
    /// </summary>
    public IDictionary<int, int> GetPlayerItems()
    {
        return Singleton<PlayerPropMgr>.Instance.LoadBag(PlayerPropMgr.EPropType.GAME);
    }

    /// <summary>
    /// 晶钻
    /// </summary>
    public int GetCurrency()
    {
        return Singleton<PlayerPropMgr>.Instance.Diamond;
    }

    /// <summary>
    /// Looked up on every access; DataManager keeps the parsed table cached.
    /// </summary>
    private ModelSystem NewPlayer
    {
        get { return Singleton<DataManager>.Instance.GetModel<ModelSystem>(ModelType.SYS, 1); }
    }
}
