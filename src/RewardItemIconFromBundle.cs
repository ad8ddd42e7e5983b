/*
 * Reward entry whose icon texture is fetched by name from UITextureMgr and sized pixel-perfect
 * after the base sets the description.
 */
using UnityEngine;

public class RewardItemIconFromBundle : RewardItem {
    /// <summary>
    /// 抽奖奖品的图片icon
    /// </summary> 
    public UITexture RewardIcon;

    public override void Init(string icon, string desc)
    {
        //先调用基类的初始化函数去初始化一些共有的属性
        base.Init(icon, desc);

        RewardIcon.mainTexture = UITextureMgr.Instance.GetTexture(icon);
        RewardIcon.MakePixelPerfect();
    } 
}
