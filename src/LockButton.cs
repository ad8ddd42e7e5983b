/*
 * Handles clicks on lock-panel buttons by GameObject name: LockCloseBtn closes the panel unless
 * LevelLockManger marks it locked, and BuyBtn sets that flag and calls OpenLock.
 */
using UnityEngine;

public class LockButton : MonoBehaviour {

    void OnClick()
    {
        if (gameObject.name == "LockCloseBtn")
        {
            if (LevelLockManger.instance.isLockBool)
            {
                return;
            }
            this.SendMessageUpwards("LevelLockUIDestroy", SendMessageOptions.DontRequireReceiver);
            
        }
        if(gameObject.name == "BuyBtn")
        {
            if(LevelLockManger.instance != null)
            {
                LevelLockManger.instance.isLockBool = true;
                LevelLockManger.instance.OpenLock();
            }
        }
    }
}
