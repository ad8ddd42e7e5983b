using UnityEngine;

public class FlowerAddEffect : MonoBehaviour {
    public GameObject star3;
	// Use this for initialization
	void Start () {
        // star3 is checked one second after start. The branch currently does nothing.
        Invoke("AddEffectCloud", 1f);
        
	}

    void AddEffectCloud()
    {
        if (star3.gameObject.activeInHierarchy)
        {
        }
    }

    // Update is called once per frame
	void Update () {
	
	}
}
