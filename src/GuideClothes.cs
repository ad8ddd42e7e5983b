/*
 * Drives one guide step on a button at level 2. Awake registers with MainCityGuide, and when the
 * object is enabled on the current schedule step it hooks Delay to the button's click and advances
 * the guide.
 */
using UnityEngine;

/// <summary>
/// 引导试衣服
/// </summary>
public class GuideClothes : GuideItem {
 
    new void Awake()
    {
        int CurLv = PlayerInfo.GetInstence().CurLevelInfo.LevelID;
        if (CurLv == 2 )
        {
            MainCityGuide.Instance.AddListener(this, Register);
        }
    }

    void OnEnable()
    {
        int CurLv = PlayerInfo.GetInstence().CurLevelInfo.LevelID;
        if (CurLv == 2 && Key == MainCityGuide.Instance.schedule)
        {
            EventDelegate.Add(GetComponent<UIButton>().onClick, Delay);
            Next(null);
        }
    } 
    
    void Delay ()
    {
        Next (( ) => {
            EventDelegate.Remove(GetComponent<UIButton>().onClick, Delay);
        });
    }

    
    void OnDestroy()
    {
        //卸载试衣服引导
        UnRegister();
    }

 
}
