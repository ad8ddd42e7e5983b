using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;
using System.Net;
using System.IO;
using TalviNia;

public class HttpGameClient : MonoBehaviour
{
    public delegate void FailedCallback();
    public delegate void SuccessCallback();

    /// <summary>
    /// A handler for one command id. It runs on the main thread from Update.
    /// </summary>
    public delegate void ServerResponseOpt(ServerResponse msg); //服务器响应

    private BaseOperation operation;
    private string ServerURL = "http://203.0.113.54:18081/dsserver/action.a";

    /// <summary>
    /// The operation must be resolved here before any send or Update touches it, because both
    /// dereference it.
    /// </summary>
    void Start()
    {
        operation = NorberoEngine.Singleton<BaseOperation>.Instance;
    }

    void Update()
    {
        // Responses and the ok/fail callbacks are queued from thread-pool callbacks. The same lock
        // guards the queues here and in the network callback. Handlers run while the lock is held,
        // so a slow handler delays network threads that are waiting to enqueue.
        lock (operation.LockObj)
        {
            for (int i = 0; i < operation.responseList.Count; i++)
            {
                ServerResponse msg = operation.responseList[i];
                // Looked up by the response's cmdid, so a handler must be registered through
                // AddServerMsg before that command's response arrives.
                ServerResponseOpt response = operation.responseHttpOpts[msg.cmdid];
                if (response != null)
                {
                    response(msg);
                }
            }
            // The queue is cleared while still locked, so nothing enqueued during dispatch is lost
            // or dispatched twice.
            operation.responseList.Clear();
            // Then the callbacks, so a request's ok runs after its response was handled.
            for (int i = 0; i < operation.callbackList.Count; i++)
                operation.callbackList[i]();
            operation.callbackList.Clear();
        }
    }

 

    /**
     *发送协议
     */
    public void SendClientMessage(PlayerRequest request, SuccessCallback OnSuccessCallback, FailedCallback OnFailedCallback)
    {
        SendClientMessage(request, ServerURL, OnSuccessCallback, OnFailedCallback);
    }

    protected void SendClientMessage(PlayerRequest request, string url, SuccessCallback OnSuccessCallback, FailedCallback OnFailedCallback)
    {
        Debug.Log("Send message id is : " + request.cmdid + "===================================");
        StartCoroutine(DoSendClientMessage(request, url, OnSuccessCallback, OnFailedCallback));
    }

    //新的发送
    IEnumerator DoSendClientMessage(PlayerRequest request, string url, SuccessCallback OnSuccessCallback, FailedCallback OnFailedCallback)
    {
        // Wraps the request in the outer protocol message that the server decodes.
        DXGameProtocol protocol = new DXGameProtocol();
        protocol.request = request;
        Byte[] bytes;
        using (var memstream = new System.IO.MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<DXGameProtocol>(memstream, protocol);
            memstream.Position = 0;
            var length = (int)memstream.Length;
            bytes = new byte[length];
            memstream.Read(bytes, 0, length);
        }

        // The frame is a 4-byte big-endian length followed by the protobuf body. For example, a
        // 300-byte body becomes 00 00 01 2C and is 304 bytes in total.
        byte[] data = new byte[4 + bytes.Length];
        IntToBytes(bytes.Length).CopyTo(data, 0);
        bytes.CopyTo(data, 4);

        HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(url);
        myReq.Method = "POST";
        myReq.ContentType = "application/x-www-form-urlencoded";
        // This must equal the full frame, prefix included, or the request body is cut short.
        myReq.ContentLength = data.Length;

        // From here the work runs on thread-pool threads, not Unity's main thread. Only the shared
        // queues are touched under the lock, and no Unity objects are touched; the ok/fail
        // callbacks are handed to the main thread through them.
        myReq.BeginGetRequestStream(iar =>
        {
            try
            {
                Debug.Log("start encode request!");
                Stream stream = myReq.EndGetRequestStream(iar);
                stream.Write(data, 0, data.Length);
                stream.Flush();
                stream.Close();
                myReq.BeginGetResponse(iar2 =>
                {

                    Debug.Log("start deal response!");
                    WebResponse response = null;
                    try
                    {
                        response = myReq.EndGetResponse(iar2);

                        Stream responseStream = response.GetResponseStream();
                        byte[] lenBuffer = new byte[4];
                        responseStream.Read(lenBuffer, 0, 4);
                        int len = BytesToInt(lenBuffer, 0);
                        // ContentLength is -1 when the server does not send it, so the upper-bound
                        // check applies only when it is known. A negative length is always
                        // rejected.
                        if (len < 0 || (response.ContentLength >= 0 && len > response.ContentLength - 4))
                        {
                            throw new IOException("Invalid response length: " + len);
                        }
                        byte[] datas;
                        using (var body = new MemoryStream())
                        {
                            byte[] chunk = new byte[4096];
                            int remaining = len;
                            // Reads in chunks of at most 4 KB until the declared length is
                            // reached. The loop stops early if the stream ends before that.
                            while (remaining > 0)
                            {
                                int read = responseStream.Read(chunk, 0, Math.Min(chunk.Length, remaining));
                                if (read <= 0)
                                {
                                    break;
                                }
                                body.Write(chunk, 0, read);
                                remaining -= read;
                            }
                            datas = body.ToArray();
                        }

                        ServerResponse serverResponse;

                        using (var memstream = new MemoryStream(datas))
                        {
                            serverResponse = ProtoBuf.Serializer.Deserialize<ServerResponse>(memstream);
                        }

                        // Handing the response to the main thread happens only through this queue.
                        // Update dispatches it on the next frame, then runs the ok callback.
                        lock (operation.LockObj)
                        {
                            operation.responseList.Add(serverResponse);
                            operation.callbackList.Add(() => { if (OnSuccessCallback != null) OnSuccessCallback(); });
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.Log("Response error! " + e.Message);
                        HandOnFailure(OnFailedCallback);
                    }
                    finally
                    {
                        // Closing the response closes its stream and frees the connection.
                        if (response != null) response.Close();
                    }

                }, myReq);
            }
            catch (Exception e)
            {
                Debug.Log("Request error ! " + e.Message);
                HandOnFailure(OnFailedCallback);
            }

        }, myReq);

        // The coroutine ends after one frame. The request continues on its own through the async
        // callbacks.
        yield return null;

    }

    // A refused connection, an HTTP error or a bad length: Update runs the fail callback.
    private void HandOnFailure(FailedCallback OnFailedCallback)
    {
        lock (operation.LockObj)
        {
            operation.callbackList.Add(() => { if (OnFailedCallback != null) OnFailedCallback(); });
        }
    }

    /**
     * 辅助函数
     */
    public void AddServerMsg(string msgID, Type classType, ServerResponseOpt response)
    {
        operation.AddHttpResponse(msgID, classType, response);
    }

    public void AddClientMsg(string msgID, Type classType)
    {
        operation.AddRequest(msgID, classType);
    }

    /// <summary>
    /// Inverse of IntToBytes: reads 4 bytes big-endian from the offset, so 00 00 01 2C gives 300. A
    /// first byte of 0x80 or above gives a negative int.
    /// </summary>
    private static Int32 BytesToInt(byte[] data, int offset)
    {
        int value = 0;
        for (int i = offset; i < (offset + 4); i++)
        {
            value <<= 8;
            value |= (data[i] & 0xFF);
        }
        return value;
    }

    private static byte[] IntToBytes(Int32 num)
    {
        byte[] bytes = new byte[4];
        for (int i = 0; i < bytes.Length; i++)
        {
            // Writes the most significant byte first, so the shifts are 24, 16, 8 and 0.
            bytes[i] = (byte)(num >> (24 - (i * 8)));
        }
        return bytes;
    }
}
