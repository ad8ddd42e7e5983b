/*
 * Drives the hall level map. At Start it restores the saved avatar and frame texture names from
 * PlayerPrefs and applies them through UITextureMgr. It places friend avatars under the level
 * points whose LevelID equals each friend's HighScore, and it builds a LevelDetail for
 * PlayerInfo's current level. Awake publishes the component statically. Created friend heads are
 * kept in a list, so each rebuild first destroys the previous set.
 */
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 大厅的关卡地图：大厅头像（选的头像存在 PlayerPrefs "HallHeadTex" / "HallHeadBgTex"），
/// 好友在地图上的位置，当前关卡的关卡数据
/// </summary>
public class MainPaperController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the component that woke last is the one reachable here.
    /// </summary>
    public static MainPaperController instance;

    private const string HeadKey = "HallHeadTex";
    private const string HeadBgKey = "HallHeadBgTex";
    private const string FriendHeadPath = "Prefabs/GameHall/FriendHead";

    /// <summary>大厅头像的贴图名</summary>
    public string hallHeadTexture = "touxiang_icon_01";
    /// <summary>大厅头像框的贴图名</summary>
    public string hallHeadBgTexture = "touxiang_kuang_01";

    public UITexture hallHead;
    public UITexture hallHeadBg;
    /// <summary>关卡点（LevelPointController）的父物体</summary>
    public Transform LevelPoints;

    /// <summary>
    /// Heads created by the last InitFriendPosByFaceBook call; the next call destroys and clears
    /// them before placing new ones.
    /// </summary>
    private List<GameObject> m_lFriendHeads = new List<GameObject>();

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // The inspector defaults stay unless a value was saved earlier by SetMainHallHeadShow.
        if (PlayerPrefs.HasKey(HeadKey))
        {
            hallHeadTexture = PlayerPrefs.GetString(HeadKey);
        }
        if (PlayerPrefs.HasKey(HeadBgKey))
        {
            hallHeadBgTexture = PlayerPrefs.GetString(HeadBgKey);
        }
        ShowHead();
    }

    /// <summary>
    /// 显示并保存选好的大厅头像
    /// </summary>
    public void SetMainHallHeadShow()
    {
        // Callers assign hallHeadTexture and hallHeadBgTexture before calling this, and both are
        // persisted so that Start restores them on the next launch.
        PlayerPrefs.SetString(HeadKey, hallHeadTexture);
        PlayerPrefs.SetString(HeadBgKey, hallHeadBgTexture);
        ShowHead();
    }

    private void ShowHead()
    {
        hallHead.mainTexture = Singleton<UITextureMgr>.Instance.GetTexture(hallHeadTexture);
        hallHeadBg.mainTexture = Singleton<UITextureMgr>.Instance.GetTexture(hallHeadBgTexture);
    }

    /// <summary>
    /// 把好友的头像放到他们打到的关卡点上（HighScore = 关卡号）
    /// </summary>
    public void InitFriendPosByFaceBook()
    {
        // Destroy takes effect later in the frame, but the list is emptied now so that only the
        // new heads are tracked.
        foreach (GameObject head in m_lFriendHeads)
        {
            Destroy(head);
        }
        m_lFriendHeads.Clear();

        List<FaceBookUserInfo> friends = PlayerInfo.GetInstence().l_FacebookFriendinfo;
        // The list is null when not signed in; the map then shows no friends, because the old
        // heads were already removed above.
        if (friends == null)
        {
            return;
        }
        foreach (FaceBookUserInfo friend in friends)
        {
            // Every friend is checked against every level point, so a friend gets one head per
            // matching point. For example, HighScore 12 matches the point whose LevelID is 12. No
            // match means no head.
            foreach (Transform point in LevelPoints)
            {
                LevelPointController level = point.GetComponent<LevelPointController>();
                if (level == null || level.LevelID != friend.HighScore)
                {
                    continue;
                }
                // The head is parented to the point so it sits at that level's position on the
                // map.
                GameObject head = Singleton<CreateObj>.Instance.CreateObjByString(point, FriendHeadPath);
                PlayerHeadImgCtl ctl = head.GetComponent<PlayerHeadImgCtl>();
                ctl.SetInfo(friend);
                ctl.NameLabel.text = friend.Name;
                m_lFriendHeads.Add(head);
            }
        }
    }

    /// <summary>
    /// 当前选中关卡（PlayerInfo.CurLevelInfo）的关卡数据
    /// </summary>
    public LevelDetail GetCurLevelDetial()
    {
        // A new LevelDetail is built on each call from CurLevelInfo, which PlayerInfo sets at
        // construction to the level after the last one cleared.
        return new LevelDetail(PlayerInfo.GetInstence().CurLevelInfo.LevelID);
    }
}
