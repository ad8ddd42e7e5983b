/*
 * Plain reward data. Equals matches on ID alone, so list lookups such as Contains treat entries
 * with the same ID as equal.
 */
using UnityEngine;

 
public class RewardItemInfo {
    public int ID;
    public int type;
    public int num;
    public string icon;
    public string desc;
    public string name;

    public override bool  Equals(object obj)
    {
        return ID == ((RewardItemInfo)obj).ID;  //数据库ID相同即可认为相等
    }
}
