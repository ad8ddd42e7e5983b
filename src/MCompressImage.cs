using NorberoEngine;
using TTexture;
using UnityEngine;

public class MCompressImage : Singleton<MCompressImage> {
    /// <summary>
    /// 压缩图片工具类
    /// </summary>
    public void cc() {

        Debug.Log("=============   go  ==============");

        string source = @"d:/xx/zhucheng.png";

        string thumbnail = @"d:/xx/xxp.png";

        TTexture.MCompressTesture compress = new TTexture.MCompressTesture();

        // Writes a thumbnail of source to thumbnail, passing 800, 800 and 20 to GetPicThumbnail as given.
        compress.GetPicThumbnail(source, thumbnail, 800, 800, 20);
    }
}
