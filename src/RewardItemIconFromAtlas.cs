/*
 * Reward entry whose icon is an atlas sprite set by name and resized pixel-perfect after the base
 * sets the description.
 */
using UnityEngine;

public class RewardItemIconFromAtlas : RewardItem {
    /// <summary>
    /// 抽奖奖品的图片icon
    /// </summary> 
    public UISprite RewardIcon;

    public override void Init(string icon, string desc)
    {
        //先调用基类的初始化函数去初始化一些共有的属性
        base.Init(icon, desc);

        RewardIcon.spriteName = icon;
        RewardIcon.MakePixelPerfect();
    }
}
