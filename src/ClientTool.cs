using UnityEngine;

public class ClientTool : MonoBehaviour
{
    /// <summary>
    /// ScreenManager reference assigned in the Inspector.
    /// </summary>
    public ScreenManager m_sScreenManager;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
