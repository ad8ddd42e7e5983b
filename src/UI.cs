using UnityEngine;

public class UI : MonoBehaviour {
    public static Transform gbox;
    public static Transform uiRoot;
    private static UI ui;

    void Awake()
    {
        // Set in Awake so OpenUi works from other scripts' Start. The scene must contain "gbox"
        // and "UI Root(2D)".
        gbox = GameObject.Find("gbox").transform;
        uiRoot = GameObject.Find("UI Root(2D)").transform;
        ui = this;
    }

	void Start () {
	
	}

    public static GameObject OpenUi(string name)
    {
        return Utils.LoadPrefab(name, gbox);
    }
}
