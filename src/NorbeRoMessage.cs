/// <summary>
/// 切换画面时交给新画面的消息
/// </summary>
public class NorbeRoMessage
{
}
