/*
 * Fills TipLbl with the text for WordId on Start, and ClickTip removes the whole tip object at
 * once.
 */
using UnityEngine;
using NorberoEngine;
public class WordTipCtrl : MonoBehaviour {
    
    public UILabel TipLbl;
    
    public int WordId;
    
    // Use this for initialization
    void Start()
    {
        TipLbl.text = Singleton<WordTool>.Instance.GetWord(WordId);
    }

    public void ClickTip()
    {
        DestroyImmediate(this.gameObject);
    }


}
