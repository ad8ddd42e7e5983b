// Stands in for the game's server (dsserver/action.a): an HTTP listener on 127.0.0.1 that answers framed requests.
using System;
using System.IO;
using System.Net;
using System.Threading;
using TalviNia;

namespace GameServer
{
    /// <summary>
    /// Reads a POST body of a 4-byte big-endian length + DXGameProtocol and answers with a 4-byte
    /// big-endian length + ServerResponse ("10xx" for "00xx"), the way HttpGameClient frames them.
    /// </summary>
    public class Server
    {
        public const string Path = "/dsserver/action.a";

        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        private readonly Game game = new Game();

        public int Port { get; private set; }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port + Path; }
        }

        private Server(int port)
        {
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Name = "GameServer";
            thread.Start();
        }

        /// <summary>
        /// Starts listening on 127.0.0.1:port at once; Stop ends it.
        /// </summary>
        public static Server Start(int port)
        {
            return new Server(port);
        }

        public void Stop()
        {
            if (!listener.IsListening)
                return;
            listener.Stop();
            listener.Close();
            thread.Join();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine("GameServer: " + e.Message);
                    try { context.Response.Abort(); } catch (Exception) { }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != Path)
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }

            byte[] body;
            using (var memstream = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(memstream);
                body = memstream.ToArray();
            }

            PlayerRequest request = ReadFrame(body);
            if (request == null)
            {
                Console.WriteLine("GameServer: bad frame (" + body.Length + " bytes)");
                response.StatusCode = 400;
                response.Close();
                return;
            }

            ServerResponse answer = game.Answer(request);
            Console.WriteLine("GameServer: " + request.cmdid + " from '" + request.playerid + "' -> " + answer.cmdid + " (" + answer.resultcode + ")");

            byte[] data = WriteFrame(answer);
            response.StatusCode = 200;
            response.ContentType = "application/octet-stream";
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        /// <summary>
        /// The request inside a frame, or null when the length prefix does not equal the body's
        /// length or the body is no DXGameProtocol with a request.
        /// </summary>
        public static PlayerRequest ReadFrame(byte[] frame)
        {
            if (frame.Length < 4)
                return null;
            int len = (frame[0] << 24) | (frame[1] << 16) | (frame[2] << 8) | frame[3];
            if (len != frame.Length - 4)
                return null;
            try
            {
                using (var memstream = new MemoryStream(frame, 4, len))
                {
                    DXGameProtocol protocol = ProtoBuf.Serializer.Deserialize<DXGameProtocol>(memstream);
                    return protocol.request;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static byte[] WriteFrame(ServerResponse answer)
        {
            byte[] bytes;
            using (var memstream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(memstream, answer);
                bytes = memstream.ToArray();
            }
            byte[] data = new byte[4 + bytes.Length];
            data[0] = (byte)(bytes.Length >> 24);
            data[1] = (byte)(bytes.Length >> 16);
            data[2] = (byte)(bytes.Length >> 8);
            data[3] = (byte)bytes.Length;
            bytes.CopyTo(data, 4);
            return data;
        }
    }
}
