/*
 * Holds a Facebook user's info and shows their head image; the texture stays unchanged while that
 * image is null.
 */
using UnityEngine;

public class PlayerHeadImgCtl : MonoBehaviour
{
    public UITexture TargetTex;
    public UILabel NameLabel;

    public FaceBookUserInfo facebookinfo;

    public void SetInfo(FaceBookUserInfo info)
    {
        facebookinfo = info;
        if (facebookinfo.HeadImage == null) return;
        TargetTex.mainTexture = facebookinfo.HeadImage;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
