/*
 * One row in the high-score list, filled by SetInfo and given a head image only when the user's ID
 * matches the stored one.
 */
using UnityEngine;
using NorberoEngine;
public class SmallPlayerInfoCtl : MonoBehaviour
{

    public UITexture headImg;
    public UILabel lblName;
    public UILabel lblScore;

    public string ID;

    public void SetHeadImg(FaceBookUserInfo user)
    {
        if (!user.ID.Equals(ID))
        {
            Debug.Log("ID error, user" + user.Name + "to " + lblName.text);
            return;
        }
        headImg.mainTexture = user.HeadImage;
    }

    public void SetInfo(FaceBookUserInfo user)
    {
        ID = user.ID;

        lblName.text = user.Name;

        int passedlevel = PlayerInfo.GetInstence().CurLevelInfo.LevelID;
        // With current LevelID 5, a HighScore of 3 shows word 316, while 5 or more shows word 315.
        if (user.HighScore < passedlevel)
        {
            lblScore.text = Singleton<WordTool>.Instance.GetWord(316);// "New Comer";

            return;
        }
        lblScore.text = Singleton<WordTool>.Instance.GetWord(315);// "Record";
    }
}
