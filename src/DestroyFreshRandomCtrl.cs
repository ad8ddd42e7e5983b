/*
 * Shows a looked-up message on a child label for one second, then on destruction re-enables
 * refreshing on the MatchManager and calls BigRandom.
 */
using UnityEngine;
using NorberoEngine;

public class DestroyFreshRandomCtrl : MonoBehaviour {

    public static DestroyFreshRandomCtrl instance;
    public bool isFresh;
	// Use this for initialization
	void Start () {
        instance = this;
        Destroy(gameObject, 1f);
        gameObject.GetComponentInChildren<UILabel>().text = Singleton<WordTool>.Instance.GetWord(2510);
	}

    void OnDestroy()
    {
        // Without a MainGameManager instance, destruction triggers nothing further.
        if(MainGameManager.instance!=null)
        {
            MainGameManager.instance.MatchManager.isCanFresh = true;
            MainGameManager.instance.MatchManager.BigRandom();
        }
    }
}
