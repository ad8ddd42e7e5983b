/*
 * Removes the payment-failure tip panel by destroying the object that holds this component.
 */
using UnityEngine;

public class PayFailUI : MonoBehaviour {

    public void ClosePayTipUI()
    {
        Destroy(gameObject);
    }
}
