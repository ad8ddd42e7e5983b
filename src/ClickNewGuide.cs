using UnityEngine;

public class ClickNewGuide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // The manager is told before this guide destroys itself.
        MainGameManager.instance.GameTipDestroy();
        Destroy(gameObject);
    }
}
