/*
 * Pairs each prop slot with the prop-table row at the same index and with the player's owned count
 * for that row's ID, and refreshes them only when UpdateProps is called.
 */
using System.Collections.Generic;
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 游戏里的道具格：第 i 格放道具表的第 i 个道具，数量是玩家拥有的数量。
/// </summary>
public class UIPropManager : MonoBehaviour
{
    /// <summary>
    /// 道具表（ModelProp）。
    /// </summary>
    public const int PROP_TABLE = 133;

    public PropItemInfo[] mProps = new PropItemInfo[0];

    /// <summary>
    /// 刷新所有道具格。
    /// </summary>
    public void UpdateProps()
    {
        List<ModelProp> models = Singleton<DataManager>.Instance.GetModels<ModelProp>(PROP_TABLE);
        PlayerInfo player = PlayerInfo.GetInstence();
        // Stops at whichever is shorter, the slots or the table rows, so extra slots keep whatever
        // they showed before.
        for (int i = 0; i < mProps.Length && i < models.Count; i++)
        {
            mProps[i].SetPropInfo(models[i], player.GetPlayerItems(models[i].ID), true);
        }
    }
}
