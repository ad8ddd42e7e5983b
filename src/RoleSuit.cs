/*
 * Builds a character from an animation prefab, dresses it with a suit's texture, and switches
 * among its animations. RoleObj creates the object. PlayAnim expects that object, whose direct
 * children are named after RoleManager.AniType values.
 */
using UnityEngine;

/// <summary>
/// 一套时装：用时装的动画资源生成角色，并播放角色动画。
/// </summary>
public class RoleSuit
{
    private ModelSuitProperty m_Model;

    public RoleSuit(ModelSuitProperty model)
    {
        m_Model = model;
    }

    /// <summary>
    /// 生成穿这套时装的角色。resObj 是动画资源路径（"res/..."），去掉 "res/" 就是 Resources 下的路径。
    /// </summary>
    public GameObject RoleObj(string resObj)
    {
        // For example, "res/role/girl" loads "role/girl"; a path without the prefix is used
        // unchanged.
        string path = resObj.StartsWith("res/") ? resObj.Substring(4) : resObj;
        GameObject res = Resources.Load(path) as GameObject;
        GameObject obj = Object.Instantiate(res);
        // 角色上的时装贴图
        UITexture suitTex = obj.GetComponentInChildren<UITexture>();
        if (suitTex != null)
        {
            // Only the first UITexture found among the children gets the suit icon.
            suitTex.mainTexture = UITextureMgr.Instance.GetTexture(m_Model.SuitIcon);
        }
        return obj;
    }

    /// <summary>
    /// 角色下每个动画是一个同名的子节点：只打开要播放的那个。
    /// </summary>
    public void PlayAnim(GameObject roleObj, RoleManager.AniType ani)
    {
        string aniName = ani.ToString();
        foreach (Transform child in roleObj.transform)
        {
            // Every other child is turned off, so a name that matches no child hides them all.
            child.gameObject.SetActive(child.name == aniName);
        }
    }
}
