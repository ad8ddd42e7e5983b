/*
 * Drives one reward slot widget: a title formatted from a command code, a grid of reward icons
 * with names, and a button whose state and click handler are reset on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityRewardItemUI : MonoBehaviour {
    public UILabel TitleLabel;
    public UIButton ClickBtn;
    public UIGrid GridRoot;
    static Dictionary<string, int> data = new Dictionary<string, int>()
    {
        {"1020",6},
        {"1021",6},
        {"1022",1},
        {"1023",6},
        {"1025",2},
        {"1026",1},

    };
    public void SetTitleLabel(string cmd, int value)
    {
        string unlock = string.Empty;
        int dayIndex = value;
        // Only 1021, 1023 and 1025 choose a format word, and 1021 shows value plus one, so a value
        // of 0 reads as 1. Other codes leave the format empty, so the title is cleared.
        switch (cmd)
        {
            case "1019":
                break;
            case "1023":
                unlock = WordTool.Instance.GetWord(317);
                break;
            case "1021":
                unlock = WordTool.Instance.GetWord(318);
                dayIndex++;
                break;
            case "1025":
                unlock = WordTool.Instance.GetWord(316);
                break;
            default:
                break;
        }
        TitleLabel.text = string.Format(unlock, dayIndex);
    }



    public void SetItemsInfo(List<RewardItemInfo> infoList)
    {
        // 上次隐藏的格子先显示出来，再按这次的奖励填
        foreach (Transform slot in GridRoot.transform) slot.gameObject.SetActive(true);
        // Reactivating first matters because GetComponentInChildren skips inactive objects by
        // default, so a slot hidden by the last call would yield no texture.
        List<Transform> childList = GridRoot.GetChildList();

        for (int i = 0; i < infoList.Count; i++)
        {
            RewardItemInfo item = infoList[i];
            UITexture texture = childList[i].GetComponentInChildren<UITexture>();
            texture.mainTexture = UITextureMgr.Instance.GetTexture(item.icon);
            texture.MakePixelPerfect();
            string itemName = item.name + "x" + item.num;
            // Types 0 and 1 show only the name, while other types append the count directly, e.g.
            // the name followed by x5.
            if (item.type == 0 || item.type == 1)
            {
                itemName = item.name;
            }
            childList[i].GetChild(1).GetComponent<UILabel>().text = itemName;
        }

        //把空的图片的父物体隐藏掉
        for (int i = 0; i < childList.Count; i++)
        {
            // Visibility depends only on the first child's texture, whether or not this call
            // filled that slot.
            if (childList[i].GetChild(0).GetComponent<UITexture>().mainTexture == null)
            {
                childList[i].gameObject.SetActive(false);
            }
        }

    }

    public void SetButtonState(int buttonWord, bool buttonEnabled,EventDelegate.Callback buttonClick, string spriteName = "anniu_ty_08")
    {
        ClickBtn.normalSprite = spriteName;
        ClickBtn.isEnabled = buttonEnabled;
        // Clearing first keeps handlers from earlier calls from stacking up, and a disabled button
        // gets no handler at all.
        ClickBtn.onClick.Clear();
        if (buttonEnabled)
        {
            EventDelegate del = new EventDelegate(buttonClick);
            EventDelegate.Add(ClickBtn.onClick, del);
        }
        ClickBtn.GetComponentInChildren<UILabel>().text = WordTool.Instance.GetWord(buttonWord);
    }
}
