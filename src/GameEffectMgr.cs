/*
 * Produces effect GameObjects from ModelEffect records looked up by id. The Resources-based path
 * strips the record's ObjName prefix, caches the loaded prefab in a dictionary keyed by that path
 * and instantiates copies; ClearEffectObj empties that cache. GetEffectById instead asks the
 * current screen for the loaded asset and places the instance by id or by parent name, keeping two
 * instances in comet and xingkong.
 */
using UnityEngine;
using System.Collections.Generic;
using NorberoEngine;
public class GameEffectMgr : Singleton<GameEffectMgr>
{
    public GameObject comet;
    public GameObject xingkong;
    public delegate GameObject CallBack(GameObject obj,int id,Transform tf);
    /// <summary>
    /// Cache shared by GetEffectObj(int), GetEffectObject and GetObjById; values are loaded
    /// prefabs, not instances.
    /// </summary>
    private Dictionary<string, object> m_dEffectObj = new Dictionary<string, object>();
    /// <summary>
    /// Instantiates through GetEffectObj(int), parents it to tf at local z 500, then hands the
    /// instance, id and parent to loadSuccess; the callback's return value is ignored.
    /// </summary>
    public void GetObjById(int resid, Transform tf , CallBack loadSuccess)
    {
        GameObject obj = GetEffectObj(resid);
        obj.transform.parent = tf;
        obj.transform.localPosition = new Vector3(0, 0, 500);
        loadSuccess(obj, resid, tf);
    }
    private Object GetEffectObj(string sp) //使用哈希表缓存已经加载出来的对象，如果当前对象没有加载出来    
    {
        
        object o;
        if (m_dEffectObj.TryGetValue(sp, out o))
        {
            return o as Object;
        }
        return null;
    }
    private Object SetEffectObj(string sp)//load
    {
        Object o = Resources.Load(sp);
        if (!m_dEffectObj.ContainsKey(sp))
        {
            m_dEffectObj.Add(sp, o);
        }
        return o;
    }

    public void ClearEffectObj()
    {
        m_dEffectObj.Clear();
    }
    public GameObject GetEffectObj(int resid)
    {
        ModelEffect model = Singleton<DataManager>.Instance.GetModel<ModelEffect>(116, resid);
        string prefix = "res/";
        string objname = model.ObjName;
        // Drops the first four characters, the length of "res/", without checking them, e.g.
        // "res/Fx/Star" becomes "Fx/Star", the path form Resources.Load takes.
        string s = objname.Substring(prefix.Length, objname.Length - prefix.Length);//根据偏移地址拆分路径
        Object o = GetEffectObj(s);
        if (o == null)
        {
             o=SetEffectObj(s);
        }
        return Object.Instantiate(o) as GameObject;
    }
    public GameObject GetEffectObj(int resid, Vector3 pos)
    {
        Object obj = GetEffectObject(resid);
        return Object.Instantiate(obj, pos, Quaternion.identity) as GameObject;
    }
    public GameObject GetEffectObject(int resid)
    {
        ModelEffect model = Singleton<DataManager>.Instance.GetModel<ModelEffect>(116, resid);
        string prefix = "res/";
        string objname = model.ObjName;
        string s = objname.Substring(prefix.Length, objname.Length - prefix.Length);//根据偏移地址拆分路径
        Object o = GetEffectObj(s);
        if (o == null)
        {
            o = SetEffectObj(s);
        }
        // Returns the cached prefab itself, not a copy; GetEffectObj(int, Vector3) instantiates it
        // at pos with no rotation.
        return o as GameObject;
    }
    
    public GameObject GetEffectById(int resid, Transform tf)
    {
        ModelEffect model = Singleton<DataManager>.Instance.GetModel<ModelEffect>(116, resid);
        // Uses the full ObjName, prefix included, and does not touch the local cache.
        ResourceObject source = ScreenManager.Instance.CurrScreen.GetResourceOfAssetPath(model.ObjName);
        GameObject obj=Object.Instantiate(source.ResObject) as GameObject;
        obj.transform.parent = tf;
        obj.transform.localPosition = new Vector3(0, 0, 500);
        // Ids 32 and 30 are detached from tf and placed in world space; other instances keep tf as
        // parent and get their local z changed only for the two named parents.
        if (resid == 32)
        {
            obj.transform.parent = null;
            obj.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 500);
            xingkong = obj;
        }
        else if (resid == 30)
        {
            obj.transform.parent = null;
            obj.transform.position = new Vector3(350, Camera.main.transform.position.y+200, 500);
            comet = obj;
        }
        else if (tf.transform.name == "DownBg")
        {
            obj.transform.localPosition = new Vector3(0, 0, -250);
        }
        else if (tf.transform.name == "TestLevel(Clone)")
        {
            obj.transform.localPosition = new Vector3(0, 0, 90);
        }
        return obj;
    }
}
