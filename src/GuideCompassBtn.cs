/*
 * Guide item with key 16 that shows its parent once level 15 is cleared. It registers and advances
 * the guide only when the last cleared level is exactly 15.
 */
using UnityEngine;

public class GuideCompassBtn : GuideItem {
    public static GuideCompassBtn Instance;
   [HideInInspector] public bool flag;
	// Use this for initialization
    void Start()
    {
        HasGesture = false;
        Key = 16;
        Instance = this;

        int id = PlayerInfo.GetInstence().LastClearedLevelID;
        flag = id == 15;
        transform.parent.gameObject.SetActive(id >= 15);

        if (!flag) return;
        MainCityGuide.Instance.AddListener(this, Register);
        Next(null);
    } 

}
