using System.Collections;
using System.Collections.Generic;
using NorberoEngine;
using UnityEngine;

public class PropNew : MonoBehaviour
{
    /// <summary>
    /// 关卡中间弹出口的奖励道具
    /// </summary>
    public static Prop Instance;

    public UILabel PropText;

    public UILabel propsLabel;

    public PlayerInfo package;
       

    public bool IsOnclick = false;

//------------------------------------
    private void Start()
    {
        package = PlayerInfo.GetInstence();

        HaveProp();
    }


    private void OnEnable()
    {
        // Started by method name, so renaming the coroutine breaks this call. The 10f is passed in
        // as its argument a.
        StartCoroutine("CloseButton", 10f);
        PropText.text = WordTool.Instance.GetWord(2519);
    }
    /// <summary>
    ///  初始化该界面显示的道具的图标和数值 判断玩家是否拥有此道具
    /// </summary>
    public void HaveProp()
    {
        // The count of player item 7 decides which of the two buttons is hidden.
        int currentPackageInfo = package.GetPlayerItems(7);
        if (currentPackageInfo > 0)
        {
            GameObject GoldButton = (transform.Find("BG/OKSprite")).gameObject;
            GoldButton.SetActive(false);
            PropsNumShowInitialize();
        }
        else
        {
            GameObject GoldButton = (transform.FindChild("BG/CancelSprite")).gameObject;
            GoldButton.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化该道具的数量
    /// </summary>
    public void PropsNumShowInitialize()
    {
        propsLabel.text = "" + package.GetPlayerItems(7);
    }

    /// <summary>
    ///  玩家本身拥有该道具  且可以使用
    /// </summary>
    public void HavePropContinue()
    {
         PropsButton.instance.ShowClickEffect("Tool6");
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    ///  玩家本身不拥有该道具  点击挑战购买选项后要直接扣钱。。
    /// </summary>
    public void NoHaveProp()
    {
        // Passes 10 to IsPayShow before playing the effect and destroying the popup.
        PropsButton.instance.IsPayShow(10);
        PropsButton.instance.ShowClickEffect("Tool6");
        GameObject.Destroy(this.gameObject);
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void CloseBtn()
    {
        // Unlike the purchase paths, this moves the popup and sets IsOnclick but does not destroy
        // it.
        StartCoroutine(MainGameManager.instance.GameFinishi(false));

        transform.localPosition = new Vector3(0, -1, -10);
        this.IsOnclick = true;
    }

    /// <summary>
    /// Runs from OnEnable, so it starts again each time the popup is shown. Until the close button
    /// was clicked, the player has a seconds to choose before the level ends.
    /// </summary>
    IEnumerator CloseButton(float a)
    {
        if(!IsOnclick)
        yield return new WaitForSeconds(a);
        StartCoroutine(MainGameManager.instance.GameFinishi(false));
        transform.localPosition = new Vector3(0, -1, -10);

    }
}
