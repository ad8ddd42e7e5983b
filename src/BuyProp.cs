/*
 * Shows the item a prop slot offers and buys it when the button is pressed. Items of PropType 1 go
 * to BuyGamePropRMB; all others are paid for with gold from PlayerPropMgr and added to the GAME
 * bag. Show must run first, because Buy does nothing while no prop is set.
 */
using UnityEngine;
using NorberoEngine;

/// <summary>
/// 购买道具窗口：显示要买的道具。用金币买的道具（商品表 PropType 不是 1）直接扣金币（商品的 Cost），
/// 用人民币买的道具走 BuyGamePropRMB。
/// </summary>
public class BuyProp : MonoBehaviour
{
    public UISprite PropIcon;

    private PropItemInfo m_Prop;

    /// <summary>
    /// 显示这个道具格的道具。
    /// </summary>
    public void Show(PropItemInfo prop)
    {
        m_Prop = prop;
        gameObject.SetActive(true);
        if (prop.mProp != null)
        {
            PropIcon.spriteName = prop.mProp.Icon;
        }
    }

    /// <summary>
    /// 购买按钮。
    /// </summary>
    public void Buy()
    {
        if (m_Prop == null || m_Prop.mProp == null)
        {
            return;
        }
        int id = m_Prop.mProp.ID;
        ModelShopItem item = Singleton<DataManager>.Instance.GetModel<ModelShopItem>(ModelType.SHOPITEM, id);
        // Money purchases return here at once, and whatever follows the payment is left to
        // BuyGamePropRMB.
        if (item.PropType == 1)
        {
            BuyGamePropRMB.instance.PayManager(id);
            return;
        }
        PlayerPropMgr props = Singleton<PlayerPropMgr>.Instance;
        // For example, 80 gold against a cost of 100 opens the lack-of-gold window and changes
        // nothing.
        if (props.Gold < item.Cost)
        {
            GameHallSceneCtrl.Instance.OpenLackGold();
            return;
        }
        props.Gold -= item.Cost;
        props.AddPropItem(id, 1, PlayerPropMgr.EPropType.GAME);
        m_Prop.BuySuccess();
        PropsButton.instance.UsedPropsTools();
    }

    /// <summary>
    /// 关闭按钮：收起窗口，游戏继续。
    /// </summary>
    public void Close()
    {
        // Sets the time scale back to 1 whether or not a tween is found.
        Time.timeScale = 1;
        TweenPosTool tween = GetComponentInParent<TweenPosTool>();
        if (tween != null)
        {
            tween.StartTween(true);
        }
    }
}
