/// <summary>
/// 服务器公告
/// </summary>
public class ServerNoticeMessage
{
}
