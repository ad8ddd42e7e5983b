/*
 * Turns each direct child of this object into a menu button. A click loads the prefab
 * Prefabs/<name>UI under this object's parent and names it <name>UI, dims the background through
 * FuzzyScript when present, and plays the button sound.
 */
using UnityEngine;
using NorberoEngine;

public class MenuBtns : MonoBehaviour {
    private Transform menus;
    private string path;
    private bool isClick = true;

	void Start () {
        path = "Prefabs/";
        menus = transform;
        UIMenusBtnEvent();
	}

    void UIMenusBtnEvent()
    {
        foreach (Transform menu in menus)
        {
            UIEventListener.Get(menu.gameObject).onClick = OnMenuBtnClick;
        }
    }

    void OnMenuBtnClick(GameObject btn)
    {
        // A scene-wide lookup of <name>UI stops a second copy from opening; e.g. a button named
        // Shop opens ShopUI only once.
        if (GameObject.Find(btn.name + "UI"))
        {
            return;
        }
        Singleton<CreateObj>.Instance.CreateObjByString(menus.parent, path + btn.name + "UI").name = btn.name + "UI";
        if (FuzzyScript.instance != null)
        {
            FuzzyScript.instance.SystemSetBg();
        }
        Singleton<PlaySoundManager>.Instance.PlayButtonSound();
    }
}
