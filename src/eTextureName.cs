/// <summary>
/// 关卡元素贴图。每种颜色占四个位置，第 k 种颜色从 (k-1)*4 开始（IconTips 按此取颜色贴图）。
/// </summary>
public enum eTextureName
{
    color1_item = 0,
    color2_item = 4,
    color3_item = 8,
    color4_item = 12,
    color5_item = 16,
    color6_item = 20,
    /// <summary>五彩元素</summary>
    color_colorItem = 24,
    /// <summary>金块</summary>
    glod_item = 25,
    /// <summary>冰块</summary>
    ice_block1 = 26,
    /// <summary>雪块</summary>
    snow_block1 = 27,
}
