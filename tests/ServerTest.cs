/*
 * Tests the HTTP game client against real sockets while frames are pumped in step with wall-clock
 * time. Responses must reach their registered handlers and callbacks on the thread that runs
 * frames. An unreachable server must bring up the join-network tip. Requests are sent with a
 * length prefix, and an answer with a bad length prefix must fail. FreePort and Pump are also used
 * by the wheel tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NorberoEngine;
using TalviNia;
using UnityEngine;
using Xunit;

public class ServerTest : GameTest
{
    /// <summary>Runs frames while real time passes, until done() or 5 s.</summary>
    public static void Pump(Func<bool> done)
    {
        // There are at most 500 passes with a 10 ms sleep each, so at least 5 s pass before giving
        // up. The loop stops as soon as done() is true.
        for (int i = 0; i < 500 && !done(); i++)
        {
            UnityHost.Frame();
            Thread.Sleep(10);
        }
    }

    public static int FreePort()
    {
        // Port 0 lets the OS choose a free port. The listener is stopped so the caller can bind
        // that port.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    private readonly List<string> calls = new List<string>();

    /// <summary>
    /// Points the client at the URL, runs one frame, then sends command "0017" and pumps until the
    /// success or failure callback has added to calls.
    /// </summary>
    private void Send(string url)
    {
        NorberoHTTPMsgManager.ServerAddress = url;
        NorberoHTTPMsgManager client = Singleton<TcpMsgManager>.Instance.gameclient;
        UnityHost.Frame();
        int before = calls.Count;
        client.SendMessage(client.CreateClientMessage("0017", client.UserID),
            () => calls.Add("ok " + Thread.CurrentThread.ManagedThreadId), () => calls.Add("fail"));
        Pump(() => calls.Count > before);
    }

    [Fact]
    public void OfferReachesItsHandlerOnTheMainThread()
    {
        GameServer.Server server = GameServer.Server.Start(FreePort());
        GameLotteryInfo offer = null;
        Singleton<BaseOperation>.Instance.AddHttpResponse("1017", typeof(ServerGambling), m =>
        {
            calls.Add(m.cmdid + " " + Thread.CurrentThread.ManagedThreadId);
            offer = m.lotteryInfo;
        });
        try { Send(server.Url); }
        finally { server.Stop(); }

        int main = Thread.CurrentThread.ManagedThreadId;
        // The 1017 handler runs first, then the success callback, and both run on the test's own
        // thread.
        Assert.Equal(new[] { "1017 " + main, "ok " + main }, calls);
        Assert.Equal(1, offer.type);
        // The result must fall in 1 to 8, the range of the wheel's slices.
        Assert.InRange(offer.lotteryResult, 1, 8);
    }

    [Fact]
    public void ServerDownShowsTheJoinNetTip()
    {
        PlayerPrefs.SetInt("LastClearedLevelID", 15);
        GameServer.Server server = GameServer.Server.Start(FreePort());
        // The server is started and stopped at once, so its address refuses connections and the
        // click must fail over to the tip.
        server.Stop();
        NorberoHTTPMsgManager.ServerAddress = server.Url;
        StartGame();

        UnityHost.Click("GameMainCamera/HallUI/GamblingBtn");
        Pump(() => UnityHost.FindPath("GameMainCamera/JoinNetTip(Clone)") != null);

        Assert.Equal(Singleton<WordTool>.Instance.GetWord(2520), Text("GameMainCamera/JoinNetTip(Clone)/Bg/Label"));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Theory]
    [InlineData(0xFF, 0xFF, 0xFF, 0xFE)] // negative
    public void RequestIsLengthFramedAndABadAnswerLengthFails(byte b0, byte b1, byte b2, byte b3)
    {
        int port = FreePort();
        HttpListener http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + port + "/");
        http.Start();
        byte[] posted = null;
        HashSet<string> connections = new HashSet<string>();
        System.Threading.Tasks.Task.Run(() =>
        {
            // Exactly two requests are served, one for each Send below.
            for (int i = 0; i < 2; i++)
            {
                HttpListenerContext c = http.GetContext();
                connections.Add(c.Request.RemoteEndPoint.ToString());
                MemoryStream body = new MemoryStream();
                c.Request.InputStream.CopyTo(body);
                posted = body.ToArray();
                // The answer is a 4-byte length prefix taken from the test data, followed by two
                // body bytes.
                byte[] answer = { b0, b1, b2, b3, 10, 0 };
                c.Response.ContentLength64 = answer.Length;
                c.Response.OutputStream.Write(answer, 0, answer.Length);
                c.Response.Close();
            }
        });
        try
        {
            Send("http://127.0.0.1:" + port + "/");
            Send("http://127.0.0.1:" + port + "/");
        }
        finally { http.Close(); }

        Assert.Equal(new[] { "fail", "fail" }, calls);
        Assert.Single(connections); // the first answer was closed, so its connection served the second
        // The first four bytes give the remaining length in big-endian order. For example, a
        // 20-byte message is posted as 00 00 00 14 followed by the message, 24 bytes in all.
        Assert.Equal(posted.Length - 4, (posted[0] << 24) | (posted[1] << 16) | (posted[2] << 8) | posted[3]);
        // The bytes after the prefix are a protobuf message whose request carries the sent cmdid.
        Assert.Equal("0017", ProtoBuf.Serializer.Deserialize<DXGameProtocol>(new MemoryStream(posted, 4, posted.Length - 4)).request.cmdid);
    }
}
