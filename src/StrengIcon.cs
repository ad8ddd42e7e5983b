using UnityEngine;

/// <summary>
/// 主摄像机下的体力图标：StrengthTime 是体力恢复倒计时的文字
/// </summary>
public class StrengIcon : MonoBehaviour
{
    public UILabel StrengthTime;
}
