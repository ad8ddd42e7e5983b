/// <summary>
/// 服务器消息基类：each server message class reads its response in Parse.
/// </summary>
public abstract class BaseServerMessage
{
    public abstract void Parse(TalviNia.ServerResponse response);
}
