/*
 * Bundles one HTTP web request with its request message, a string id and success and failure
 * callbacks.
 */
using UnityEngine;

using System.Net;

public class HttpAsyncObject
{
    public NorberoHTTPMsgManager.FailedCallback failedCallback;
    public NorberoHTTPMsgManager.SuccessCallback successCallback;


    public System.Net.HttpWebRequest httpWebRequest {get;set;}

    public TalviNia.PlayerRequest request {get;set;}

    public string guid {get;set;}
}
