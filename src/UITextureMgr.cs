/*
 * Hands out textures and materials by name, creating each one once and caching it by that name. A
 * texture is created only for a name in the known set. That set is built on first need from the
 * fixed names plus the icon names in the shop-item, suit-property and hall-head tables. Materials
 * are created for any name with no such check. Each new texture is a 64×64 Texture2D named after
 * the request.
 */
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// UI 贴图管理：按名字取贴图和材质。认得的贴图名是表中的图标/贴图名（商品图标、时装图标、
/// 大厅头像和头像框）和几张固定的 UI 贴图；不认得的名字返回 null。
/// </summary>
public class UITextureMgr : Singleton<UITextureMgr>
{
    /// <summary>
    /// 不在表中的固定贴图：人物立绘、转盘、转盘装饰、默认头像、默认称号
    /// </summary>
    private static readonly string[] FixedTextureNames =
    {
        "ty", "xyzp_zhuanpan", "xyzp_zhuangshi", "touxiang_icon_01", "zjm_ch_01"
    };

    private const int TextureSize = 64;

    /// <summary>
    /// Stays null until GetKnownNames first runs, and after that it is never rebuilt.
    /// </summary>
    private HashSet<string> m_hKnownNames;
    private Dictionary<string, Texture> m_dTextures = new Dictionary<string, Texture>();
    private Dictionary<string, Material> m_dMaterials = new Dictionary<string, Material>();

    /// <summary>
    /// 取名为 name 的贴图；名字不认得时返回 null
    /// </summary>
    public Texture GetTexture(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        Texture texture;
        // A cached texture is returned without checking the known set again.
        if (m_dTextures.TryGetValue(name, out texture))
        {
            return texture;
        }
        // Names outside the known set are not cached, so each later request for them repeats this
        // check.
        if (!GetKnownNames().Contains(name))
        {
            return null;
        }
        Texture2D newTexture = new Texture2D(TextureSize, TextureSize);
        newTexture.name = name;
        m_dTextures.Add(name, newTexture);
        return newTexture;
    }

    /// <summary>
    /// 取用贴图 textureName 的材质
    /// </summary>
    public Material GetMatByTextureName(string textureName)
    {
        // Any name gets a material, whether or not it is known. A null textureName throws here,
        // because Dictionary.TryGetValue rejects null keys.
        Material material;
        if (m_dMaterials.TryGetValue(textureName, out material))
        {
            return material;
        }
        // The new material gets only this shader and a name. No texture is assigned to it here.
        material = new Material(Shader.Find("Unlit/Transparent Colored"));
        material.name = textureName;
        m_dMaterials.Add(textureName, material);
        return material;
    }

    private HashSet<string> GetKnownNames()
    {
        if (m_hKnownNames != null)
        {
            return m_hKnownNames;
        }
        m_hKnownNames = new HashSet<string>(FixedTextureNames);
        DataManager data = Singleton<DataManager>.Instance;
        foreach (ModelShopItem item in data.GetModels<ModelShopItem>(ModelType.SHOPITEM))
        {
            AddName(item.Icon);
        }
        foreach (ModelSuitProperty suit in data.GetModels<ModelSuitProperty>(ModelType.SUITPROPERTY))
        {
            AddName(suit.SuitIcon);
        }
        foreach (ModelHallHeadShow head in data.GetModels<ModelHallHeadShow>(159))
        {
            AddName(head.HeadName);
            AddName(head.HeadBgName);
        }
        return m_hKnownNames;
    }

    /// <summary>
    /// Skips null or empty table values, so they never become known names.
    /// </summary>
    private void AddName(string name)
    {
        if (!string.IsNullOrEmpty(name))
        {
            m_hKnownNames.Add(name);
        }
    }
}
