/// <summary>
/// 静态数据表一行的基类（DataManager 按 ID 查找）
/// </summary>
[System.Serializable]
public class DataModelBase
{
    public int ID;
}
