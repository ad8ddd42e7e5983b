using UnityEngine;

/// <summary>
/// 这是抽奖得到的奖品item，带有icon,奖品标题，描述，奖品数量
///
/// </summary>
public class RewardItem : MonoBehaviour {


    /// <summary>
    ///  奖品描述
    /// </summary>
    public UILabel RewardDesc;

    /// <summary>
    /// The base ignores icon; subclasses set it from an atlas sprite or a loaded texture.
    /// </summary>
    public virtual void Init(string icon, string desc)
    {
        RewardDesc.text =  desc;
    }
}
