using UnityEngine;
using System.Collections;

public class BottleStarValue : MonoBehaviour {
    void OnClick()
    {
        float score1 = GameBgUI.Instance.oneStarScore;
        float score2 = GameBgUI.Instance.twoStarScore;
        float score3 = GameBgUI.Instance.threeStarScore;
       
        // Each bottle shows its own star score: OneStarGold, TwoStarGold, ThreeStarGold.
        if (gameObject.name == "OneStarGold")
        {
            gameObject.GetComponentInChildren<UILabel>().text = score1.ToString();
        }
        else if (gameObject.name == "TwoStarGold")
        {
            gameObject.GetComponentInChildren<UILabel>().text = score2.ToString();

        }
        else if (gameObject.name == "ThreeStarGold")
        {
            gameObject.GetComponentInChildren<UILabel>().text = score3.ToString();
        }
        // The UILabel on this object shows again, and is disabled after 2 s.
        gameObject.GetComponent<UILabel>().enabled = true;
        StartCoroutine(HideLabel(2));
        
    }
    IEnumerator HideLabel(float time)
    {
        yield return new WaitForSeconds(time );
        gameObject.GetComponent<UILabel>().enabled = false;
    }
    
}
