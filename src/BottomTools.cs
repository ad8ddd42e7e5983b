/*
 * Shows only the first five tool buttons. Every frame it either calls ShowAddTools while the
 * level's m_CountScore is 5 or less, or pins the drag panel at initialVect with scrolling switched
 * off.
 */
using UnityEngine;

public class BottomTools : MonoBehaviour {
    private GameObject dragPanel;
    public GameObject[] bottomTools;//默认开启前五个
    Vector3 initialVect=new Vector3(-230,-580,0);
	// Use this for initialization
	void Awake () {
        // Takes the first UIPanel found among the children; this is the panel that InitialPos
        // moves and locks.
        dragPanel = gameObject.GetComponentInChildren<UIPanel>().gameObject;
        for (int i = 0; i < bottomTools.Length; i++)
        {
            // Indices 5 and up are hidden, so an array of eight leaves buttons 0 to 4 visible.
            if (i >= 5)
            {
                bottomTools[i].SetActive(false);
            }
        }
	}

    void Start(){
        
    }
	
	// Update is called once per frame
	void Update () {
        if (MainGameManager.instance.curLevelinfo.m_CountScore <= 5)
        {
            ShowAddTools();
        }
        else
        {
            InitialPos();
        }
	}
    public void InitialPos()
    {
            dragPanel.transform.position = initialVect;
            dragPanel.GetComponent<UIScrollView>().enabled = false;
    }

    public void EnableDrag()
    {
        dragPanel.GetComponent<UIScrollView>().enabled = true;
    }
    public void ShowAddTools()
    {
    }
}
