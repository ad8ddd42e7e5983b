/*
 * Shows a title image in the hall. NameTitle sets the texture UITextureMgr returns for a name on
 * Quad, or on this object's own UITexture when Quad is unset.
 */
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 大厅里显示称号的贴图
/// </summary>
public class SetQuadTexture : MonoBehaviour
{
    public static SetQuadTexture instance;

    /// <summary>显示称号的贴图，不指定时用本物体上的</summary>
    public UITexture Quad;

    void Awake()
    {
        instance = this;
        if (Quad == null)
        {
            Quad = GetComponent<UITexture>();
        }
    }

    /// <summary>
    /// 显示称号 textureName
    /// </summary>
    public void NameTitle(string textureName)
    {
        Quad.mainTexture = Singleton<UITextureMgr>.Instance.GetTexture(textureName);
    }
}
