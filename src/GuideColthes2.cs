/*
 * Registers this guide item with MainCityGuide in Start, and only when the current level ID is 2.
 */
using UnityEngine;

public class GuideColthes2 : GuideItem {
    void Start()
    { 
        int CurLv = PlayerInfo.GetInstence().CurLevelInfo.LevelID;
        if (CurLv == 2)
        {
            MainCityGuide.Instance.AddListener(this, Register);
        }
    }
}
