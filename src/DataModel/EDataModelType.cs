namespace DataModel
{
    /// <summary>
    /// 数据模型的表 ID
    /// </summary>
    public enum EDataModelType
    {
        /// <summary>计费点表</summary>
        ModelBuyId = 158,
        /// <summary>音效（也作倒计时音效的声音 ID）</summary>
        AudioSource = 160,
    }
}
