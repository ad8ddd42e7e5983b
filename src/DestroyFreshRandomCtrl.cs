using UnityEngine;
using NorberoEngine;

public class DestroyFreshRandomCtrl : MonoBehaviour {

    public static DestroyFreshRandomCtrl instance;
    public bool isFresh;
	// Use this for initialization
	void Start () {
        instance = this;
        // The notice lives one second; OnDestroy then permits and runs the reshuffle.
        Destroy(gameObject, 1f);
        string tempStr = Singleton<WordTool>.Instance.GetWord(2510);
        gameObject.GetComponentInChildren<UILabel>().text = tempStr;
	}

    void OnDestroy()
    {
        // Skips the reshuffle when no game manager exists, such as during scene teardown.
        if(MainGameManager.instance!=null)
        {
            MainGameManager.instance.MatchManager.isCanFresh = true;
            MainGameManager.instance.MatchManager.BigRandom();
        }
    }
}
