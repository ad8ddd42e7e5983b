/*
 * Shows one of three tip texts, chosen at random on Start, in the UILabel on the same GameObject.
 */
using UnityEngine;

public class Tip : MonoBehaviour {

    private int index;

    private UILabel TipLabel;

    void Start()
    {
        TipLabel = GetComponent<UILabel> ();
        GetRandomTip();
    }
    void GetTip(int index)
    {
        TipLabel.text = NorberoEngine.Singleton<WordTool>.Instance.GetWord(index);
    }
    void GetRandomTip()
    {
        // Integer Random.Range excludes the upper bound, so the id is 200, 201 or 202.
        int index = Random.Range(200, 203);
        GetTip(index);
    }

}
