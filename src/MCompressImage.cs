using NorberoEngine;
using TTexture;
using UnityEngine;

public class MCompressImage : Singleton<MCompressImage> {
    /// <summary>
    /// 压缩图片工具类
    /// </summary>
    public void cc() {

        Debug.Log("=============   go  ==============");

        string ss = @"d:/xx/zhucheng.png";

        string xx = @"d:/xx/xxp.png";

        TTexture.MCompressTesture mr = new TTexture.MCompressTesture();

        // Writes a thumbnail of ss to xx, passing 800, 800 and 20 to GetPicThumbnail as given.
        mr.GetPicThumbnail(ss, xx, 800, 800, 20);
    }
}
