/*
 * Holds one callback and runs it the next time the component is disabled, then clears it.
 */
using UnityEngine;


public class SendMessageCallback : MonoBehaviour {


    private CallBack.Callback call;
    public void SendCallback(CallBack.Callback call)
    {
       // A later call replaces the stored callback.
       this.call = call;
    }
    void OnDisable()
    {
        if (call == null)
        {
            return;
        }
        call();
        call = null;
    }
}
