/*
 * Drives the high-score popup: it shows the player's row and, once PlayerInfo reports Facebook
 * data, one row per friend sorted by score. OnEnable shows the logged-out view, fills localized
 * labels, subscribes to three PlayerInfo events and wires the Facebook button to LoginFacebook;
 * OnDisable removes the same handlers so re-enabling does not stack them. Friend rows are
 * SmallPlayerInfoCtl instances kept in friends and reused across refreshes.
 */
using UnityEngine;
using System.Collections.Generic;
using NorberoEngine;

public class HighScoreUICtl : MonoBehaviour {

    public UILabel lblTitle;
    public UILabel lblText;
	public UIButton BtnFaceBook;
    public SmallPlayerInfoCtl me;

    List<SmallPlayerInfoCtl> friends;

    public GameObject friendsUIroot;
	public GameObject UIlogOK;
	public GameObject UInolog;

	/// <summary>
	/// Exactly one root is active: UIlogOK when logged in, UInolog otherwise.
	/// </summary>
	void SetLogStatus(bool login)
	{
		UIlogOK.SetActive(login);
		UInolog.SetActive(!login);
	}

    public void InitUserAndFriendUIs()
    {
        float score;
        FaceBookUserInfo user;
        //set players
        user = PlayerInfo.GetInstence().FacebookSelfinfo;
        // SetInfo has to run before SetHeadImg, which rejects users whose ID differs from the one
        // SetInfo stored.
        me.SetInfo(user);
        if (user.HeadImage != null)
        {
            me.SetHeadImg(user);
        }
        // Replaces the name SetInfo wrote, so the player's own row shows the literal label.
        me.lblName.text = "Me";
        score = PlayerInfo.GetInstence().CurLevelInfo.Score;
        // A zero score is shown as "--".
        me.lblScore.text = (score == 0) ? "--" : score.ToString();

        if (friends == null)
        {
            friends = new List<SmallPlayerInfoCtl>();
        }
        //set friends
        List<FaceBookUserInfo> lst = PlayerInfo.GetInstence().l_FacebookFriendinfo;
        if (lst != null)
        {
            
            int index = 0;
            foreach (FaceBookUserInfo u in lst)
            {
                // Every friend gets a random score; the int overload of Random.Range returns 0
                // through 19.
                u.HighScore = Random.Range(0, 20);
            }
            MainPaperController.instance.InitFriendPosByFaceBook();
            // Sorts the shared list in place, highest score first.
            lst.Sort(new FaceBookUserCom());
            foreach (FaceBookUserInfo item in lst)
            {
                SmallPlayerInfoCtl s = null;
                // Rows are reused by position: with 3 existing rows and 5 friends, rows 0 to 2 are
                // refilled and two new prefabs are added.
                if (friends.Count < index+1)
                {
                    //instant object;
                    GameObject obj = NGUITools.AddChild(friendsUIroot,
                        Resources.Load("Prefabs/GameHall/SmallPlayerInfo") as GameObject);
                    s = obj.GetComponent<SmallPlayerInfoCtl>();
                    s.SetInfo(item);
                    if (item.HeadImage != null)
                    {
                        s.SetHeadImg(item);
                    }

                    friends.Add(s);
                }
                else //use lst obj
                {
                    s = friends[index];
                    s.SetInfo(item);
                    if (item.HeadImage != null)
                    {
                        s.SetHeadImg(item);
                    }
                }
                index++;
            }
            //reset
            if (friendsUIroot != null)
            {
                // Makes the UIGrid lay out the new and refilled rows again.
                friendsUIroot.GetComponent<UIGrid>().repositionNow = true;
            }
        }
    }

    #region CALLBACK FUNCTIONS
    void OnGetFacebookData()
    {
        // The non-loading form gives a box with only a cancel button and no timeout.
        MessageBox.ShowFaceBookConnect("loading ok ", "loading data ok", false, string.Empty, string.Empty);

        InitUserAndFriendUIs();

        SetLogStatus(true);
    }

    void OnGetUserHeadImg()
    {
        me.SetHeadImg(PlayerInfo.GetInstence().FacebookSelfinfo);

    }
    void OnGetFriendHeadImg(FaceBookUserInfo friend)
    {
        if (friends != null)
        {
            foreach (SmallPlayerInfoCtl item in friends)
            {
                // Matches by ID so a picture that arrives later lands on the row now showing that
                // friend.
                if (item.ID.Equals(friend.ID))
                {
                    item.SetHeadImg(friend);
                }
            }
        }
    }
    #endregion

    void OnDisable()
    {
        PlayerInfo.GetInstence().OnGetFriendHeadImg -= OnGetFriendHeadImg;
        PlayerInfo.GetInstence().OnGetUserHeadImg -= OnGetUserHeadImg;
        PlayerInfo.GetInstence().OnGetUserAndFriendInfo -= OnGetFacebookData;
    }

    void OnEnable()
    {
        bool isfacebookLogOk = false;
        SetLogStatus(isfacebookLogOk);

        me.lblName.text = Singleton<WordTool>.Instance.GetWord(313);// "Me";
        float score = PlayerInfo.GetInstence().CurLevelInfo.Score;
        me.lblScore.text = (score == 0) ? "--" : score.ToString();
        lblText.text = Singleton<WordTool>.Instance.GetWord(314);//"You can login to Facebook to share your score with your firends!";
        lblTitle.text = Singleton<WordTool>.Instance.GetWord(312);// "High Score";

        PlayerInfo.GetInstence().OnGetFriendHeadImg += OnGetFriendHeadImg;
        PlayerInfo.GetInstence().OnGetUserHeadImg += OnGetUserHeadImg;
        PlayerInfo.GetInstence().OnGetUserAndFriendInfo += OnGetFacebookData;
        EventDelegate.Set(BtnFaceBook.onClick, PlayerInfo.GetInstence().LoginFacebook);

        // isfacebookLogOk is set false above, so this returns and the friend rows wait for
        // OnGetFacebookData.
        if (isfacebookLogOk == false) return;
        else { InitUserAndFriendUIs(); }
    }
}
